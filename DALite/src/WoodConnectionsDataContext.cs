/*
 * Exposes the WoodConnections database through LINQ to SQL. The parameterless constructor takes
 * its connection string from the application settings, and each property returns the table for one
 * entity type, ready for queries and changes. The table mapping comes from attributes on the
 * entity classes and is read through one mapping source shared by every context. Warning 1591
 * (missing XML documentation) is turned off for these members.
 */
#pragma warning disable 1591

namespace DALite
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="WoodConnections")]
	public partial class WoodConnectionsDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so the mapping model built from the attributes is shared by every context rather
		/// than rebuilt for each instance.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Optional hook: if no other part of the class implements it, the compiler removes both this
    /// declaration and its call.
    /// </summary>
    partial void OnCreated();
    #endregion
		
		/// <summary>
		/// If the config file does not override the setting, its default value points at the wc.sdf
		/// data source.
		/// </summary>
		public WoodConnectionsDataContext() : 
				base(global::DALite.Properties.Settings.Default.WoodConnectionsConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<DbInfo> DbInfos
		{
			get
			{
				// GetTable finds the table through DbInfo's mapping attributes; every property
				// below works the same way.
				return this.GetTable<DbInfo>();
			}
		}
		
		public System.Data.Linq.Table<Bolt> Bolts
		{
			get
			{
				return this.GetTable<Bolt>();
			}
		}
		
		public System.Data.Linq.Table<BoltPad> BoltPads
		{
			get
			{
				return this.GetTable<BoltPad>();
			}
		}
		
		public System.Data.Linq.Table<BoltType> BoltTypes
		{
			get
			{
				return this.GetTable<BoltType>();
			}
		}
		
		public System.Data.Linq.Table<BoltClass> BoltClasses
		{
			get
			{
				return this.GetTable<BoltClass>();
			}
		}
		
		public System.Data.Linq.Table<Material> Materials
		{
			get
			{
				return this.GetTable<Material>();
			}
		}
		
		public System.Data.Linq.Table<WoodProfile> WoodProfiles
		{
			get
			{
				return this.GetTable<WoodProfile>();
			}
		}
		
		public System.Data.Linq.Table<DataBase> DataBases
		{
			get
			{
				return this.GetTable<DataBase>();
			}
		}
		
		public System.Data.Linq.Table<DataBaseType> DataBaseTypes
		{
			get
			{
				return this.GetTable<DataBaseType>();
			}
		}
		
		public System.Data.Linq.Table<Plate> Plates
		{
			get
			{
				return this.GetTable<Plate>();
			}
		}
		
		public System.Data.Linq.Table<NailCategoryies> NailCategoryies
		{
			get
			{
				return this.GetTable<NailCategoryies>();
			}
		}
		
		public System.Data.Linq.Table<Nail> Nails
		{
			get
			{
				return this.GetTable<Nail>();
			}
		}
		
		public System.Data.Linq.Table<ScrewCategories> ScrewCategories
		{
			get
			{
				return this.GetTable<ScrewCategories>();
			}
		}
		
		public System.Data.Linq.Table<Screws> Screws
		{
			get
			{
				return this.GetTable<Screws>();
			}
		}
		
		public System.Data.Linq.Table<TimberPlateMaterial> TimberPlateMaterials
		{
			get
			{
				return this.GetTable<TimberPlateMaterial>();
			}
		}
		
		public System.Data.Linq.Table<TimberPlateThickness> TimberPlateThicknesses
		{
			get
			{
				return this.GetTable<TimberPlateThickness>();
			}
		}
	}
}
#pragma warning restore 1591
