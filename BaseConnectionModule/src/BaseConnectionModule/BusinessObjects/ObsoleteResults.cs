/*
 * Holds connection check results as change-notifying properties and recomputes two pass/fail flags
 * whenever any of four force or stress values is set. Setting Fd, Rd, Sigmat0d or ft0d calls
 * ChangeOverallResult, which compares Fd with Rd and Sigmat0d with ft0d and writes
 * NosnoscLacznikow and NosnoscEl1Oslabionego. OverallResult combines those two flags each time it
 * is read. Serialization writes only UserDefinedAn and An.
 */
using System;
using System.Runtime.Serialization;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects
{
    [Obsolete]
    public class ObsoleteResults : NotifyObject,ISerializable
    {
        #region ATTRIBUTES

        private ConnectionResultEnum _nosnoscLacznikow;
        private ConnectionResultEnum _nosnoscEl1Oslabionego;
        private ConnectionResultEnum _nosnoscMultiLacznikow;
        private ConnectionResultEnum _geometryControl;
        private double _Fd_Rd;
        private double _Fd;
        private double _Rd;
        private double _sigmaT0d;
        private bool _userDefinedAn;
        private double _An;
        private double _AnLocationZ;
        private double _Fn;
        private double _Fv;
        private double _r1;
        private double _m0;
        private double _Fm;
        private double _ft0d;

        #endregion //ATTRUBUTES

        public ConnectionResultEnum NosnoscLacznikow { get { return _nosnoscLacznikow; } set { _nosnoscLacznikow = value; NotifyPropertyChanged("NosnoscLacznikow"); } }
        public ConnectionResultEnum NosnoscEl1Oslabionego { get { return _nosnoscEl1Oslabionego; } set { _nosnoscEl1Oslabionego = value; NotifyPropertyChanged("NosnoscEl1Oslabionego"); } }
        /// <summary>
        /// Computed on every read and never stored, so it raises no change notification of its own;
        /// listeners see only the two underlying flags change.
        /// </summary>
        public ConnectionResultEnum OverallResult
        {
            get
            {
                // Both flags must be VERIFIED; any other value in either one, including the enum
                // default, gives NOT_VERIFIED.
                if (((NosnoscEl1Oslabionego == ConnectionResultEnum.VERIFIED) &
                     (NosnoscLacznikow == ConnectionResultEnum.VERIFIED)))
                {
                    return ConnectionResultEnum.VERIFIED;
                }
                return ConnectionResultEnum.NOT_VERIFIED;
            }
        }
        public ConnectionResultEnum GeometryControl { get { return _geometryControl; } set { _geometryControl = value; NotifyPropertyChanged("GeometryControl"); } }
        public double Fd_Rd { get { return _Fd_Rd; } set { _Fd_Rd = value; NotifyPropertyChanged("Fd_Rd"); } }
        public double Fd { get { return _Fd; } set { _Fd = value; NotifyPropertyChanged("Fd"); ChangeOverallResult(); } }
        public double Rd { get { return _Rd; } set { _Rd = value; NotifyPropertyChanged("Rd"); ChangeOverallResult(); } }
        public double Sigmat0d { get { return _sigmaT0d; } set { _sigmaT0d = value; NotifyPropertyChanged("Sigmat0d"); ChangeOverallResult(); } }
        public bool UserDefinedAn { get { return _userDefinedAn; } set { _userDefinedAn = value; NotifyPropertyChanged("UserDefinedAn"); } }
        public double An { get { return _An; } set { _An = value; NotifyPropertyChanged("An"); } }
        public double AnLocationZ { get { return _AnLocationZ; } set { _AnLocationZ = value; NotifyPropertyChanged("AnLocationZ"); } }
        /// <summary>
        /// Fn through Fm store values without raising change notifications, unlike the properties
        /// above.
        /// </summary>
        public double Fn { get { return _Fn; } set { _Fn = value; } }
        public double Fv { get { return _Fv; } set { _Fv = value; } }
        public double r1 { get { return _r1; } set { _r1 = value; } }
        public double m0 { get { return _m0; } set { _m0 = value; } }
        public double Fm { get { return _Fm; } set { _Fm = value; } }
        public double ft0d { get { return _ft0d; } set { _ft0d = value; NotifyPropertyChanged("ft0d"); ChangeOverallResult(); } }


        /// <summary>
        /// Runs after each of the four setters, so setting Fd before Rd briefly evaluates the new
        /// Fd against the old Rd; the flags match the inputs only once all of them are set.
        /// </summary>
        private void ChangeOverallResult()
        {
            // The comparison is strict, so equal values fail: Fd = 10 and Rd = 10 give
            // NOT_VERIFIED, as does the all-zero default state or a NaN on either side.
            if (!(Fd < Rd))
                NosnoscLacznikow = ConnectionResultEnum.NOT_VERIFIED;

            else
                NosnoscLacznikow = ConnectionResultEnum.VERIFIED;

            // Also strict: Sigmat0d = 5 with ft0d = 5 gives NOT_VERIFIED.
            if (Sigmat0d < ft0d)
                NosnoscEl1Oslabionego = ConnectionResultEnum.VERIFIED;

            else
                NosnoscEl1Oslabionego = ConnectionResultEnum.NOT_VERIFIED;

        }

        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            Settings _settings = new Settings();

        }


        #region SERIALIZATION

        /// <summary>
        /// Only UserDefinedAn and An are written under the keys "userDefinedAn" and "an"; results,
        /// forces and flags are not added to the serialized data.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("userDefinedAn", UserDefinedAn);
            info.AddValue("an", An);
        }

        #endregion //SERIALIZATION

    }
}
