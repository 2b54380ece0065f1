using System.Collections.Generic;
using System.Xml.Linq;

namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Settings holding the chosen unit definition per unit name.
    /// </summary>
    public interface IAbstractSettings
    {
        Dictionary<string, XElement> ListOfProperties { get; }
    }
}
