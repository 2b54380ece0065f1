using System;
using System.Data.Linq;
using System.Linq;
using DALite;
using BaseConnectionModule.Enums;
using DBUpdater;
using System.Runtime.CompilerServices;

namespace BaseConnectionModule.DB
{
    /// <summary>
    /// Klasa służąca do obsługi danych materiałów
    /// </summary>
    public class MaterialStorage : Storage
    {
        /// <summary>
        /// Lists the databases of the WOOD_MATERIALS kind, optionally with user-defined ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<DataBase> GetMaterialDatabases(bool addUserDef)
        {
            return GetDataBases(addUserDef, DBTypesEnum.WOOD_MATERIALS);
        }

        /// <summary>
        /// Steel materials are read from databases of the STEEL_MATERIALS kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<DataBase> GetSteelMaterialDatabases(bool addUserDef)
        {
            return GetDataBases(addUserDef, DBTypesEnum.STEEL_MATERIALS);
        }

        /// <summary>
        /// Short form that uses the non-transaction context and includes user-defined materials.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetWoodMaterials(int dbId)
        {
            return GetWoodMaterials(dbId, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetWoodMaterials(int dbId, bool transaction)
        {
            return GetWoodMaterials(dbId, transaction, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetWoodMaterials(int dbId, bool transaction, bool addUserDef)
        {
            return GetMaterials(dbId, transaction, addUserDef, MaterialEnum.DREWNO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetWoodMaterialsQueryable(int dbId, bool transaction, bool addUserDef)
        {
            return GetMaterialsQueryable(dbId, transaction, addUserDef, MaterialEnum.DREWNO);
        }

        /// <summary>
        /// Short form that uses the non-transaction context and includes user-defined materials.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetSteelMaterials(int dbId)
        {
            return GetSteelMaterials(dbId, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetSteelMaterials(int dbId, bool transaction)
        {
            return GetSteelMaterials(dbId, transaction, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetSteelMaterials(int dbId, bool transaction, bool addUserDef)
        {
            return GetMaterials(dbId, transaction, addUserDef, MaterialEnum.STAL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Material> GetSteelMaterialsQueryable(int dbId, bool transaction, bool addUserDef)
        {
            return GetMaterialsQueryable(dbId, transaction, addUserDef, MaterialEnum.STAL);
        }

        /// <summary>
        /// Returns a deferred query; it runs only when enumerated, against whichever context was
        /// chosen here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IQueryable<Material> GetMaterials(long dbId, bool transaction, bool addUserDef, MaterialEnum materialType)
        {
            IQueryable<Material> materials = null;
            WoodConnectionsDataContext entities = null;
            // WM_TYPE is stored as a long, so the enum is cast once here for use inside the query
            // expressions.
            var materialTypeL = (long)materialType;

            try
            {
                // With transaction set, the query is built on the shared transactionEntities
                // context, so results are tracked by that context instead of the one from
                // GetEntities.
                if (transaction)
                    entities = transactionEntities;
                else
                    entities = GetEntities();

                switch (materialType)
                {
                    case MaterialEnum.STAL:
                        dbId = VerifyDataBaseId(dbId, DBTypesEnum.STEEL_MATERIALS);
                        break;

                    case MaterialEnum.DREWNO:
                        dbId = VerifyDataBaseId(dbId, DBTypesEnum.WOOD_MATERIALS);
                        break;
                }

                // With addUserDef, user-defined materials of the same type are listed next to
                // those of the selected database. The sort puts the database's own materials
                // first, then user-defined ones, each group ordered by WM_SECOND_NAME ignoring
                // case.
                if (addUserDef)
                    materials = entities.Materials.Where(p => (p.DataBase.DB_ID == dbId && p.WM_TYPE == materialTypeL) || (p.DataBase.USER_DEFINED == true && p.WM_TYPE == materialTypeL))
                                            .OrderBy(p => p.USER_DEFINED)
                                            .ThenBy(p => p.WM_SECOND_NAME.ToLower());
                else
                    materials = entities.Materials.Where(p => p.DataBase.DB_ID == dbId && p.WM_TYPE == materialTypeL)
                                            .OrderBy(p => p.USER_DEFINED)
                                            .ThenBy(p => p.WM_SECOND_NAME.ToLower());
            }
            catch (Exception) { throw; }

            return materials;
        }

        /// <summary>
        /// Builds the same filtered and sorted query as GetMaterials.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IQueryable<Material> GetMaterialsQueryable(long dbId, bool transaction, bool addUserDef, MaterialEnum materialType)
        {
            IQueryable<Material> materials = null;
            WoodConnectionsDataContext entities = null;
            var materialTypeL = (long)materialType;

            try
            {
                if (transaction)
                    entities = transactionEntities;
                else
                    entities = GetEntities();

                switch (materialType)
                {
                    case MaterialEnum.STAL:
                        dbId = VerifyDataBaseId(dbId, DBTypesEnum.STEEL_MATERIALS);
                        break;

                    case MaterialEnum.DREWNO:
                        dbId = VerifyDataBaseId(dbId, DBTypesEnum.WOOD_MATERIALS);
                        break;
                }

                if (addUserDef)
                    materials = entities.Materials.Where(p => (p.DataBase.DB_ID == dbId && p.WM_TYPE == materialTypeL) || (p.DataBase.USER_DEFINED == true && p.WM_TYPE == materialTypeL))
                                            .OrderBy(p => p.USER_DEFINED)
                                            .ThenBy(p => p.WM_SECOND_NAME.ToLower());
                else
                    materials = entities.Materials.Where(p => p.DataBase.DB_ID == dbId && p.WM_TYPE == materialTypeL)
                                            .OrderBy(p => p.USER_DEFINED)
                                            .ThenBy(p => p.WM_SECOND_NAME.ToLower());
            }
            catch (Exception) { throw; }

            return materials;
        }

        /// <summary>
        /// Metoda służąca do pobrania materiału drewnopochodnego domyślnego dla danej bazy
        /// </summary>
        /// <param name="databaseId">Id bazy danych, dla której pobierane są materiały</param>
        /// <returns>Materiał drewnopochodny</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Material GetDefaultWoodMaterial(long databaseId)
        {
            return GetDefaultMaterial(databaseId, MaterialEnum.DREWNO);
        }

        /// <summary>
        /// Metoda służąca do pobrania materiału stalowego domyślnego dla danej bazy
        /// </summary>
        /// <param name="databaseId">Id bazy danych, dla której pobierane są materiały</param>
        /// <returns>Materiał stalowy</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Material GetDefaultSteelMaterial(long databaseId)
        {
            return GetDefaultMaterial(databaseId, MaterialEnum.STAL);
        }

        /// <summary>
        /// Metoda służąca do pobierania materiału stalowego lub drewnopochodnego domyślnego dla danej bazy
        /// </summary>
        /// <param name="databaseId">Id bazy danych, dla której pobierany jest materiał</param>
        /// <param name="materialType">Typ materiału: drewnopochodny lub stalowy</param>
        /// <returns>Materiał stalowy lub drewnopochodny</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Material GetDefaultMaterial(long databaseId, MaterialEnum materialType)
        {
            var materialTypeL = (long)materialType;
            WoodConnectionsDataContext entities = GetEntities();

            // The id is replaced by whatever VerifyDataBaseId returns for the database kind that
            // matches the material type, so the query may run against a database other than the
            // one passed in.
            switch (materialType)
            {
                case MaterialEnum.DREWNO:
                    databaseId = VerifyDataBaseId(databaseId, DBTypesEnum.WOOD_MATERIALS);
                    break;

                case MaterialEnum.STAL:
                    databaseId = VerifyDataBaseId(databaseId, DBTypesEnum.STEEL_MATERIALS);
                    break;
            }

            // A default can come from the requested database or from user-defined materials;
            // sorting USER_DEFINED descending puts a user-defined default ahead of the database
            // one when both exist.
            IOrderedQueryable<Material> query = entities.Materials.Where(m => (m.DataBase.DB_ID == databaseId && m.WM_DEFAULT == true && m.WM_TYPE == materialTypeL) || (m.USER_DEFINED == true && m.WM_DEFAULT == true && m.WM_TYPE == materialTypeL))
                                                          .OrderByDescending(m => m.USER_DEFINED);

            return ContextProvider.First(query);
        }

        /// <summary>
        /// Metoda służąca do ustawiania materiału drewnopochodnego domyślnego dla bazy
        /// </summary>
        /// <param name="materialUID">Identyfikator materiału, który zostanie ustawiony jako domyślny</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultWoodMaterial(string materialUID)
        {
            SetDefaultMaterial(materialUID, MaterialEnum.DREWNO);
        }

        /// <summary>
        /// Metoda służąca do ustawiania materiału stalowego domyślnego dla bazy
        /// </summary>
        /// <param name="materialUID">Identyfikator materiału, który zostanie ustawiony jako domyślny</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultSteelMaterial(string materialUID)
        {
            SetDefaultMaterial(materialUID, MaterialEnum.STAL);
        }

        /// <summary>
        /// Metoda służąca do ustawiania materiału domyślnego dla bazy
        /// Każda baza może mieć swój własny materiał domyślny
        /// </summary>
        /// <param name="materialUID">Identyfikator materiału, który zostanie ustawiony jako domyślny</param>
        /// <param name="materialType">Typ materiału: drewnopochodny lub stalowy</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDefaultMaterial(string materialUID, MaterialEnum materialType)
        {
            WoodConnectionsDataContext entities = GetEntities();
            var materialTypeL = (long)materialType;

            // Finds the database that owns the given material; its id limits which defaults are
            // reset below.
            IQueryable<long> dbIDList = entities.Materials.Where(p => p.WM_UID == materialUID)
                                                          .Select(p => p.DataBase.DB_ID);
            long databaseId = ContextProvider.First(dbIDList);

            // Matches every material of this type in the UID's database plus every user-defined
            // one, so both sets keep exactly one default between them.
            IQueryable<Material> materials = entities.Materials.Where(p => (p.DataBase.DB_ID == databaseId || p.USER_DEFINED == true) && p.WM_TYPE == materialTypeL);

            // Assigning the flag to every matched row, not only the chosen one, clears the old
            // default in the same pass; after the loop the only row with WM_DEFAULT set is the one
            // whose WM_UID equals materialUID.
            foreach (Material p in materials)
                p.WM_DEFAULT = p.WM_UID == materialUID;

            // Nothing reaches the database until this call; the loop only changes tracked objects
            // in the context.
            entities.SubmitChanges();
        }

        /// <summary>
        /// Metoda służąca do pobrania materiału o danym identyfikatorze
        /// </summary>
        /// <param name="uid">Identyfikator materiału</param>
        /// <returns>Materiał o zadanym identyfikatorze</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Material GetMaterial(string uid)
        {
            WoodConnectionsDataContext entities = GetEntities();
            IQueryable<Material> materials = entities.Materials.Where(p => p.WM_UID == uid);
            return ContextProvider.First(materials);
        }

        /// <summary>
        /// The next id comes from GetNextId on the Materials table, so it can be given to a new
        /// material before the material is saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetNextMaterialId()
        {
            WoodConnectionsDataContext entities = GetEntities();
            return entities.Materials.GetNextId();
        }

        /// <summary>
        /// Metoda służąca do cofania zmian dokonanych na danym materiale
        /// Używana w przypadku modyfikacji lub dodania materiału
        /// </summary>
        /// <param name="material">Materiał, którego zmiany mają zostać cofnięte</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UndoChanges(Material material)
        {
            WoodConnectionsDataContext entities = GetEntities();
            // WM_ID 0 marks a material that has not been saved yet, so undoing means dropping the
            // pending insert; a saved material is reloaded from the database instead, overwriting
            // unsaved edits.
            if (material.WM_ID == 0)
            {
                // Errors here are ignored, for example when the material is not attached to this
                // context.
                try { entities.Materials.DeleteOnSubmit(material); } catch (Exception) { }
            }
            else
                entities.Refresh(RefreshMode.OverwriteCurrentValues, material);
        }

        /// <summary>
        /// Metoda służąca do usuwania materiału z bazy danych
        /// </summary>
        /// <param name="material">Materiał do usunięcia</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteMaterial(Material material)
        {
            // A null material is ignored rather than reported.
            if (material == null)
                return;
            try
            {
                WoodConnectionsDataContext entities = GetEntities();
                // This only marks the material for deletion; it is removed when SubmitChanges is
                // next called on the same context.
                entities.Materials.DeleteOnSubmit(material);
            }
            catch { }
        }
    }
}
