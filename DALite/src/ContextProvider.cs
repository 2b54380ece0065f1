using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;

namespace DALite
{
	/// <summary>
	/// Opens the SQLite database files of the program through LINQ to SQL. One context is kept per
	/// path, so every storage class that asks for the same file shares its tracked rows and
	/// SubmitChanges.
	/// </summary>
	public static class ContextProvider
	{
		private static readonly Dictionary<string, WoodConnectionsDataContext> contexts = new Dictionary<string, WoodConnectionsDataContext>();

		public static DataContext GetInstance(string path, string password)
		{
			WoodConnectionsDataContext context;
			if (!contexts.TryGetValue(path, out context))
			{
				SQLiteConnectionStringBuilder connection = new SQLiteConnectionStringBuilder();
				connection.DataSource = path;
				if (!string.IsNullOrEmpty(password))
					connection.Password = password;
				context = new WoodConnectionsDataContext(new SQLiteConnection(connection.ConnectionString));
				contexts.Add(path, context);
			}
			return context;
		}

		/// <summary>
		/// The first row of the query, or the default value when there is none. The row is taken on
		/// the client, as SQLite has no TOP for First() to send.
		/// </summary>
		public static T First<T>(IQueryable<T> query)
		{
			return query.AsEnumerable().FirstOrDefault();
		}

		/// <summary>
		/// The largest primary key of the table plus one (1 for an empty table).
		/// </summary>
		public static long GetNextId<T>(this Table<T> table) where T : class
		{
			ParameterExpression row = Expression.Parameter(typeof(T), "row");
			Expression key = Expression.MakeMemberAccess(row, table.Context.Mapping.GetMetaType(typeof(T)).IdentityMembers[0].Member);
			long? max = table.Select(Expression.Lambda<Func<T, long?>>(Expression.Convert(key, typeof(long?)), row)).Max();
			return (max ?? 0) + 1;
		}
	}

	public partial class WoodConnectionsDataContext
	{
		/// <summary>
		/// A context over the given connection, as ContextProvider hands it out.
		/// </summary>
		public WoodConnectionsDataContext(System.Data.IDbConnection connection) :
				base(connection, mappingSource)
		{
			OnCreated();
		}
	}
}
