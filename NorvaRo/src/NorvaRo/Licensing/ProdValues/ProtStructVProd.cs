/*
 * Holds the product and module values that ProtectionExecute.ProtectionFailed fills in before
 * passing an instance to Interface.CProtG.
 */
namespace NorvaRo.Licensing.ProdValues
{
	public partial class ProtStructVProd
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProtStructVProd()
        {
            Initialize(this);
        }

        /// <summary>
        /// Static, so the most recently set product code is shared by every instance.
        /// </summary>
        public static string PROD_CODE;
        public string PROD_NAME;
		public int MOD_NUM;
		public string[] MOD_CODES;
		public string[] MOD_NAMES_PL;
		public string[] MOD_NAMES_FR;
		public string[] MOD_NAMES_EN;
		public string[] MOD_NAMES_RU;
		public bool[] MOD_CODE_VAL;
		public string PROD_VER_CUR_VAL;
		public int PROD_TRIAL_DAYS;
    }
}
