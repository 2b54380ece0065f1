using System;

namespace CommonControls.Configuration
{
    /// <summary>
    /// Marks a settings property that Load and Save leave out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SkipThisAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a settings property that is loaded but never written by Save.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DoNotSaveAttribute : Attribute
    {
    }

    /// <summary>
    /// Thrown by CommonAppSettings.GetConfPath when a derived class gives no settings file path.
    /// </summary>
    public class ConfigurationNotImplementedException : Exception
    {
        public ConfigurationNotImplementedException(string message)
            : base(message)
        {
        }
    }
}
