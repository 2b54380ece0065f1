/*
 * Gives access to the wood-connections database file in the application's databases folder, and
 * reads databases and bolts from it. Every query gets its data context from GetEntities, which
 * asks ContextProvider for the context of that file path. Callers that write first call
 * StartTransaction to store a context in transactionEntities, read through GetTransactionEntity or
 * GetBolts with transaction set, then call Commit. Database ids passed in are first normalised by
 * VerifyDataBaseId so that queries fall back to the default database of the requested type.
 */
using System;
using System.Data.Linq;
using System.Linq;
using DALite;
using BaseConnectionModule;
using System.Windows.Controls;
using System.Data.SqlClient;
using DBUpdater;
using BaseConnectionModule.BusinessObjects;
using System.IO;

namespace BaseConnectionModule.DB
{
    public class Storage
    {
        /// <summary>
        /// File name of the program database in the databases folder.
        /// </summary>
        public const string DBName = "WoodConnectionsDataBase.sdf";

        protected static WoodConnectionsDataContext entities;
        /// <summary>
        /// Null until StartTransaction runs; Commit and GetBolts with transaction true read it, so
        /// StartTransaction must come first.
        /// </summary>
        protected WoodConnectionsDataContext transactionEntities;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetItemsFromModel(System.Data.Metadata.Edm.MetadataWorkspace workspace, System.Data.Metadata.Edm.DataSpace model)
        {
            // Writes the model name and then one line per EDM type in that data space, each
            // showing the item's runtime class and its full model name.
            System.Collections.ObjectModel.ReadOnlyCollection<System.Data.Metadata.Edm.EdmType> types = workspace.GetItems<System.Data.Metadata.Edm.EdmType>(model);
            Console.WriteLine("Data Model: " + model.ToString());
            foreach (System.Data.Metadata.Edm.EdmType edmtype in types)
            {
                Console.WriteLine("Type: " + edmtype.GetType().FullName + " - " + edmtype.FullName);
            }
        }
        
        public bool EqualVersions(string newDBPath, string existingDB)
        {
            ExportUtilFacade exp = new ExportUtilFacade(existingDB);
            // The facade is built on the existing database, then compares it with the database at
            // newDBPath; the boolean is whatever CompareDataBases reports.
            return exp.CompareDataBases(existingDB, newDBPath);
        }

        public void StartTransaction()
        {
            transactionEntities = GetEntities(true);
        }

        public WoodConnectionsDataContext GetTransactionEntity()
        {
            return transactionEntities;
        }

        public void Commit()
        {
            // Sends every insert, update and delete tracked by the transaction context to the
            // database in one SubmitChanges call.
            transactionEntities.SubmitChanges();
        }
        protected WoodConnectionsDataContext GetEntities()
        {
            return GetEntities(false);
        }
        protected WoodConnectionsDataContext GetEntities(bool forceNewEntitiesForTransaction)
        {
            String entityPath = Path.Combine(FileUtil.GetApplicationDataBasesFolder(), DBName);
            // The path is the databases folder joined with DBName; the cast uses as, so any other
            // context type gives null.
            return ContextProvider.GetInstance(entityPath, "") as WoodConnectionsDataContext;
        }

        public void CommitChanged()
        {
            return;
        }

        protected DataBase GetUserDatabase(DBTypesEnum type)
        {
            WoodConnectionsDataContext entities = GetEntities();
            string typeString = type.ToString();
            // Among the user-defined databases of this type, returns the one ContextProvider.First
            // takes from the list sorted by DB_NAME.
            return ContextProvider.First(entities.DataBases.Where(c => ((c.USER_DEFINED == true) && (c.DataBaseType.DT_TYPE == typeString))).OrderBy(c => c.DB_NAME));
        }

        protected IQueryable<DataBase> GetDataBases(bool addUserDef, DBTypesEnum type)
        {
            WoodConnectionsDataContext entities = GetEntities();
            string typeString = type.ToString();
            // When false, only built-in databases of the type are returned, since USER_DEFINED is
            // compared with addUserDef, which is false here; when true, every database of the type
            // is returned, sorted by name.
            if (!addUserDef)
            {
                return entities.DataBases.Where(c => c.USER_DEFINED == addUserDef).Where(c => c.DataBaseType.DT_TYPE == typeString).OrderBy(c => c.DB_NAME);
            }
            else
            {
                return entities.DataBases.Where(c => c.DataBaseType.DT_TYPE == typeString).OrderBy(c => c.DB_NAME);

            }
        }
        

        /// <summary>
        /// Bolts que pertencem a determinado DB
        /// </summary>
        /// <param name="dbId">id do DB</param>
        public IQueryable<Bolt> GetBolts(long dbId, Boolean transaction, bool addUserDef)
        {
            IQueryable<Bolt> result = null;
            try
            {
                WoodConnectionsDataContext entities = null;
                if (transaction)
                {
                    entities = transactionEntities;
                }
                else
                {
                    entities = GetEntities();
                }
                // A dbId that belongs to no BOLTS database is replaced by the default BOLTS
                // database id before filtering.
                dbId = VerifyDataBaseId(dbId, DBTypesEnum.BOLTS);
                if (addUserDef)
                {
                    // Also keeps every user-defined bolt whatever its database; sorting is by
                    // diameter, then symbol case-insensitively. The query is deferred and runs
                    // against the chosen context when enumerated.
                    result = entities.Bolts.Where(c => c.DataBase.DB_ID == dbId || c.USER_DEFINED == true).OrderBy(c => c.BL_DIAMETER).ThenBy(c => c.BL_SYMBOL.ToLower());
                }
                else
                {
                    result = entities.Bolts.Where(c => c.DataBase.DB_ID == dbId).OrderBy(c => c.BL_DIAMETER).ThenBy(c => c.BL_SYMBOL.ToLower());
                }
            }
            catch (Exception)
            { throw; }
            return result;


        }

        public static bool CheckId(long id)
        {
            return true;
        }


        public long VerifyDataBaseId(long? Id, DBTypesEnum type)
        {
            // Esta função deve ser utilizada, sempre que a função carregar do DB Padrão de Componentes um componente que precisar
            // ser armazenado em um DB que não seja o de Componentes o id será modificado para refletir o id do DB que aceita qualquer tipo
            // de componente, usando a mesma lógica uma função espelho é usada para descobrir se este componente está armazenado em um DB 
            // que não seja o de componentes padrão do sistema (+ tempo de processamento, baixo)  

            WoodConnectionsDataContext entities = GetEntities();
            String typeString = type.ToString();
            // The default id is the non-user-defined database of this type, found before Id is
            // examined.
            long DefaultId = ContextProvider.First(entities.DataBases.Where(c => c.DataBaseType.DT_TYPE == typeString && c.USER_DEFINED == false).Select(c => c.DB_ID));
            if (!Id.HasValue)
            {
                return DefaultId;
            }
            else
            {
                IQueryable<DataBase> itens = entities.DataBases.Where(c => c.DataBaseType.DT_TYPE == typeString && c.DB_ID == Id);
                // Id is kept only if a database of the same type has it; for example, an id
                // belonging to a different type returns DefaultId.
                if (itens.Count() > 0)
                {
                    return Id.Value;
                }
                else
                {
                    return DefaultId;
                }
            }
        }
    }
}
