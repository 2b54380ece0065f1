using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Forms;

namespace CommonControls.Configuration
{
    /// <summary>
    /// Base class for settings stored in a configuration file
    /// </summary>
    public abstract class CommonAppSettings : ICommonAppSettings
    {
        private ICommonAppSettings _ThisReference;

        /// <summary>
        /// Keep the first part of a version string and append all other parts without dots,
        /// eg: 1.2.3.4567 will be 1.234567
        /// </summary>
        /// <param name="version">Full version string</param>
        /// <returns>The new version string, or the input when it is blank or has less than two dots</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ParsedVersionString(string version)
        {
            string[] vparts;
            string versiontext;
            int i;

            if (String.IsNullOrWhiteSpace(version))
                return version;

            // Fewer than two dots returns the input unchanged, so "1.2" stays "1.2".
            if (version.Where(t => t == '.').Count() <= 1)
                return version;

            vparts = version.Split(new char[] { '.' });
            // Only the first dot is kept, so "1.2.3.4567" becomes "1.234567"; parts are joined
            // without padding, so "1.2.34" and "1.23.4" both give "1.234".
            versiontext = (vparts[0].ToString() + '.');

            for (i = 1; i < vparts.Length; i++)
                versiontext = versiontext + vparts[i].ToString();

            return versiontext;
        }

        /// <summary>
        /// Get the path of the settings file
        /// </summary>
        /// <returns>The path of the settings file</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetConfPath()
        {
            // Load and Save catch this exception type and show its message in a box instead of
            // throwing, so a derived class that does not override this method still constructs,
            // with every property left at its default.
            throw new ConfigurationNotImplementedException("Please implement this method!");
        }

        /// <summary>
        /// Reference to the settings instance
        /// </summary>
        [SkipThis]
        public ICommonAppSettings ThisReference
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ThisReference;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _ThisReference = value;
            }
        }

        /// <summary>
        /// Name of the working folder, to be provided by the derived class
        /// </summary>
        [SkipThis]
        public string WorkingFolderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // This property is marked SkipThis, so Load and Save never read it; a derived
                // class must hide it with its own member to supply a value.
                throw new Exception("Please set your Working Folder Name!");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                throw new Exception("Working Folder Name is ReadOnly!");
            }
        }

        /// <summary>
        /// Version info, to be provided by the derived class
        /// </summary>
        [SkipThis]
        public string VersionInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                throw new Exception("Please set your version info!");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                throw new Exception("Version Info is ReadOnly!");
            }
        }

        /// <summary>
        /// Load a single field from the settings file
        /// </summary>
        /// <param name="propertyNameLambda">Property field name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void LoadMemberOnly(Expression<Func<object>> propertyNameLambda)
        {
            MemberExpression me;

            // Value-type properties are boxed to object, which wraps the member access in a
            // Convert node, so the operand has to be unwrapped to reach the member.
            if (propertyNameLambda.Body is UnaryExpression)
            {
                UnaryExpression ue = propertyNameLambda.Body as UnaryExpression;
                me = ue.Operand as MemberExpression;
            }
            else
            {
                me = propertyNameLambda.Body as MemberExpression;
            }

            // A lambda that is not a plain member access, for example a method call, is ignored
            // without an error.
            if (me != null)
                LoadHack(me.Member.Name);
        }

        /// <summary>
        /// Load all fields from the settings file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Load()
        {
            LoadHack(null);
        }

        /// <summary>
        /// With a null name every public property is processed; otherwise only the property with
        /// that exact, case-sensitive name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadHack(string propertyName)
        {
            try
            {
                // Getting the conf path
                String path = GetConfPath();

                // Initialize the config file
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();

                // Start loading
                map.ExeConfigFilename = path;
                System.Configuration.Configuration settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);


                // Getting all properties
                PropertyInfo[] pps = this.GetType().GetProperties();

                object temporary_value = null;
                // Load the value of each field
                foreach (PropertyInfo pp in pps)
                {

                    // Check if the property name is the same with the param
                    if (propertyName != null && propertyName != pp.Name)
                        continue;

                    // Skip properties marked with SkipThis
                    if (IsPropertySkipThis(pp))
                        continue;

                    // Dirty hack
                    // Array seems won't works
                    if (pp.PropertyType.IsArray)
                        continue;

                    // A key that is missing from the file falls through to the DefaultValue
                    // branch, but a key that is present and fails to parse keeps the property's
                    // current value.
                    if (settings != null && settings.AppSettings != null
                        && settings.AppSettings.Settings != null && settings.AppSettings.Settings[pp.Name] != null)
                    {
                        // Get the string value
                        String sss = settings.AppSettings.Settings[pp.Name].Value;

                        // String value must not null
                        if (sss == null)
                            continue;

                        try
                        {
                            if (pp.PropertyType.IsEnum)
                            {
                                // Enum.Parse is case sensitive here and also accepts the numeric
                                // or comma-joined text that ToString produces for flag values.
                                temporary_value = Enum.Parse(pp.PropertyType, sss);
                                pp.SetValue(this, temporary_value, null);
                            }
                            else
                            {
                                // Convert.ChangeType uses the current culture, so numbers or dates
                                // saved with ToString on one culture may fail to parse on another
                                // and are then silently skipped.
                                pp.SetValue(this, Convert.ChangeType(sss, pp.PropertyType), null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Parse and conversion errors are swallowed so one bad entry does not
                            // stop the other properties from loading.
                            Type pfunk = ex.GetType();
                        }
                    }
                    else
                    {
                        // Attempt to use default value

                        // Get the attribute
                        foreach (Attribute a in pp.GetCustomAttributes(true))
                        {
                            // Find default value attribute
                            if (a is DefaultValueAttribute)
                            {
                                // Set the default value
                                Object dd = null;

                                dd = (a as DefaultValueAttribute).Value;

                                try
                                {
                                    // DateTime properties keep their value
                                    if (pp.PropertyType.Name != new DateTime().GetType().Name)
                                    {
                                        // SetValue throws if the declared default's type does not
                                        // match the property type, for example an int default on a
                                        // long property; that error is swallowed and the property
                                        // keeps its value.
                                        pp.SetValue(this, dd, null);
                                    }
                                }
                                catch (Exception e1)
                                {
                                    Type pfunk = e1.GetType();
                                }
                            }
                        }
                    }
                }
            }
            catch (ConfigurationNotImplementedException n)
            {
                MessageBox.Show(n.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reload the settings from setting file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ReLoad()
        {
            this.Load();
        }

        /// <summary>
        /// Save a single field to the settings file
        /// </summary>
        /// <param name="propertyNameLambda">Property field name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SaveMemberOnly(Expression<Func<object>> propertyNameLambda)
        {
            MemberExpression me;
            if (propertyNameLambda.Body is UnaryExpression)
            {
                UnaryExpression ue = propertyNameLambda.Body as UnaryExpression;
                me = ue.Operand as MemberExpression;
            }
            else
            {
                me = propertyNameLambda.Body as MemberExpression;
            }

            if (me != null)
                SaveHack(me.Member.Name);
        }

        /// <summary>
        /// Save all fields to the settings file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Save()
        {
            SaveHack(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveHack(string propertyName)
        {
            try
            {
                // Getting the conf path
                String path = GetConfPath();

                String directory = Path.GetDirectoryName(path);

                // Settings directory not exist
                if (!Directory.Exists(directory))
                {
                    // A relative path with no folder part gives an empty directory name, and
                    // CreateDirectory throws on it; only ConfigurationNotImplementedException is
                    // caught here.
                    Directory.CreateDirectory(directory);
                }

                // This covers a create call that returned without the folder appearing; in that
                // case nothing is saved and no error is shown.
                if (!Directory.Exists(directory))
                    return;

                // Initialize the config file
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();

                // Start saving
                map.ExeConfigFilename = path;
                System.Configuration.Configuration settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

                // Getting all properties
                PropertyInfo[] pps = this.GetType().GetProperties();

                foreach (PropertyInfo pp in pps)
                {
                    // Dirty hack
                    // Array seems won't works
                    if (pp.PropertyType.IsArray)
                        continue;

                    // Check if the property name is the same with the param
                    if (propertyName != null && propertyName != pp.Name)
                        continue;

                    // Skip properties marked with SkipThis
                    if (IsPropertySkipThis(pp))
                        continue;

                    // Skip properties marked with DoNotSave
                    if (IsPropertyDoNotSave(pp))
                        continue;

                    // check if the value already exists
                    if (settings.AppSettings.Settings[pp.Name] != null)
                    {
                        // Removing and re-adding the key means a property that is now null ends up
                        // with no entry at all, and the next Load then applies its DefaultValue
                        // instead.
                        settings.AppSettings.Settings.Remove(pp.Name);
                    }

                    // The value of the field
                    Object targetValue = pp.GetValue(this, null);

                    // Null values are not written, so they cannot round-trip as null.
                    if (targetValue == null)
                        continue;

                    // new one inserted into config file
                    settings.AppSettings.Settings.Add(pp.Name, targetValue.ToString());
                }

                // Modified mode writes only the changed entries, and the file is created if it did
                // not exist.
                settings.Save(ConfigurationSaveMode.Modified);

                // This drops the cached appSettings section so later ConfigurationManager reads
                // see the new values.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (ConfigurationNotImplementedException n)
            {
                MessageBox.Show(n.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Checks the SkipThis
        /// </summary>
        /// <param name="pp">Property</param>
        /// <returns>True if found, false if not</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool IsPropertySkipThis(PropertyInfo pp)
        {
            object[] attributes = pp.GetCustomAttributes(true);

            for (int i = 0; i < attributes.Length; i++)
            {
                Attribute att = (Attribute)attributes[i];
                if (att is SkipThisAttribute)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the DoNotSave
        /// </summary>
        /// <param name="pp">Property</param>
        /// <returns>True if found, false if not</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool IsPropertyDoNotSave(PropertyInfo pp)
        {
            object[] attributes = pp.GetCustomAttributes(true);

            for (int i = 0; i < attributes.Length; i++)
            {
                Attribute att = (Attribute)attributes[i];
                if (att is DoNotSaveAttribute)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected CommonAppSettings()
        {
            // The constructor runs Load before any derived constructor body or field initializer
            // has run, so values set there overwrite loaded ones, and GetConfPath must not depend
            // on state the derived constructor sets.
            Load();
        }
    }
}
