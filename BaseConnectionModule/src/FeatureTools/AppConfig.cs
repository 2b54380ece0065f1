using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FeatureTools
{
    /// <summary>
    /// Класс позволяет получить элементы по индексу
    /// </summary>
    public class AppConfig : Enumerable
    {
        private List<object> xmlItems;

        /// <summary>
        /// The base constructor starts the worker thread; the list starts empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppConfig(ref int? value)
        {
            xmlItems = new List<object>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetXmlFromIndex(int index)
        {
            // The index must lie in 0..Count-1, or the list throws ArgumentOutOfRangeException.
            return xmlItems[index];
        }
        
        /// <summary>
        /// Hides Enumerable.InitializeRuntime. The base constructors still call the base version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal new static void InitializeRuntime()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
    }
}
