using System.Collections.Generic;
using System.Reflection;

namespace CommonControls.ScriptEngine
{
    /// <summary>
    /// Receives the source text of an expression and the code generated around it.
    /// </summary>
    public delegate void CodeOutputHandler(string code, string generatedCode);

    /// <summary>
    /// Assemblies compiled by ExpressionEngine, by their cache key.
    /// </summary>
    public static class AssemblyCache
    {
        private static readonly Dictionary<string, Assembly> assemblies = new Dictionary<string, Assembly>();

        public static bool ContainsKey(string key)
        {
            lock (assemblies)
                return assemblies.ContainsKey(key);
        }

        public static Assembly GetAssembly(string key)
        {
            lock (assemblies)
                return assemblies[key];
        }

        public static void Add(Assembly assembly, string key)
        {
            lock (assemblies)
                assemblies[key] = assembly;
        }
    }
}
