#pragma warning disable 1591

namespace DALite
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Entity classes of WoodConnectionsDataContext. Table and column names are those of the shipped
	/// database (WoodConnectionsDataBase.sql) and of DBUpdater's TableNames and *TableColumns.
	/// A row points at its parent through a *_ID foreign key column; the parent setters keep that
	/// column and the parent's EntitySet in step, as designer-made entities do.
	/// </summary>
	internal static class EntityLink
	{
		/// <summary>
		/// Moves child from its current parent's set to that of value. Adding to or removing from a
		/// set calls back into the child's setter, which then finds nothing left to do.
		/// </summary>
		internal static void SetParent<TParent, TChild>(ref EntityRef<TParent> reference, TParent value, TChild child, Func<TParent, EntitySet<TChild>> children)
			where TParent : class
			where TChild : class
		{
			// previous is read before the reference is cleared, as it names the set the child has
			// to leave.
			TParent previous = reference.Entity;
			// A repeat of the current value stops here, which ends the nested calls made by the
			// set callbacks. A reference that was never loaded or assigned goes on, so setting
			// null still marks it assigned.
			if (previous == value && reference.HasLoadedOrAssignedValue)
				return;
			// The reference is cleared before Remove, so the remove callback's nested set finds
			// null already there and returns instead of starting a second move.
			reference.Entity = null;
			if (previous != null)
				children(previous).Remove(child);
			// Likewise the reference holds value before Add, so the add callback's nested set
			// finds it equal and returns.
			reference.Entity = value;
			if (value != null)
				children(value).Add(child);
		}
	}

	[Table(Name = "DBINFO")]
	public partial class DbInfo
	{
		[Column(IsPrimaryKey = true)] public string IN_NAME { get; set; }
		/// <summary>
		/// Keyed by IN_NAME, so each name has at most one row.
		/// </summary>
		[Column] public DateTime IN_VALUE { get; set; }
	}

	[Table(Name = "DataBaseTypes")]
	public partial class DataBaseType
	{
		[Column(IsPrimaryKey = true)] public long DT_ID { get; set; }
		[Column] public string DT_TYPE { get; set; }
	}

	[Table(Name = "DataBases")]
	public partial class DataBase
	{
		private EntityRef<DataBaseType> _DataBaseType;
		private EntitySet<Bolt> _Bolts;
		private EntitySet<Material> _Materials;
		private EntitySet<WoodProfile> _WoodProfiles;
		private EntitySet<TimberPlateMaterial> _TimberPlateMaterials;
		private EntitySet<NailCategoryies> _NailCategoryies;

		public DataBase()
		{
			// Adding to a set points the child at this database, and removing sets it to null,
			// both through the child's setter; the other sets below follow the same pattern.
			_Bolts = new EntitySet<Bolt>(e => e.DataBase = this, e => e.DataBase = null);
			_Materials = new EntitySet<Material>(e => e.DataBase = this, e => e.DataBase = null);
			_WoodProfiles = new EntitySet<WoodProfile>(e => e.DataBase = this, e => e.DataBase = null);
			_TimberPlateMaterials = new EntitySet<TimberPlateMaterial>(e => e.DataBase = this, e => e.DataBase = null);
			_NailCategoryies = new EntitySet<NailCategoryies>(e => e.DataBase = this, e => e.DataBase = null);
		}

		/// <summary>
		/// No key in these classes is marked IsDbGenerated, so LINQ to SQL inserts whatever id the
		/// object holds, 0 if none was set; the caller assigns it, as GetNextId allows.
		/// </summary>
		[Column(IsPrimaryKey = true)] public long DB_ID { get; set; }
		[Column] public string DB_NAME { get; set; }
		[Column] public string DB_LANGUAGE { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long DB_DT_ID { get; set; }

		[Association(Storage = "_DataBaseType", ThisKey = "DB_DT_ID", OtherKey = "DT_ID", IsForeignKey = true)]
		public DataBaseType DataBaseType
		{
			get { return _DataBaseType.Entity; }
			// A plain reference: DataBaseType keeps no set of databases, so there is nothing to
			// keep in step. Null stores key 0.
			set { _DataBaseType.Entity = value; DB_DT_ID = value == null ? 0 : value.DT_ID; }
		}

		/// <summary>
		/// The Name pairs this side with Bolt.DataBase, which carries the same name, so the two
		/// must stay equal. Assign replaces the contents, running the add and remove callbacks for
		/// each bolt.
		/// </summary>
		[Association(Name = "DataBase_Bolt", Storage = "_Bolts", ThisKey = "DB_ID", OtherKey = "BL_DB_ID")]
		public EntitySet<Bolt> Bolts { get { return _Bolts; } set { _Bolts.Assign(value); } }

		[Association(Name = "DataBase_Material", Storage = "_Materials", ThisKey = "DB_ID", OtherKey = "WM_DB_ID")]
		public EntitySet<Material> Materials { get { return _Materials; } set { _Materials.Assign(value); } }

		[Association(Name = "DataBase_WoodProfile", Storage = "_WoodProfiles", ThisKey = "DB_ID", OtherKey = "WP_DB_ID")]
		public EntitySet<WoodProfile> WoodProfiles { get { return _WoodProfiles; } set { _WoodProfiles.Assign(value); } }

		[Association(Name = "DataBase_TimberPlateMaterial", Storage = "_TimberPlateMaterials", ThisKey = "DB_ID", OtherKey = "PM_DB_ID")]
		public EntitySet<TimberPlateMaterial> TimberPlateMaterials { get { return _TimberPlateMaterials; } set { _TimberPlateMaterials.Assign(value); } }

		[Association(Name = "DataBase_NailCategoryies", Storage = "_NailCategoryies", ThisKey = "DB_ID", OtherKey = "NG_DB_ID")]
		public EntitySet<NailCategoryies> NailCategoryies { get { return _NailCategoryies; } set { _NailCategoryies.Assign(value); } }
	}

	[Table(Name = "Bolts")]
	public partial class Bolt
	{
		private EntityRef<DataBase> _DataBase;
		private EntitySet<BoltPad> _BoltPads;
		private EntitySet<BoltType> _BoltTypes;

		public Bolt()
		{
			// Pads and types follow the same callbacks: adding sets their Bolt to this bolt, and
			// removing sets it to null.
			_BoltPads = new EntitySet<BoltPad>(e => e.Bolt = this, e => e.Bolt = null);
			_BoltTypes = new EntitySet<BoltType>(e => e.Bolt = this, e => e.Bolt = null);
		}

		[Column(IsPrimaryKey = true)] public long BL_ID { get; set; }
		[Column] public string BL_SYMBOL { get; set; }
		[Column] public double BL_DIAMETER { get; set; }
		[Column] public double BL_SECTION_EFF { get; set; }
		[Column] public bool BL_DEFAULT { get; set; }
		[Column] public string BL_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long BL_DB_ID { get; set; }

		[Association(Name = "DataBase_Bolt", Storage = "_DataBase", ThisKey = "BL_DB_ID", OtherKey = "DB_ID", IsForeignKey = true)]
		public DataBase DataBase
		{
			get { return _DataBase.Entity; }
			// The key is written after SetParent. Nested setter calls from the set callbacks may
			// write it first (0 on remove), and this last write leaves the new parent's DB_ID. The
			// id is copied now, so the parent needs its DB_ID before children are attached. Null
			// stores 0, which GetNextId never hands out.
			set { EntityLink.SetParent(ref _DataBase, value, this, p => p.Bolts); BL_DB_ID = value == null ? 0 : value.DB_ID; }
		}

		[Association(Name = "Bolt_BoltPad", Storage = "_BoltPads", ThisKey = "BL_ID", OtherKey = "BP_BL_ID")]
		public EntitySet<BoltPad> BoltPads { get { return _BoltPads; } set { _BoltPads.Assign(value); } }

		[Association(Name = "Bolt_BoltType", Storage = "_BoltTypes", ThisKey = "BL_ID", OtherKey = "BT_BL_ID")]
		public EntitySet<BoltType> BoltTypes { get { return _BoltTypes; } set { _BoltTypes.Assign(value); } }
	}

	[Table(Name = "BoltsPads")]
	public partial class BoltPad
	{
		private EntityRef<Bolt> _Bolt;

		[Column(IsPrimaryKey = true)] public long BP_ID { get; set; }
		[Column] public string BP_TYP { get; set; }
		[Column] public double BP_POLE { get; set; }
		[Column] public string BP_OPIS { get; set; }
		[Column] public bool BP_DEFAULT { get; set; }
		[Column] public string BP_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long BP_BL_ID { get; set; }

		[Association(Name = "Bolt_BoltPad", Storage = "_Bolt", ThisKey = "BP_BL_ID", OtherKey = "BL_ID", IsForeignKey = true)]
		public Bolt Bolt
		{
			get { return _Bolt.Entity; }
			set { EntityLink.SetParent(ref _Bolt, value, this, p => p.BoltPads); BP_BL_ID = value == null ? 0 : value.BL_ID; }
		}
	}

	[Table(Name = "BoltsClasses")]
	public partial class BoltClass
	{
		[Column(IsPrimaryKey = true)] public long CL_ID { get; set; }
		[Column] public string CL_SYMBOL { get; set; }
		[Column] public double CL_RM { get; set; }
		[Column] public double CL_RE { get; set; }
		[Column] public bool CL_DEFAULT { get; set; }
		[Column] public string CL_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
	}

	[Table(Name = "BoltsTypes")]
	public partial class BoltType
	{
		private EntityRef<Bolt> _Bolt;
		private EntityRef<BoltClass> _BoltClass;

		[Column(IsPrimaryKey = true)] public long BT_ID { get; set; }
		[Column] public string BT_UID { get; set; }
		/// <summary>
		/// Mapped as bool here, while DBUpdater's FillBoltTypes copies the same column as Int32.
		/// </summary>
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long BT_BL_ID { get; set; }
		[Column] public long BT_CL_ID { get; set; }

		[Association(Name = "Bolt_BoltType", Storage = "_Bolt", ThisKey = "BT_BL_ID", OtherKey = "BL_ID", IsForeignKey = true)]
		public Bolt Bolt
		{
			get { return _Bolt.Entity; }
			set { EntityLink.SetParent(ref _Bolt, value, this, p => p.BoltTypes); BT_BL_ID = value == null ? 0 : value.BL_ID; }
		}

		[Association(Storage = "_BoltClass", ThisKey = "BT_CL_ID", OtherKey = "CL_ID", IsForeignKey = true)]
		public BoltClass BoltClass
		{
			get { return _BoltClass.Entity; }
			// BoltClass keeps no set of types, so only the reference and BT_CL_ID change; null
			// stores 0.
			set { _BoltClass.Entity = value; BT_CL_ID = value == null ? 0 : value.CL_ID; }
		}
	}

	/// <summary>
	/// Wood and steel materials share this table; WM_TYPE holds the MaterialEnum value.
	/// </summary>
	[Table(Name = "Materials")]
	public partial class Material
	{
		private EntityRef<DataBase> _DataBase;

		[Column(IsPrimaryKey = true)] public long WM_ID { get; set; }
		[Column] public string WM_NAME { get; set; }
		[Column] public string WM_SECOND_NAME { get; set; }
		[Column] public string WM_DESCRIPTION { get; set; }
		[Column] public long WM_TYPE { get; set; }
		[Column] public string WM_THERM { get; set; }
		[Column] public double WM_DENSITY { get; set; }
		[Column] public double WM_RE { get; set; }
		[Column] public double WM_RT { get; set; }
		[Column] public double WM_RE_AXTENS { get; set; }
		[Column] public double WM_RE_TRCOMPR { get; set; }
		[Column] public double WM_RE_SHEAR { get; set; }
		[Column] public double WM_LVL_S { get; set; }
		[Column] public bool WM_DEFAULT { get; set; }
		[Column] public string WM_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long WM_DB_ID { get; set; }

		[Association(Name = "DataBase_Material", Storage = "_DataBase", ThisKey = "WM_DB_ID", OtherKey = "DB_ID", IsForeignKey = true)]
		public DataBase DataBase
		{
			get { return _DataBase.Entity; }
			set { EntityLink.SetParent(ref _DataBase, value, this, p => p.Materials); WM_DB_ID = value == null ? 0 : value.DB_ID; }
		}
	}

	[Table(Name = "WoodProfile")]
	public partial class WoodProfile
	{
		private EntityRef<DataBase> _DataBase;

		[Column(IsPrimaryKey = true)] public long WP_ID { get; set; }
		[Column] public string WP_NAME { get; set; }
		[Column] public string WP_NAME1 { get; set; }
		[Column] public string WP_NAME2 { get; set; }
		[Column] public string WP_NAME_REVIT { get; set; }
		[Column] public double WP_B { get; set; }
		[Column] public double WP_H { get; set; }
		[Column] public bool WP_DEFAULT { get; set; }
		[Column] public string WP_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long WP_DB_ID { get; set; }

		[Association(Name = "DataBase_WoodProfile", Storage = "_DataBase", ThisKey = "WP_DB_ID", OtherKey = "DB_ID", IsForeignKey = true)]
		public DataBase DataBase
		{
			get { return _DataBase.Entity; }
			set { EntityLink.SetParent(ref _DataBase, value, this, p => p.WoodProfiles); WP_DB_ID = value == null ? 0 : value.DB_ID; }
		}
	}

	[Table(Name = "Plates")]
	public partial class Plate
	{
		/// <summary>
		/// Plates hang under no database: there is no DB_ID column and no association.
		/// </summary>
		[Column(IsPrimaryKey = true)] public long PL_ID { get; set; }
		[Column] public double PL_THICKNESS { get; set; }
		[Column] public bool PL_STEEL { get; set; }
		[Column] public bool PL_DEFAULT { get; set; }
	}

	[Table(Name = "TimberPlateMaterials")]
	public partial class TimberPlateMaterial
	{
		private EntityRef<DataBase> _DataBase;
		private EntitySet<TimberPlateThickness> _TimberPlateThicknesses;

		public TimberPlateMaterial()
		{
			// The callbacks point each thickness at this material or clear it, through
			// TimberPlateThickness.TimberPlateMaterial.
			_TimberPlateThicknesses = new EntitySet<TimberPlateThickness>(e => e.TimberPlateMaterial = this, e => e.TimberPlateMaterial = null);
		}

		[Column(IsPrimaryKey = true)] public long PM_ID { get; set; }
		[Column] public string PM_NAME { get; set; }
		[Column] public string PM_CATEGORY { get; set; }
		[Column] public string PM_TYPE { get; set; }
		[Column] public long PM_CLASS { get; set; }
		[Column] public bool PM_DEFAULT { get; set; }
		[Column] public string PM_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long PM_DB_ID { get; set; }

		[Association(Name = "DataBase_TimberPlateMaterial", Storage = "_DataBase", ThisKey = "PM_DB_ID", OtherKey = "DB_ID", IsForeignKey = true)]
		public DataBase DataBase
		{
			get { return _DataBase.Entity; }
			set { EntityLink.SetParent(ref _DataBase, value, this, p => p.TimberPlateMaterials); PM_DB_ID = value == null ? 0 : value.DB_ID; }
		}

		[Association(Name = "TimberPlateMaterial_TimberPlateThickness", Storage = "_TimberPlateThicknesses", ThisKey = "PM_ID", OtherKey = "PT_PM_ID")]
		public EntitySet<TimberPlateThickness> TimberPlateThicknesses { get { return _TimberPlateThicknesses; } set { _TimberPlateThicknesses.Assign(value); } }
	}

	[Table(Name = "TimberPlateThickness")]
	public partial class TimberPlateThickness
	{
		private EntityRef<TimberPlateMaterial> _TimberPlateMaterial;

		[Column(IsPrimaryKey = true)] public long PT_ID { get; set; }
		[Column] public double PT_THICKNESS { get; set; }
		[Column] public long PT_NO_PLIES { get; set; }
		[Column] public double PT_DENSITY { get; set; }
		[Column] public double PT_FC90K { get; set; }
		[Column] public double PT_FT0K { get; set; }
		[Column] public double PT_FVK { get; set; }
		[Column] public double PT_S { get; set; }
		[Column] public string PT_DESCRIPTION { get; set; }
		[Column] public bool PT_DEFAULT { get; set; }
		[Column] public string PT_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long PT_PM_ID { get; set; }

		[Association(Name = "TimberPlateMaterial_TimberPlateThickness", Storage = "_TimberPlateMaterial", ThisKey = "PT_PM_ID", OtherKey = "PM_ID", IsForeignKey = true)]
		public TimberPlateMaterial TimberPlateMaterial
		{
			get { return _TimberPlateMaterial.Entity; }
			// Copies PM_ID now, so the material needs its id before thicknesses are attached.
			set { EntityLink.SetParent(ref _TimberPlateMaterial, value, this, p => p.TimberPlateThicknesses); PT_PM_ID = value == null ? 0 : value.PM_ID; }
		}
	}

	/// <summary>
	/// Nail and screw ids are given by the code that adds them, from ContextProvider.GetNextId.
	/// </summary>
	[Table(Name = "NailCategories")]
	public partial class NailCategoryies
	{
		private EntityRef<DataBase> _DataBase;
		private EntitySet<Nail> _Nails;

		public NailCategoryies()
		{
			_Nails = new EntitySet<Nail>(e => e.NailCategoryies = this, e => e.NailCategoryies = null);
		}

		[Column(IsPrimaryKey = true)] public long NG_ID { get; set; }
		[Column] public string NG_NAME { get; set; }
		[Column] public string NG_DESCRIPTION { get; set; }
		[Column] public bool NG_DEFAULT { get; set; }
		[Column] public string NG_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long NG_DB_ID { get; set; }

		[Association(Name = "DataBase_NailCategoryies", Storage = "_DataBase", ThisKey = "NG_DB_ID", OtherKey = "DB_ID", IsForeignKey = true)]
		public DataBase DataBase
		{
			get { return _DataBase.Entity; }
			set { EntityLink.SetParent(ref _DataBase, value, this, p => p.NailCategoryies); NG_DB_ID = value == null ? 0 : value.DB_ID; }
		}

		[Association(Name = "NailCategoryies_Nail", Storage = "_Nails", ThisKey = "NG_ID", OtherKey = "NA_NG_ID")]
		public EntitySet<Nail> Nails { get { return _Nails; } set { _Nails.Assign(value); } }
	}

	[Table(Name = "Nails")]
	public partial class Nail
	{
		private EntityRef<NailCategoryies> _NailCategoryies;

		[Column(IsPrimaryKey = true)] public long NA_ID { get; set; }
		[Column] public string NA_OZNACZENIE { get; set; }
		[Column] public double NA_SREDNICA { get; set; }
		[Column] public double NA_DLUGOSC { get; set; }
		[Column] public double NA_SRED_GLOWKI { get; set; }
		[Column] public bool NA_DEFAULT { get; set; }
		[Column] public string NA_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long NA_NG_ID { get; set; }

		[Association(Name = "NailCategoryies_Nail", Storage = "_NailCategoryies", ThisKey = "NA_NG_ID", OtherKey = "NG_ID", IsForeignKey = true)]
		public NailCategoryies NailCategoryies
		{
			get { return _NailCategoryies.Entity; }
			// Same pattern as Bolt.DataBase, with NailCategoryies.Nails as the set kept in step.
			set { EntityLink.SetParent(ref _NailCategoryies, value, this, p => p.Nails); NA_NG_ID = value == null ? 0 : value.NG_ID; }
		}
	}

	[Table(Name = "ScrewCategories")]
	public partial class ScrewCategories
	{
		private EntityRef<DataBase> _DataBase;
		private EntitySet<Screws> _Screws;

		public ScrewCategories()
		{
			_Screws = new EntitySet<Screws>(e => e.ScrewCategories = this, e => e.ScrewCategories = null);
		}

		[Column(IsPrimaryKey = true)] public long SG_ID { get; set; }
		[Column] public string SG_NAME { get; set; }
		[Column] public string SG_DESCRIPTION { get; set; }
		[Column] public bool SG_GWINT_NA_CALOSCI { get; set; }
		[Column] public bool SG_DEFAULT { get; set; }
		[Column] public string SG_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long SG_DB_ID { get; set; }

		/// <summary>
		/// No association on DataBase carries this Name, so this link has only this side.
		/// </summary>
		[Association(Name = "DataBase_ScrewCategories", Storage = "_DataBase", ThisKey = "SG_DB_ID", OtherKey = "DB_ID", IsForeignKey = true)]
		public DataBase DataBase
		{
			get { return _DataBase.Entity; }
			// With no set of screw categories on DataBase, this setter skips SetParent and only
			// sets the reference and SG_DB_ID.
			set { _DataBase.Entity = value; SG_DB_ID = value == null ? 0 : value.DB_ID; }
		}

		[Association(Name = "ScrewCategories_Screws", Storage = "_Screws", ThisKey = "SG_ID", OtherKey = "SC_SG_ID")]
		public EntitySet<Screws> Screws { get { return _Screws; } set { _Screws.Assign(value); } }
	}

	[Table(Name = "Screws")]
	public partial class Screws
	{
		private EntityRef<ScrewCategories> _ScrewCategories;

		[Column(IsPrimaryKey = true)] public long SC_ID { get; set; }
		[Column] public string SC_OZNACZENIE { get; set; }
		[Column] public double SC_SREDNICA { get; set; }
		[Column] public double SC_DLUGOSC { get; set; }
		[Column] public double SC_SREDNICA_LBA { get; set; }
		[Column] public double SC_SREDNICA_RDZENIA { get; set; }
		[Column] public bool SC_DEFAULT { get; set; }
		[Column] public string SC_UID { get; set; }
		[Column] public bool USER_DEFINED { get; set; }
		[Column] public long SC_SG_ID { get; set; }

		[Association(Name = "ScrewCategories_Screws", Storage = "_ScrewCategories", ThisKey = "SC_SG_ID", OtherKey = "SG_ID", IsForeignKey = true)]
		public ScrewCategories ScrewCategories
		{
			get { return _ScrewCategories.Entity; }
			// The screw end uses SetParent, so ScrewCategories.Screws follows this reference even
			// though the category's own DataBase link does not.
			set { EntityLink.SetParent(ref _ScrewCategories, value, this, p => p.Screws); SC_SG_ID = value == null ? 0 : value.SG_ID; }
		}
	}
}
#pragma warning restore 1591
