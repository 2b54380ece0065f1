/*
 * Reads and edits timber plate materials and their plate thicknesses through the LINQ to SQL
 * context that the Storage base class supplies. The list methods only build ordered IQueryable
 * queries, and these run later when the caller enumerates them. The default setters switch a
 * per-row default flag on a group of rows and submit at once. The getters return the flagged row,
 * preferring user-defined ones. The delete and undo methods only queue changes or refresh the
 * context, so nothing is written until SubmitChanges is called on that context.
 */
using System;
using System.Data.Linq;
using System.Linq;
using DALite;
using System.Linq.Expressions;

namespace BaseConnectionModule.DB
{
    /// <summary>
    /// Holds no fields of its own; it uses GetEntities, transactionEntities, VerifyDataBaseId and
    /// GetDataBases from Storage, and ContextProvider for single-row and next-id lookups.
    /// </summary>
    public class TimberPlatesMaterialsStorage: Storage
    {
        //**************************************** TIMBER PLATES MATERIALS ******************************

        public IQueryable<DataBase> GetMaterialDatabases(bool addUserDef)
        {
           // The database list is narrowed to the timber plate type; addUserDef is passed through
           // unchanged.
           return GetDataBases(addUserDef, DBUpdater.DBTypesEnum.TIMBER_PLATES);
        }

        /// <summary>
        /// Candidates are default materials in the given database plus default materials that are
        /// user-defined, whatever database they belong to. The id is first replaced by what
        /// VerifyDataBaseId returns for the timber plate type, and only then used in the filter.
        /// </summary>
        public TimberPlateMaterial GetDefaultMaterial(long databaseId)
        {
            WoodConnectionsDataContext entities = null;
            IOrderedQueryable<TimberPlateMaterial> materials = null;

            entities = GetEntities();

            databaseId = VerifyDataBaseId(databaseId, DBUpdater.DBTypesEnum.TIMBER_PLATES);

            IQueryable<TimberPlateMaterial> defaults = entities.TimberPlateMaterials
                .Where(material => (material.DataBase.DB_ID == databaseId && material.PM_DEFAULT == true)
                                || (material.USER_DEFINED == true && material.PM_DEFAULT == true));

            ParameterExpression ownerParameter2 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
            // Same as OrderByDescending(m => m.USER_DEFINED), built from the getter found by name.
            // Because false sorts before true, descending puts user-defined rows first. Example: a
            // database default A (false) and a user default B (true) give B, A, so B is returned.
            // If the property is renamed, GetMethod returns null and Expression.Property throws at
            // run time.
            materials = defaults.OrderByDescending(Expression.Lambda<Func<TimberPlateMaterial, bool>>(Expression.Property(ownerParameter2, typeof(TimberPlateMaterial).GetMethod("get_USER_DEFINED")), ownerParameter2));

            return ContextProvider.First(materials);
        }

        /// <summary>
        /// The uid's database is looked up before the loop, because the loop filter needs it.
        /// </summary>
        public void SetDefaultMaterial(string uid)
        {
            WoodConnectionsDataContext entities = null;
            IQueryable<long> q = null;

            entities = GetEntities();
            q = entities.TimberPlateMaterials
                .Where(x => x.PM_UID == uid)
                .Select(s => s.DataBase.DB_ID);
            long databaseId = ContextProvider.First(q);

            // Every material in that database, and every user-defined material in any database, is
            // rewritten. Only the row or rows with this uid end up true. This matches the wider
            // set that GetDefaultMaterial searches, so an older user-defined default cannot stay
            // flagged.
            foreach (TimberPlateMaterial material in entities.TimberPlateMaterials
                .Where(r => r.DataBase.DB_ID == databaseId || r.USER_DEFINED == true))
                material.PM_DEFAULT = material.PM_UID == uid;

            // All flag changes are written in this one submit.
            entities.SubmitChanges();
        }

        /// <summary>
        /// The pattern is the same as SetDefaultMaterial, but the group is the thicknesses of the
        /// owning material only. User-defined thicknesses of other materials are left untouched.
        /// </summary>
        public void SetDefaultThickness(string uid)
        {
            WoodConnectionsDataContext entities = null;
            IQueryable<long> q = null;

            entities = GetEntities();
            q = entities.TimberPlateThicknesses
                    .Where(x => x.PT_UID == uid)
                    .Select(s => s.TimberPlateMaterial.PM_ID);
            long materialId = ContextProvider.First(q);

            foreach (TimberPlateThickness thickness in entities.TimberPlateThicknesses
                .Where(r => r.TimberPlateMaterial.PM_ID == materialId))
                thickness.PT_DEFAULT = thickness.PT_UID == uid;

            entities.SubmitChanges();
        }

        public IQueryable<TimberPlateMaterial> GetWoodMaterials(int dbId)
        {
            // Uses the shared context, not the transaction one, and includes user-defined
            // materials.
            return GetWoodMaterials(dbId, false);
        }

        public IQueryable<TimberPlateMaterial> GetWoodMaterials(int dbId, bool transaction)
        {
            // The int id is widened to long. User-defined materials are always included here.
            return GetWoodMaterials((long)dbId, transaction, true);
        }


        /// <summary>
        /// With transaction true, the query is built on the transactionEntities context from the
        /// base class. Otherwise it uses GetEntities. Since the query is only built here, database
        /// errors surface when the caller enumerates it, outside this try.
        /// </summary>
        public IQueryable<TimberPlateMaterial> GetWoodMaterials(long dbId, bool transaction, bool addUserDef)
        {
            IQueryable<TimberPlateMaterial> materials = null;

            // Any exception is passed on to the caller.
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

                dbId = VerifyDataBaseId(dbId, DBUpdater.DBTypesEnum.TIMBER_PLATES);

                if (addUserDef)
                {
                    // Here the user-defined test is on the owning DataBase, not on the material
                    // row. Materials from any user-defined database are added.
                    var gt = entities.TimberPlateMaterials
                        .Where(x => x.DataBase.DB_ID == dbId || x.DataBase.USER_DEFINED == true);

                    ParameterExpression ownerParameter1 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    // The ordering is USER_DEFINED (false first, so database rows come before user
                    // rows), then PM_CATEGORY, then PM_NAME lowercased, then PM_CLASS. Example
                    // within one category: (user, "B"), (db, "b"), (db, "A") sorts to (db, "A"),
                    // (db, "b"), (user, "B").
                    var id = Queryable.OrderBy<TimberPlateMaterial, bool>(gt, Expression.Lambda<Func<TimberPlateMaterial, bool>>(Expression.Property(ownerParameter1, typeof(TimberPlateMaterial).GetMethod("get_USER_DEFINED")), ownerParameter1));
                    ParameterExpression ownerParameter2 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    var @in = Queryable.ThenBy<TimberPlateMaterial, string>(id, Expression.Lambda<Func<TimberPlateMaterial, string>>(Expression.Property(ownerParameter2, typeof(TimberPlateMaterial).GetMethod("get_PM_CATEGORY")), ownerParameter2));
                    ParameterExpression ownerParameter3 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    // ToLower makes the name ordering ignore case, so "apple" and "Apple" sort
                    // next to each other.
                    var kh = Queryable.ThenBy<TimberPlateMaterial, string>(@in, Expression.Lambda<Func<TimberPlateMaterial, string>>(Expression.Call(Expression.Property(ownerParameter3, typeof(TimberPlateMaterial).GetMethod("get_PM_NAME")), typeof(string).GetMethod("ToLower", Type.EmptyTypes), new Expression[] { }), ownerParameter3));
                    ParameterExpression ownerParameter4 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    materials = Queryable.ThenBy<TimberPlateMaterial, long>(kh, Expression.Lambda<Func<TimberPlateMaterial, long>>(Expression.Property(ownerParameter4, typeof(TimberPlateMaterial).GetMethod("get_PM_CLASS")), ownerParameter4));
                }
                else
                {
                    // Only the given database is included. The sort keys below repeat the
                    // user-defined branch.
                    var lp = entities.TimberPlateMaterials
                        .Where(x => x.DataBase.DB_ID == dbId);

                    ParameterExpression ownerParameter5 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    var @on = Queryable.OrderBy<TimberPlateMaterial, bool>(lp, Expression.Lambda<Func<TimberPlateMaterial, bool>>(Expression.Property(ownerParameter5, typeof(TimberPlateMaterial).GetMethod("get_USER_DEFINED")), ownerParameter5));
                    ParameterExpression ownerParameter6 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    var add = Queryable.ThenBy<TimberPlateMaterial, string>(@on, Expression.Lambda<Func<TimberPlateMaterial, string>>(Expression.Property(ownerParameter6, typeof(TimberPlateMaterial).GetMethod("get_PM_CATEGORY")), ownerParameter6));
                    ParameterExpression ownerParameter7 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    var cjf = Queryable.ThenBy<TimberPlateMaterial, string>(add, Expression.Lambda<Func<TimberPlateMaterial, string>>(Expression.Call(Expression.Property(ownerParameter7, typeof(TimberPlateMaterial).GetMethod("get_PM_NAME")), typeof(string).GetMethod("ToLower", Type.EmptyTypes), new Expression[] { }), ownerParameter7));
                    ParameterExpression ownerParameter8 = Expression.Parameter(typeof(TimberPlateMaterial), "material");
                    materials = Queryable.ThenBy<TimberPlateMaterial, long>(cjf, Expression.Lambda<Func<TimberPlateMaterial, long>>(Expression.Property(ownerParameter8, typeof(TimberPlateMaterial).GetMethod("get_PM_CLASS")), ownerParameter8));
                }
            }
            catch
            {
                throw;
            }

            return materials;
        }

        public IQueryable<TimberPlateThickness> GetMaterialThickness(TimberPlateMaterial material, bool transaction)
        {
            // User-defined thicknesses are included by default.
            return GetMaterialThickness(material, transaction, true);
        }

        /// <summary>
        /// The context is chosen by transaction exactly as in GetWoodMaterials. Enumeration also
        /// happens later in the caller.
        /// </summary>
        public IQueryable<TimberPlateThickness> GetMaterialThickness(TimberPlateMaterial material, bool transaction, bool addUserDef)
        {
            IQueryable<TimberPlateThickness> thicknesses = null;

            // As with materials, a failure is passed on to the caller.
            try
            {
                WoodConnectionsDataContext entities = null;
                if (transaction)
                    entities = transactionEntities;
                else
                    entities = GetEntities();

                if (addUserDef)
                {
                    // Besides the material's own thicknesses, every user-defined thickness of any
                    // material is included.
                    var gt = entities.TimberPlateThicknesses
                        .Where(x => x.TimberPlateMaterial.PM_ID == material.PM_ID || x.USER_DEFINED == true);

                    ParameterExpression ownerParameter1 = Expression.Parameter(typeof(TimberPlateThickness), "dia");
                    // The order is USER_DEFINED (false first), then PT_THICKNESS ascending, then
                    // PT_NO_PLIES, then PT_DENSITY. Example: thicknesses 12 and 9 of the material,
                    // plus a user 6, give 9, 12, 6.
                    var id = Queryable.OrderBy<TimberPlateThickness, bool>(gt, Expression.Lambda<Func<TimberPlateThickness, bool>>(Expression.Property(ownerParameter1, typeof(TimberPlateThickness).GetMethod("get_USER_DEFINED")), ownerParameter1));
                    ParameterExpression ownerParameter2 = Expression.Parameter(typeof(TimberPlateThickness), "x");
                    var @in = Queryable.ThenBy<TimberPlateThickness, double>(id, Expression.Lambda<Func<TimberPlateThickness, double>>(Expression.Property(ownerParameter2, typeof(TimberPlateThickness).GetMethod("get_PT_THICKNESS")), ownerParameter2));
                    ParameterExpression ownerParameter3 = Expression.Parameter(typeof(TimberPlateThickness), "x");
                    var kh = Queryable.ThenBy<TimberPlateThickness, long>(@in, Expression.Lambda<Func<TimberPlateThickness, long>>(Expression.Property(ownerParameter3, typeof(TimberPlateThickness).GetMethod("get_PT_NO_PLIES")), ownerParameter3));
                    ParameterExpression ownerParameter4 = Expression.Parameter(typeof(TimberPlateThickness), "x");
                    thicknesses = Queryable.ThenBy<TimberPlateThickness, double>(kh, Expression.Lambda<Func<TimberPlateThickness, double>>(Expression.Property(ownerParameter4, typeof(TimberPlateThickness).GetMethod("get_PT_DENSITY")), ownerParameter4));
                }
                else
                {
                    // This branch matches on the related entity itself, where the other branch
                    // compares PM_ID.
                    var lp = entities.TimberPlateThicknesses
                        .Where(x => x.TimberPlateMaterial == material);

                    ParameterExpression ownerParameter5 = Expression.Parameter(typeof(TimberPlateThickness), "dia");
                    var @on = Queryable.OrderBy<TimberPlateThickness, bool>(lp, Expression.Lambda<Func<TimberPlateThickness, bool>>(Expression.Property(ownerParameter5, typeof(TimberPlateThickness).GetMethod("get_USER_DEFINED")), ownerParameter5));
                    ParameterExpression ownerParameter6 = Expression.Parameter(typeof(TimberPlateThickness), "x");
                    var add = Queryable.ThenBy<TimberPlateThickness, double>(@on, Expression.Lambda<Func<TimberPlateThickness, double>>(Expression.Property(ownerParameter6, typeof(TimberPlateThickness).GetMethod("get_PT_THICKNESS")), ownerParameter6));
                    ParameterExpression ownerParameter7 = Expression.Parameter(typeof(TimberPlateThickness), "x");
                    var cjf = Queryable.ThenBy<TimberPlateThickness, long>(add, Expression.Lambda<Func<TimberPlateThickness, long>>(Expression.Property(ownerParameter7, typeof(TimberPlateThickness).GetMethod("get_PT_NO_PLIES")), ownerParameter7));
                    ParameterExpression ownerParameter8 = Expression.Parameter(typeof(TimberPlateThickness), "x");
                    thicknesses = Queryable.ThenBy<TimberPlateThickness, double>(cjf, Expression.Lambda<Func<TimberPlateThickness, double>>(Expression.Property(ownerParameter8, typeof(TimberPlateThickness).GetMethod("get_PT_DENSITY")), ownerParameter8));
                }
            }
            catch
            {
                throw;
            }

            return thicknesses;
        }



        /// <summary>
        /// No user-defined fallback here; only a flagged thickness of this exact material counts.
        /// </summary>
        public TimberPlateThickness GetDefaultThickness(TimberPlateMaterial material)
        {
            WoodConnectionsDataContext entities = null;
            IQueryable<TimberPlateThickness> thicknesses = null;

            entities = GetEntities();

            thicknesses = entities.TimberPlateThicknesses.Where(x => x.TimberPlateMaterial.PM_ID == material.PM_ID && x.PT_DEFAULT == true);

            // Count runs as a separate query first, so a material with no default thickness
            // returns null instead of reaching First.
            if (thicknesses.Count() > 0)
                return ContextProvider.First(thicknesses);
            else
                return null;
        }


        /// <summary>
        /// Unlike GetThickness, no count check comes first. A missing uid gets whatever
        /// ContextProvider.First does with an empty query.
        /// </summary>
        public TimberPlateMaterial GetMaterial(string uid)
        {
            WoodConnectionsDataContext entities = null;
            IQueryable<TimberPlateMaterial> materials = null;

            entities = GetEntities();
            materials = entities.TimberPlateMaterials.Where(x => x.PM_UID == uid);

            return ContextProvider.First(materials);
        }


        public TimberPlateThickness GetThickness(string uid)
        {
            WoodConnectionsDataContext entities = null;
            IQueryable<TimberPlateThickness> thicknesses = null;

            entities = GetEntities();
            thicknesses = entities.TimberPlateThicknesses.Where(x => x.PT_UID == uid);

            // An unknown uid returns null.
            if (thicknesses.Count() > 0)
            {
                return ContextProvider.First(thicknesses);
            }

            return (TimberPlateThickness)null;
        }

        public long GetNextThicknessId()
        {
            var entities = GetEntities();
            // The next id is taken from the current thickness table of the shared context. Two
            // callers asking before either submits may get the same value.
            return ContextProvider.GetNextId(entities.TimberPlateThicknesses);
        }

        public long GetNextPlateMaterialId()
        {
            var entities = GetEntities();
            return ContextProvider.GetNextId(entities.TimberPlateMaterials);
        }

        public void UndoChanges(TimberPlateMaterial material)
        {
            WoodConnectionsDataContext entities = null;
            entities = GetEntities();
            // A PM_ID of 0 marks a material that has not yet been stored. It is queued for
            // removal, not reloaded.
            if (material.PM_ID == 0)
            {
                try
                {
                    // Any exception from DeleteOnSubmit is swallowed, for example when the entity
                    // is not attached to this context.
                    entities.TimberPlateMaterials.DeleteOnSubmit(material);
                }
                catch (Exception)
                {
                }
            }
            else
                entities.Refresh(RefreshMode.OverwriteCurrentValues, material);
        }

        /// <summary>
        /// A null argument is ignored and any exception is swallowed, so a caller cannot tell
        /// whether anything was queued.
        /// </summary>
        public void DeleteTimberMaterial(TimberPlateMaterial timberMaterial)
        {
            if (timberMaterial != null)
            {
                try
                {
                    WoodConnectionsDataContext entities = GetEntities();
                    // The material's thickness rows are queued along with it, so that submitting
                    // does not remove the material while leaving its thicknesses behind. Neither
                    // delete is submitted here.
                    entities.TimberPlateThicknesses.DeleteAllOnSubmit(timberMaterial.TimberPlateThicknesses);
                    entities.TimberPlateMaterials.DeleteOnSubmit(timberMaterial);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Queues only this thickness for deletion. A null argument or a failure does nothing, and
        /// nothing is submitted.
        /// </summary>
        public void DeleteTimberThickness(TimberPlateThickness timberThickness)
        {
            if (timberThickness != null)
            {
                try
                {
                    WoodConnectionsDataContext entities = GetEntities();
                    entities.TimberPlateThicknesses.DeleteOnSubmit(timberThickness);
                }
                catch
                {
                }
            }
        }
    }
}
