using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DALite;
using DBUpdater;

namespace BaseConnectionModule.DB
{
    /// <summary>
    /// методы работы с базой данных болтов (новые методы для работы модели Entity)
    /// </summary>
    public class BoltStorage : Storage
    {
        #region Базы Болтов

        /// <summary>
        /// Получить базы болтов
        /// </summary>
        /// <param name="addUserDef">Нужно ли включить базу пользователя</param>
        /// <returns>Коллекция баз соединений</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<DataBase> GetBoltsDatabases(bool addUserDef)
        {
            return GetDataBases(addUserDef, DBTypesEnum.BOLTS);
        }

        /// <summary>
        /// Очистить неправильные связи для типов болтов
        /// </summary>
        /// <param name="transaction">Создавать новую транзакцию или использовать существующую</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearWrongBoltTypes(bool transaction)
        {
            try
            {
                WoodConnectionsDataContext myBase = null;
                if (transaction)
                {
                    myBase = transactionEntities;
                }
                else
                {
                    myBase = GetEntities();
                }
                var wrongTypes = myBase.BoltTypes.Where(p => p.Bolt == null);
                myBase.BoltTypes.DeleteAllOnSubmit(wrongTypes);
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region Классы Болтов

        /// <summary>
        /// Получить все классы болтов (не только из предустановленной бд)
        /// </summary>
        /// <returns>Коллекция классов</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<BoltClass> GetBoltsClasses()
        {
            IQueryable<BoltClass> res = null;
            try
            {
                WoodConnectionsDataContext myBase = null;
                myBase = GetEntities();
                return myBase.BoltClasses.OrderBy(p => p.CL_RE);
            }
            catch (Exception)
            {
                throw;
            }
            return res;
        }

        /// <summary>
        /// Получить классы болта
        /// </summary>
        /// <param name="bolt">Болт</param>
        /// <returns>Классы этого болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<BoltClass> GetBoltsClasses(Bolt bolt)
        {
            IQueryable<BoltClass> res = null;
            try
            {
                WoodConnectionsDataContext myBase = null;
                myBase = GetEntities();
                return myBase.BoltTypes
                    .Where(p => p.Bolt.BL_ID == bolt.BL_ID)
                    .OrderBy(p => p.BoltClass.CL_RE)
                    .ThenBy(p => p.BoltClass.CL_RM)
                    .Select(p => p.BoltClass);
            }
            catch (Exception)
            {
                throw;
            }
            return res;
        }

        /// <summary>
        /// Получить классы соединений болта (в определённой базе данных)
        /// </summary>
        /// <param name="dbId">Идентификатор базы данных (0 = Через поле BOLTS базы данных)</param>
        /// <returns>Классы этого болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<BoltClass> GetBoltsClasses(int dbId)
        {
            return GetBoltsClasses(dbId, false);
        }

        /// <summary>
        /// Получить классы соединений болта (в определённой базе данных)
        /// </summary>
        /// <param name="dbId">Идентификатор базы данных (0 = Через поле BOLTS базы данных)</param>
        /// <param name="transaction">Создавать новую транзакцию или использовать существующую</param>
        /// <returns>Классы этого болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<BoltClass> GetBoltsClasses(long dbId, bool transaction)
        {
            IQueryable<BoltClass> res = null;
            try
            {
                WoodConnectionsDataContext myBase = null;
                myBase = GetEntities();
                dbId = VerifyDataBaseId(dbId, DBTypesEnum.BOLTS);
                return myBase.BoltClasses.OrderBy(p => p.CL_RE);
            }
            catch (Exception)
            {
                throw;
            }
            return res;
        }

        /// <summary>
        /// Получить класс болта по умолчанию (Совместимость)
        /// </summary>
        /// <returns>Класс болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoltClass GetDefaultBoltClass()
        {
            var myBase = GetEntities();
            var res =
                    ContextProvider.First<BoltClass>(myBase.BoltClasses.
                    Where(p => p.CL_DEFAULT == true).
                    OrderByDescending(p => p.USER_DEFINED)); // если вдруг их будет несколько
            return res;
        }

        #endregion

        #region Болты

        /// <summary>
        /// Получить болты, из базы данных
        /// </summary>
        /// <param name="dbId">Идентификатор базы соединений</param>
        /// <returns>Болты</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Bolt> GetBolts(int dbId)
        {
            return GetBolts(dbId, false);
        }

        /// <summary>
        /// Получить болты, из базы данных
        /// </summary>
        /// <param name="dbId">Идентификатор базы соединений</param>
        /// <param name="transaction">Создавать новую транзакцию или использовать существующую</param>
        /// <returns>Болты</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Bolt> GetBolts(int dbId, bool transaction)
        {
            return GetBolts(dbId, transaction, true);
        }

        /// <summary>
        /// Получить болт по умолчанию
        /// </summary>
        /// <param name="databaseId">Идентификатор базы</param>
        /// <returns>Болт</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bolt GetDefaultBolt(long databaseId)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();
            databaseId = VerifyDataBaseId(databaseId, DBTypesEnum.BOLTS);
            var res =
                myBase.Bolts.
                Where(p => p.DataBase.DB_ID == databaseId && p.BL_DEFAULT == true || p.USER_DEFINED == true && p.BL_DEFAULT == true).
                OrderByDescending(p => p.USER_DEFINED); // если вдруг их будет несколько
            return ContextProvider.First<Bolt>(res);
        }

        /// <summary>
        /// Назначить болт по умолчанию
        /// </summary>
        /// <param name="uid">Идентификатор болта</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultBolt(string uid)
        {
            WoodConnectionsDataContext myBase;
            long databaseId;
            myBase = GetEntities();

            var dataBases = myBase.Bolts.Where(p => p.BL_UID == uid).Select(p => p.DataBase.DB_ID);
            databaseId = ContextProvider.First<long>(dataBases);
            var bolts = myBase.Bolts.Where(p => p.DataBase.DB_ID == databaseId || p.USER_DEFINED == true);
            foreach (var bolt in bolts)
                bolt.BL_DEFAULT = bolt.BL_UID == uid;
            myBase.SubmitChanges();
        }

        /// <summary>
        /// Получить болт по uid
        /// </summary>
        /// <param name="uid">Идентификатор болта</param>
        /// <returns>Болт</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bolt GetBolt(string uid)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();
            var res =
                myBase.Bolts.
                Where(p => p.BL_UID == uid);
            return ContextProvider.First<Bolt>(res);
        }

        #endregion

        #region Пады Болтов

        /// <summary>
        /// Получить определённый пад болта
        /// </summary>
        /// <param name="uid">Идентификатор пада болта</param>
        /// <returns>Пад болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoltPad GetBoltPad(string uid)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();
            var res =
                myBase.BoltPads.
                Where(p => p.BP_UID == uid);
            if (res.Count() > 0)
                return ContextProvider.First<BoltPad>(res);
            else
                return null;
        }

        /// <summary>
        /// Получить определённый класс болта
        /// </summary>
        /// <param name="uid">Идентификатор класса болта</param>
        /// <returns>Класс болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoltClass GetBoltClass(string uid)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();
            var res =
                myBase.BoltClasses.
                Where(p => p.CL_UID == uid);
            if (res.Count() > 0)
                return ContextProvider.First<BoltClass>(res);
            else
                return null;
        }

        /// <summary>
        /// Найти пады болта
        /// </summary>
        /// <param name="bolt">Болт</param>
        /// <returns>Пады болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.IEnumerable GetBoltPads(Bolt bolt)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();
            var res =
                    myBase.BoltPads.
                    Where(p => p.Bolt.BL_ID == bolt.BL_ID && p.BP_TYP != PropertyConstants.BCRT_BOLT_BOLT_TYPE_BOLT);
            return res;
        }

        /// <summary>
        /// Получить пад болта по умолчанию
        /// </summary>
        /// <param name="bolts">Болт</param>
        /// <returns>Пад болта</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoltPad GetDefaultBoltPad(Bolt bolts)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();

            var res =
            myBase.BoltPads.
            Where
            (
                p =>
                    p.Bolt.BL_ID == bolts.BL_ID
                    &
                    p.BP_DEFAULT == true
            );
            if (res.Count() > 0)
                return ContextProvider.First<BoltPad>(res);
            else
                return null;
        }
        /// <summary>
        /// Назначить пад болта по умолчанию
        /// </summary>
        /// <param name="uid">Идентификатор пада болта</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultPad(string uid)
        {
            WoodConnectionsDataContext myBase;
            long boltId;
            myBase = GetEntities();

            var bolts = myBase.BoltPads.Where(p => p.BP_UID == uid).Select(p => p.Bolt.BL_ID); // id болта
            boltId = ContextProvider.First<long>(bolts);
            var pads = myBase.BoltPads.Where(p => p.Bolt.BL_ID == boltId); // все пады данного болта
            foreach (var pad in pads)
                pad.BP_DEFAULT = pad.BP_UID == uid;
            myBase.SubmitChanges();
        }
        #endregion

        #region Классы болтов

        /// <summary>
        /// Назначить класс болта по умолчанию
        /// </summary>
        /// <param name="classUid">Идентификатор класса болта</param>
        /// <param name="boltUid">Идентификатор болта</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultClass(string classUid, string boltUid)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();
            // все классы выключить
            var res =
                myBase.BoltClasses.
                Select(p => p);
            foreach (var item in res)
                item.CL_DEFAULT = (item.CL_UID == classUid);
            myBase.SubmitChanges();
        }
        #endregion
        #region Новые идентификаторы

        /// <summary>
        /// Новый идентификатор болта
        /// </summary>
        /// <returns>Новый идентификатор</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetNewBoltId()
        {
            var myBase = GetEntities();
            return ContextProvider.GetNextId(myBase.Bolts);
        }

        /// <summary>
        /// Новый идентификатор пада болта
        /// </summary>
        /// <returns>Новый идентификатор</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetNewBoltPadId()
        {
            var myBase = GetEntities();
            return ContextProvider.GetNextId(myBase.BoltPads);
        }
        #endregion

        #region Транзакции
        /// <summary>
        /// Отменить внесённые в клиентском объекте болта изменения
        /// </summary>
        /// <param name="bolt">Клиентский болт</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UndoChanges(Bolt bolt)
        {
            WoodConnectionsDataContext myBase;
            myBase = GetEntities();
            if (bolt.BL_ID != 0)
            {
                myBase.Refresh(RefreshMode.OverwriteCurrentValues, bolt.BoltPads);
                myBase.Refresh(RefreshMode.OverwriteCurrentValues, bolt);
            }
            else
                try
                {
                    myBase.Bolts.DeleteOnSubmit(bolt);
                }
                catch (Exception)
                {

                }
        }
        #endregion
        #region Удаление новых элементов
        /// <summary>
        /// Удалить новый болт (неутановленный в базу данных)
        /// </summary>
        /// <param name="bolt">Болт</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteBolt(Bolt bolt)
        {
            if (bolt != null)
            {
                try
                {
                    var myBase = GetEntities();
                    myBase.BoltPads.DeleteAllOnSubmit<BoltPad>(bolt.BoltPads);
                    myBase.Bolts.DeleteOnSubmit(bolt);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Удалить новый пад болта (неутановленный в базу данных)
        /// </summary>
        /// <param name="boltPad">Пад болта</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteBoltsPad(BoltPad boltPad)
        {
            if (boltPad != null)
            {
                try
                {
                    var myBase = GetEntities();
                    myBase.BoltPads.DeleteOnSubmit(boltPad);
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
