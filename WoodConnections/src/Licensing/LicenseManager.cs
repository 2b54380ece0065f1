/*
 * Checks out a named license through the Graitec protection library, creating one shared client on
 * the first call and reusing it afterwards. During each check-out, a temporary assembly-resolve
 * handler lets a PlatformWPF assembly next to this one be loaded, and a finally block removes that
 * handler even if the check-out throws. Running the demo tool clears the cached client, so the
 * next check-out builds a new one.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Linq;

namespace WoodConnections.Licensing
{
    internal static class LicenseManager
    {
        /// <summary>
        /// Holds one GraitecInfo set up with the caller's path and language, with the executing
        /// assembly's folder as the demo path.
        /// </summary>
        private class LicenseClient
        {
            private Graitec.Protection.Managed.GraitecInfo info;

            public LicenseClient(string path, Graitec.Protection.Managed.LanguageCode lang)
            {
                info = new Graitec.Protection.Managed.GraitecInfo("{00000000-0000-0000-0000-000000000000}", path);
                info.SetSpecificInfo("127.0.0.1:52101", (int)lang);
                string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                info.SetDemoASRPath(location);
            }

            public bool CheckOut(string nom, int jeu, bool bzv = false)
            {
                bool ret = false;
                ret = info.CheckOut(nom, jeu, bzv);
                return ret;
            }
        }

        /// <summary>
        /// Stays null until the first CheckOut, and becomes null again after RunDemoTool.
        /// </summary>
        private static LicenseManager.LicenseClient client;
        private static readonly int LicenseVersion;

        public static bool CheckOut(string path, string nom, bool bzv = false, string language = "en")
        {
            bool result = false;
            try
            {
                // Attached before both Initialize and the check-out, so PlatformWPF can be found
                // while the client is built or used.
                AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
                if (client == null)
                {
                    Initialize(path, language);
                }
                result = client.CheckOut(nom, LicenseVersion, bzv);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= ResolveAssembly;
            }
            return result;
        }

        public static void RunDemoTool()
        {
            string location = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86);
            string installDir = Path.Combine(location, "Graitec", "CBS AutomDemo x64");
            // Blocks until the started process exits, so the client is dropped only afterwards.
            Process demoProcess = Process.Start(installDir);
            demoProcess.WaitForExit();
            // Forces the next CheckOut to run Initialize again.
            client = null;
        }

        private static Assembly ResolveAssembly(object source, ResolveEventArgs args)
        {
            // Keeps only the simple name, so "PlatformWPF, Version=..., Culture=neutral" becomes
            // "PlatformWPF".
            string name = args.Name.Split(',').FirstOrDefault();
            string runLocation = Assembly.GetExecutingAssembly().Location;
            string location = Path.GetDirectoryName(runLocation);
            string filePath = Path.Combine(location, name + ".dll");
            if (name == "PlatformWPF" && File.Exists(filePath))
            {
                return Assembly.LoadFrom(filePath);
            }
            // Returning null leaves resolution to other handlers or the default failure.
            return null;
        }

        private static void Initialize(string path, string language = "en")
        {
            Graitec.Protection.Managed.LanguageCode lang;
            // Any value other than "de" or "fr", including null, falls back to English.
            switch (language)
            {
                case "de":
                    lang = Graitec.Protection.Managed.LanguageCode.German;
                    break;
                case "fr":
                    lang = Graitec.Protection.Managed.LanguageCode.French;
                    break;
                default:
                    lang = Graitec.Protection.Managed.LanguageCode.English;
                    break;
            }
            client = new LicenseManager.LicenseClient(path, lang);
        }

        static LicenseManager()
        {
            // Passed as the version argument on every check-out.
            LicenseVersion = 7000;
        }
    }
}
