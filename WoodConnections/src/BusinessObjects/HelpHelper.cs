/*
 * Opens the help file beside the calling assembly by joining that assembly's folder with a file
 * name from the string resources and handing the path to a shared viewer; any error is swallowed.
 */
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using BaseConnectionModule;
namespace WoodConnections.BusinessObjects
{
	public class HelpHelper
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public static void ShowHelp()
		{
		    try
		    {
                // The calling assembly is read from the stack, so here it names ShowHelp's caller.
                Module module = Assembly.GetCallingAssembly().GetModules()[0];
                
                string assemblyDirectory;
                assemblyDirectory = Path.GetDirectoryName(module.Assembly.Location);

                string helpFilePath;
                helpFilePath = Path.Combine(assemblyDirectory, Resources.Strings.HelpFileName);

                CommonControls.Help.CommonHelpHelper.ShowHelp(helpFilePath);
		    }
		    catch
		    { }
            
		}
	}
}
