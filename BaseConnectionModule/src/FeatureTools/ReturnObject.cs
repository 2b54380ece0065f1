/*
 * Holds a result made of a return code, a log entry type, a feature count and a data string.
 * Constructors fill all four, each StoreError overload later overwrites one of them, and implicit
 * conversions let a caller use an instance, even a null one, directly as its uint code or its
 * string.
 */
using System;
using FeatureTools;


namespace FeatureTools
{
    #region Return Object Declaration

    public sealed class ReturnObject
    {
        #region Private Members
        /// <summary>
        /// Backs the FOrData property.
        /// </summary>
        private string FOrLength;

        private int FNbrOfFeatures;

        private uint FReturnCode;

        private FT_LogEntry FLogEntryType;
        #endregion

        #region Exposed Members
		
		public string FOrData
		{
			get { return FOrLength; }
            set { FOrLength = value; }
		}
        
		
		public int NbrOfFeatures
		{
			get { return FNbrOfFeatures; }
            set { FNbrOfFeatures = value; }
		}

        public FT_LogEntry LogEntryType
		{
			get { return FLogEntryType; }
            set { FLogEntryType = value; }
        }
        
		public uint ReturnCode
		{
			get { return FReturnCode; }
            set { FReturnCode = value; }
        }
        #endregion
        
        #region constructor
        public ReturnObject()
        {
            FOrData = string.Empty;
            FNbrOfFeatures = -1;
            LogEntryType = FT_LogEntry.FTL_Default;
            FReturnCode = 9999;
        }
        
        public ReturnObject( FT_LogEntry LogEntry )
        {
            // Uses the same empty string, -1 count and 9999 code as the parameterless constructor;
            // only the log entry type differs.
            Initialize_ReturnObject(LogEntry, "", -1, 9999);
        }

        public ReturnObject( FT_LogEntry LogEntry, string FId, int FCount, uint RetCode )
        {
            Initialize_ReturnObject(LogEntry, FId, FCount, RetCode);
        }
        #endregion

        #region Store
        /// <summary>
        /// Each StoreError overload changes only its own field, so the other values stay as they
        /// were.
        /// </summary>
        public void StoreError( FT_LogEntry LogEntry )
        {
            LogEntryType = LogEntry;
        }

        public void StoreError( uint RetCode )
        {
            FReturnCode = RetCode;
        }
        #endregion

        #region private
        private void Initialize_ReturnObject( FT_LogEntry LogEntry, string FId, int FCount, uint RetCode )
        {
            LogEntryType = LogEntry;
            FOrData = FId;
            NbrOfFeatures = FCount;
            FReturnCode = RetCode;
        }
        #endregion

        #region Exposed Implicit Operators
        public static implicit operator uint( ReturnObject obj )
        {
            // Null converts to 9999, the code an instance gets when none is given, so the uint
            // alone cannot tell the two apart.
            uint  RetVal = obj == null ? 9999 : obj.ReturnCode;
            
            return ( RetVal );
        }

        public static implicit operator string( ReturnObject obj )
        {
            // Null converts to an empty string, but a non-null instance returns FOrData as stored,
            // which is null if a constructor received null.
            string RetVal = obj == null ? "" : obj.FOrData;

            return ( RetVal );
        }
        #endregion
    }
    #endregion
}
