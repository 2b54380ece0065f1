namespace BoltedConnectionModule.Controls.Viewers.Logic
{
	using BaseConnectionModule.Enums;
	using System.Windows.Data;
	
	/// <summary>
	/// Maps ElementTypeEnum to the viewer's continuity flag: CIAGLY gives true and NIECIAGLY
	/// gives false.
	/// </summary>
	public class ElementTypeEnumConverter : IValueConverter
	{
		#region Methods
		
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var tempValue = true;
			
			ElementTypeEnum val;
			if (value is ElementTypeEnum)
			{
				val = (ElementTypeEnum)value;
			}
			else
			{
				// A non-enum or null value gives true, the same as CIAGLY.
				return tempValue;
			}

			// Enum members other than the two listed also fall through to true.
			switch (val)
			{
				case ElementTypeEnum.CIAGLY :
				{
					tempValue = true;
					break;
				}
				
				case ElementTypeEnum.NIECIAGLY :
				{
					tempValue = false;
					break;
				}
			}
			return tempValue;
		}
		
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var tempValue = ElementTypeEnum.CIAGLY;
			
			// The unboxing throws on null or on any value that is not a bool.
			if ((bool)value)
			{
				tempValue = ElementTypeEnum.CIAGLY ;
			}
			else
			{
				if ((bool)value == false)
				{
					tempValue = ElementTypeEnum.NIECIAGLY ;
				}
			}
				
			return tempValue;
		}
		
		// Constructors
		
		public ElementTypeEnumConverter()
		{
		}
		
		#endregion
	}
}
