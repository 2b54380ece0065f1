using System;
using System.Data.Linq;
using System.Linq;
using System.Runtime.CompilerServices;
using DALite;
using DBUpdater;

namespace BaseConnectionModule.DB
{
	/// <summary>
	/// Работа со справочником профилей.
	/// </summary>
	public class ProfileStorage : Storage
	{
		/// <summary>
		/// Создание экземпляра класса.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileStorage():base()
		{
		}

		/// <summary>
		/// Список баз данных для профилей.
		/// </summary>
		/// <param name="addUserDef">Признак необходимости добавления базы данных пользовательских профилей.</param>
		/// <returns>Список баз данных для профилей.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IQueryable<DataBase> GetWoodProfilesDatabases(bool addUserDef)
		{
			return this.GetDataBases(addUserDef, 
			                         DBTypesEnum.WOOD_PROFILES);
		}

		/// <summary>
		/// Профиль по умолчанию выбранной базы данных.
		/// </summary>
		/// <param name="databaseId">Идентификатор базы данных из которой нужно достать профиль по умолчанию.
		/// Если базы данных с заданым идентификатором не существуе то вернуть профиль любой базы данных с установленным
		/// флагом "по умолчанию"</param>
		/// <returns>Профиль по умолчанию.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WoodProfile GetDefaultProfile(Int64 databaseId)
		{
			WoodConnectionsDataContext entities = this.GetEntities();

			// An id that matches no wood-profile catalog is replaced here, so an unknown or
			// negative id such as -1 still yields a catalog.
			databaseId = this.VerifyDataBaseId(databaseId, DBTypesEnum.WOOD_PROFILES);

			IOrderedQueryable<WoodProfile> profile = entities.WoodProfiles
				.Where(p => ((p.DataBase.DB_ID == databaseId) 
						&& (p.WP_DEFAULT == true))
					|| ((p.USER_DEFINED == true) 
						&& (p.WP_DEFAULT == true)))
				.OrderByDescending(p => p.USER_DEFINED);

			// Descending order puts a user-defined default ahead of the catalog default, so when
			// both have WP_DEFAULT set, the user-defined one is returned.
			return ContextProvider.First(profile);
		}

		/// <summary>
		/// Список профилей для указанной базы данных.
		/// </summary>
		/// <param name="dbId">Идентификатор базы данных.</param>
		/// <returns>Список профилей указанной базы данных.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IQueryable<WoodProfile> GetWoodProfiles(Int32 dbId)
		{
			return this.GetWoodProfiles(dbId, false);
		}

		/// <summary>
		/// Список профилей для указанной базы данных.
		/// </summary>
		/// <param name="dbId">Идентификатор базы данных.</param>
		/// <param name="transaction">Признак использования транзакции.</param>
		/// <returns>Список профилей указанной базы данных.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IQueryable<WoodProfile> GetWoodProfiles(Int32 dbId, 
		                                                   Boolean transaction)
		{
			return this.GetWoodProfiles((Int64)dbId, transaction, true);
		}

		/// <summary>
		/// Возвращает идентификатор будущей записи БД, чтобы можно было создать ссылку.
		/// </summary>
		/// <returns>Идентификатор записи БД.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int64 GetNextProfileId()
		{
			WoodConnectionsDataContext entities = this.GetEntities();
			// The id is reserved ahead of saving so that a reference to the new profile can be
			// created before it is stored.
			return entities.WoodProfiles.GetNextId();
		}

		/// <summary>
		/// Список профилей для указанной базы данных.
		/// </summary>
		/// <param name="dbId">Идентификатор базы данных.</param>
		/// <param name="transaction">Признак использования транзакции.</param>
		/// <param name="addUserDef">Признак добавления в список профиля пользователя.</param>
		/// <returns>Список профилей указанной базы данных.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IQueryable<WoodProfile> GetWoodProfiles(Int64 dbId, 
		                                                   Boolean transaction, 
		                                                   Boolean addUserDef)
		{
			IQueryable<WoodProfile> result = null;

			try
			{
				WoodConnectionsDataContext entities = null;

				if (transaction)
				{
					// With the transaction flag the query runs on the shared transaction context,
					// so it sees changes not yet submitted there.
					entities = this.transactionEntities;
				}
				else
				{
					entities = this.GetEntities();
				}

				dbId = this.VerifyDataBaseId(dbId, DBTypesEnum.WOOD_PROFILES);

				if (addUserDef)
				{
					result = (from p in entities.WoodProfiles
					          where (p.DataBase.DB_ID == dbId)
					          || (p.USER_DEFINED == true)
					          orderby p.USER_DEFINED,
						          p.WP_NAME.ToLower(),
						          p.WP_B,
						          p.WP_H
					          select p);
				}
				else
				{
					result = (from p in entities.WoodProfiles
					          where (p.DataBase.DB_ID == dbId)
					          orderby p.USER_DEFINED,
						          p.WP_NAME.ToLower(),
						          p.WP_B,
						          p.WP_H
					          select p);
				}
			}
			
			catch (Exception)
			{
				throw;
			}

			return result;
		}

		/// <summary>
		/// В справочнике профилей ищется запись по заданому uid.
		/// </summary>
		/// <param name="uid">Уникальный идентификатор разреза.</param>
		/// <returns>Запись по заданому uid. Если записи с заданым uid не существует то возвращается
		/// первая запись из базы данных профилей по умолчанию.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WoodProfile GetProfile(String uid)
		{
			WoodConnectionsDataContext entities;
			IQueryable<WoodProfile> result;

			entities = this.GetEntities();

			result = from p in entities.WoodProfiles
				where (p.WP_UID == uid)
				select p;

			if (uid != null && result.Count() == 0)
			{
				// An unknown uid falls back to the default profile rather than returning nothing
				// (no uid, as of a row never saved, finds nothing); -1 is passed so the catalog id
				// is resolved by VerifyDataBaseId.
				return this.GetDefaultProfile(-1);
			}

			return ContextProvider.First(result);
		}

		/// <summary>
		/// Устанавливает заданный профиль как профиль по умолчанию.
		/// </summary>
		/// <param name="uid">Уникальный идентификатор разреза.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefaultProfile(String uid)
		{
			WoodConnectionsDataContext entities = null;
			IQueryable<Int64> profileId;

			entities = this.GetEntities();

			profileId = entities.WoodProfiles
				.Where(p => p.WP_UID == uid)
				.Select(p => p.DataBase.DB_ID);

			// The catalog of the chosen profile bounds which profiles lose their default flag
			// below.
			Int64 databaseId = ContextProvider.First(profileId);

			var profiles = from p in entities.WoodProfiles
				where (p.DataBase.DB_ID == databaseId) 
					|| (p.USER_DEFINED == true)
				select p;

			foreach (WoodProfile profile in profiles)
			{
				// Every profile of the catalog and every user-defined profile is rewritten, which
				// clears the flag on all of them except the one whose uid matches, so at most one
				// default remains in that set.
				profile.WP_DEFAULT = (profile.WP_UID == uid);
			}

			// Nothing is stored until this submit; the flag changes above only live in the
			// context.
			entities.SubmitChanges();
		}

		/// <summary>
		/// Отмена изменений и удаление записей из контекста, предназначенного для обновления базы данных.
		/// </summary>
		/// <param name="profile">Запись, которую надо удалить из постановщика измененных записей.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UndoChanges(WoodProfile profile)
		{
			WoodConnectionsDataContext entities = null;

			entities = this.GetEntities();

			// A WP_ID of 0 marks a profile that has never been saved, so it has no stored values
			// to reload and is removed from the pending inserts instead.
			if (profile.WP_ID == 0)
			{
				try
				{
					entities.WoodProfiles.DeleteOnSubmit(profile);
				}
				catch (Exception)
				{
				}
			}
			else
			{
				// Reloads the stored values over the unsaved edits of a profile that already
				// exists in the database.
				entities.Refresh(RefreshMode.OverwriteCurrentValues, profile);
			}
		}

		/// <summary>
		/// Удаление профиля из базы данных.
		/// </summary>
		/// <param name="profile">Профиль для удаления.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteProfile(WoodProfile profile)
		{
			if (profile != null)
			{
				try
				{
					WoodConnectionsDataContext entities = this.GetEntities();

					// Only marks the profile for deletion; the row is removed when the context is
					// next submitted.
					entities.WoodProfiles.DeleteOnSubmit(profile);
				}
				catch
				{
				}
			}
		}
	}
}
