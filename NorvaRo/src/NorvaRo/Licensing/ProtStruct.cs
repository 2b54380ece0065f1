/*
 * Holds licensing state: user and computer codes, product version and date limits, the protection
 * type and the result flags of checks. Three fields are static, so every instance shares them
 * instead of holding its own.
 */
using System.Windows.Forms;

namespace NorvaRo.Licensing
{
    public class ProtStruct
    {
        #region Enumerationen

        /// <summary>
        /// The values are set explicitly, and PROT_TYP_ERROR is zero, so a default-initialized
        /// value reads as the error type.
        /// </summary>
        public enum PROT_TYP
        {
            PROT_TYP_ERROR = 0,
            PROT_TYP_SINGLE = 1,
            PROT_TYP_FLOAT_ACTIVE = 2,
            PROT_TYP_FLOAT_INACTIVE = 3,
            PROT_TYP_DONGLE = 4,
            PROT_TYP_TRIAL = 5,
            PROT_TYP_NETWORK_ACTIVE = 6,
            PROT_TYP_NETWORK_INACTIVE = 7,
        }

        #endregion

        #region Felder

        public string USER_NAME_VAL;
        public static string USER_CODE_VAL;
        public static string COMP_CODE_VAL;

        // Produkt
        public string PROD_VER_MAX_VAL;
        public string PROD_DATE_VAL;
        public static PROT_TYP PROD_PROTTYP_VAL;
        public string PROD_DAT_YEAR_L;
        public string PROD_DAT_MONTH_L;
        public string PROD_DAT_DAY_L;
        public string PROD_DAT_YEAR_0;
        public string PROD_DAT_MONTH_0;
        public string PROD_DAT_DAY_0;
        public bool PROD_VIRTUAL_MACHINE;

        // Initialisierung
        public bool GLOBAL_INIT_OK;
        public int TOKENS_NUM;
        public bool VERSION_IS_OK;
        public bool DATE_IS_OK;
        public bool DATE_REV;
        public bool WRITE_INCORRECT;

        #endregion

        #region Konstruktor ProtStruct

        public ProtStruct()
        {
            VERSION_IS_OK = false;
            DATE_IS_OK = false;
            DATE_REV = false;
            WRITE_INCORRECT = false;
            // PROD_PROTTYP_VAL is static, so constructing any ProtStruct resets the protection
            // type that all existing instances see to PROT_TYP_ERROR.
            PROD_PROTTYP_VAL = PROT_TYP.PROT_TYP_ERROR;
            TOKENS_NUM = 14;
        }

        #endregion
    }
}
