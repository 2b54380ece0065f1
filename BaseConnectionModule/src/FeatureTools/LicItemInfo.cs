using System.Runtime.CompilerServices;

namespace FeatureTools
{
    /// <summary>
    /// Класс-обёртка для структуры LMX_FEATURE_INFO библиотеки lmxnet.dll
    /// </summary>
    public partial class LicItemInfo
    {
        private LMX_FEATURE_INFO featureInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicItemInfo() {
            // Runtime setup, as in Enumerable's constructor.
            InitializeRuntime();
        }
        /// <summary>
        /// Wraps the given record; the conversion operator below builds each wrapper this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicItemInfo(LMX_FEATURE_INFO FeatureInfo) : this() {
            featureInfo = FeatureInfo;
        }
        /// <summary>
        /// Функция позволяет получить служебную информацию
        /// </summary>
        public LMX_FEATURE_INFO ItemInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return featureInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                featureInfo = value;
            }
        }
        /// <summary>
        /// Функция преобразует служебную структуру к обёртке, как информацию о лицензии
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator LicItemInfo(LMX_FEATURE_INFO FeatureInfo) {
            // Each conversion builds a new wrapper around the given record.
            return new LicItemInfo(FeatureInfo);
        }

        /// <summary>
        /// Функция преобразует обёртку к служебной структуре, как структуре лицензии
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator LMX_FEATURE_INFO(LicItemInfo LicInfo) {
            // A null wrapper throws NullReferenceException here, because GetItemInfo reads
            // ItemInfo from it.
            return (LMX_FEATURE_INFO)GetItemInfo(LicInfo);
        }
        /// <summary>
        /// Makes the same runtime setup call as Enumerable.InitializeRuntime, as a separate copy
        /// for this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemInfo(object a) {
            return ((LicItemInfo)a).ItemInfo;
        }
    }
}
