using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Markup;
using BIMCommonUtils.Resources;

namespace BIMCommonUtils
{
    public class Utils
    {
        /// <summary>
        /// Embedded resource of the assembly: the exact name, else the first resource whose name
        /// ends with the given one (a file name or a path with / or \ separators); null if none.
        /// </summary>
        public static Stream GetResourceStream(Assembly assembly, string name)
        {
            if (assembly == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            Stream stream = assembly.GetManifestResourceStream(name);
            if (stream != null)
            {
                return stream;
            }
            string suffix = name.Replace('/', '.').Replace('\\', '.').TrimStart('.');
            string found = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n == suffix || n.EndsWith("." + suffix, System.StringComparison.OrdinalIgnoreCase));
            return found == null ? null : assembly.GetManifestResourceStream(found);
        }

        /// <summary>
        /// Stores the value under the key with its declared type.
        /// </summary>
        public static void Serialize<T>(SerializationInfo info, StreamingContext context, string key, T value)
        {
            info.AddValue(key, value, typeof(T));
        }

        public static class MultilinguismTools
        {
            /// <summary>
            /// Gives the element the language of the library's culture (number and date formats of bindings).
            /// </summary>
            public static void SetLanguage(FrameworkElement element)
            {
                element.Language = XmlLanguage.GetLanguage(CultureInfoResourceManager.CultureInfo.IetfLanguageTag);
            }
        }
    }
}
