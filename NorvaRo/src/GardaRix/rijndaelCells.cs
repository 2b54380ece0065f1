namespace GardaRix
{
	public partial class rijndael
	{
		/// <summary>
		/// No bounds check is made here. An index out of range throws IndexOutOfRangeException.
		/// </summary>
		private static byte GetCell(byte[,] table, int row, int column)
		{
			return table[row, column];
		}

		private static void SetCell(byte[,] table, int row, int column, byte value)
		{
			table[row, column] = value;
		}

		/// <summary>
		/// The first index selects the plane, then row and column.
		/// </summary>
		private static byte GetCell(byte[,,] table, int plane, int row, int column)
		{
			return table[plane, row, column];
		}
	}
}
