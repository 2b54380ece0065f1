/*
 * Manages a connection object that all instances share through static state. Each constructor
 * records settings, sets the license result to success and calls InitXService. Restart closes the
 * shared LMX handle through the native lmxnet layer, clears it and calls InitXService again.
 * Static delegate fields hold callbacks for error, info, log and exit handling. Other static
 * fields hold a schema array and values shared between threads. LogicalName2TableName turns a
 * byte-array name into a string split on dots.
 */
using System;
using System.Collections.Generic;
using XFormation;
using lmxnet;
using System.Management;
using CommonControls;
using System.Data.Objects.DataClasses;
using System.Windows;
namespace FeatureTools
{
    public partial class ProcessControl : IStorage
    {
        private const uint StorageSignature = 512795906u;
        private const byte ByteMask = 255;

        #region Инициализация и перезапуск связи

        /// <summary>
        /// Static, so every ProcessControl instance shares one connection; Restart on any instance
        /// replaces it for all of them.
        /// </summary>
        private static LMX LMXObj = null;
        /// <summary>
        /// Заново создает объект связи, закрывая предыдущий
        /// </summary>
        public void Restart()
        {
            // The field is cleared right after closing, so nothing still points at the closed
            // object when InitXService runs.
            NativeLMxnet32.lmx_close(LMXObj);
            LMXObj = null;
            InitXService();
        }
        #endregion

        #region Required non-static fields
        string mServicePath = null;
        int?[] mPluginsCriticalError = null;
        byte[] mLicenseInfo = null;
        string mLicenseFolder = null;
        bool mLicenseResult;
        #endregion

        #region Required API functions
        // ReSharper disable InconsistentNaming
        public static MessageErrorProcedure ErrorMessageFunction;
        public static MessageInfoProcedure InfoMessageFunction;
        public static MessageDataProcedure LogMessageFunction;
        public static VoidProcedure ExitFunction, BeforeExitFunction;
        // ReSharper restore InconsistentNaming
        #endregion

        #region Additional exported functions

        private static int? _cid_;

        public static string OrderID;

        /// <summary>
        /// Construct controller
        /// </summary>
        public ProcessControl()
        {
            mPluginsCriticalError = null;
            mLicenseInfo = null;
            // The result starts as true, so InitialResult reports success unless the field is
            // changed afterwards.
            mLicenseResult = true;
            InitXService();
        }

        /// <summary>
        /// Write-only: the assigned value, null included, is stored in _cid_ and cannot be read
        /// back through this property.
        /// </summary>
        public static int? _fct_
        {
            set
            {
                _cid_ = value;
            }
        }

        /// <summary>
        /// Construct controller
        /// </summary>
        /// <param name="ServicePath"></param>
        /// <param name="LicenseFolder"></param>
        public ProcessControl(string ServicePath, string LicenseFolder)
        {
            // Both paths are assigned before InitXService is called, so they are already set when
            // it runs; the parameterless constructor leaves them null.
            mServicePath = ServicePath;
            mLicenseFolder = LicenseFolder;
            mPluginsCriticalError = null;
            mLicenseInfo = null;
            mLicenseResult = true;
            InitXService();
        }

        public string ServicePath
        {
            set
            {
                mServicePath = value;
            }
            get
            {
                return mServicePath;
            }
        }
        public string LicenseFolder
        {
            set
            {
                mLicenseFolder = value;
            }
            get
            {
                return mLicenseFolder;
            }
        }
        public bool InitialResult
        {
            get
            {
                return mLicenseResult;
            }
        }
        #endregion

        #region Private xtools section

        private string[] LogicalNames = new[] {
                                                  _mod_Filter1_, 
                                                  _mod_Filter2_
                                              };
        private string[] RegProtocols = new[] { _mode_name_, _mode_NAME_ };
        /// <summary>
        /// Like LogicalNames and RegProtocols, these arrays each hold two entries.
        /// </summary>
        private int[] FThreadsPointers = new[] { 3, 3 };
        private int[] FIterationTimeouts = new[] { 1000, 1000 };
        private static int[] XScheduleLocks = new int[] { };
        private string[] LogicalNames2 = new[] { _TM_4_, _TM_3_, _TM_c2_, _TM_2_, _TM_1_, _TM_c_, _TM_b_, _TM_a_, _TM_9_, _TM_8_ };
        private static byte[][] PRegProtocols = null;
        private static List<ulong> xsContexts = new List<ulong>();
        /// <param name="LogicalName"></param>
        /// <returns></returns>
        private string[] LogicalName2TableName(byte[] LogicalName)
        {
            var ss = "";

            // Each byte becomes the char with the same code, one to one, with no text decoding.
            // For bytes 'a', '.', 'b' the string is "a.b" and Split returns ["a", "b"]. An empty
            // array yields a single empty string, and a null array throws on Length.
            for (var i = 0; i < LogicalName.Length; i++) ss += Convert.ToChar(LogicalName[i]);

            return ss.Split(new[] { '.' });
        }

        #endregion
        #region Хранение начального состояния для режимов их регистрации и выполнения

        public static volatile int[] StateInfo;
        /// <summary>
        /// Volatile covers only the array reference: a new array assigned through Schema is seen by
        /// other threads at once, but writes to elements inside the array are not volatile. It
        /// starts as an empty array, not null.
        /// </summary>
        private static volatile pf[] mSchema = { };
        public static pf[] Schema
        {
            get
            {
                return mSchema;
            }
            set
            {
                mSchema = value;
            }
        }
        #endregion

        #region Межпотоковое взаимодействие
        private static pf CurrentSchema;
        static bool WriteAccess = false;

        static uint[] ErrorMarks;
        static uint ConnectionState;
        #endregion

        /// <summary>
        /// The name is stored as ASCII bytes with a trailing zero byte, in C-style null-terminated
        /// form.
        /// </summary>
        static byte[] LICENSE_MONITOR_TRES_LO = {
                                                      (byte)'L', (byte)'i', (byte)'c', (byte)'e', (byte)'n', (byte)'s', (byte)'e', (byte)'_', (byte)'M', (byte)'o', (byte)'n', (byte)'i', (byte)'t', (byte)'o', (byte)'r', (byte)'_', (byte)'t', (byte)'r', (byte)'e', (byte)'s', (byte)'_', (byte)'l', (byte)'o', (byte)'\0'
                                                  };

    }
}
