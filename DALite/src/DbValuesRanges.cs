namespace DALite
{
	/// <summary>
	/// Bounds and defaults of the catalogue values, in the units the database holds them: lengths in
	/// mm, areas in mm2, strengths in Pa, densities in kg/m3. The database editors and the element
	/// forms check entries against them; CommonRanges adds the connection bounds.
	/// </summary>
	public class DbValuesRanges
	{
		private const double MPa = 1000000;

		// Timber sections (b x h) and steel plate thickness.
		public static double HMin { get; } = 20;
		public static double HMax { get; } = 2500;
		public static double HDef { get; } = 200;
		public static double BWoodMin { get; } = 10;
		public static double BWoodMax { get; } = 500;
		public static double BDef { get; } = 100;
		public static double BSteelMin { get; } = 2;
		public static double BSteelMax { get; } = 50;

		// Timber: density and characteristic strengths.
		public static double RokMin { get; } = 200;
		public static double RokMax { get; } = 1200;
		public static double RokDef { get; } = 350;
		public static double FtkMin { get; } = 1 * MPa;
		public static double FtkMax { get; } = 100 * MPa;
		public static double FtkDef { get; } = 14.5 * MPa;
		public static double Fc90kMin { get; } = 0.1 * MPa;
		public static double Fc90kMax { get; } = 50 * MPa;
		public static double Fc90kDef { get; } = 2.5 * MPa;
		public static double FvkMin { get; } = 0.1 * MPa;
		public static double FvkMax { get; } = 50 * MPa;
		public static double FvkDef { get; } = 4 * MPa;
		// Size effect exponent s of LVL and panels (EN 1995-1-1 3.4).
		public static double MinLvls { get; } = 0;
		public static double MaxLvls { get; } = 1;
		public static double LvlsDef { get; } = 0;
		public static int PliesCountMin { get; } = 1;
		public static int PliesCountMax { get; } = 50;
		public static int PliesCountDef { get; } = 3;

		// Steel: yield and ultimate strength.
		public static double FyMin { get; } = 100 * MPa;
		public static double FyMax { get; } = 1000 * MPa;
		public static double FuMin { get; } = 200 * MPa;
		public static double FuMax { get; } = 1200 * MPa;

		// Bolts: diameter, tensile stress area and washer bearing area.
		public static double MinDiameter { get; } = 6;
		public static double MaxDiameter { get; } = 30;
		public static double DiameterDef { get; } = 12;
		public static double MinAbt { get; } = 10;
		public static double MaxAbt { get; } = 1000;
		public static double AbtDef { get; } = 84.3;
		public static double MinAw { get; } = 10;
		public static double MaxAw { get; } = 20000;
		public static double AwDef { get; } = 1377.4;
	}
}
