using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("AngledTimberTimberConnectionModule")]
[assembly: AssemblyDescription("Angled wood-wood connection module")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("LANRAVIA")]
[assembly: AssemblyProduct("LANRAVIA®BIM")]
[assembly: AssemblyCopyright("LANRAVIA")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyVersion("8.0.1.0")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]
[assembly: Obfuscation(Feature = "encrypt symbol names with password <password>", Exclude = true)]
[assembly: InternalsVisibleTo("ConnectionModuleTest")]
