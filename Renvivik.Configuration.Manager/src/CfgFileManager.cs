/*
 * Declares a file manager that fills the IFile contract: Load returns a string-keyed dictionary
 * and Save takes one.
 */
namespace Renvivik.Configuration.Manager
{
	public class CfgFileManager : Interfaces.IFile
	{
		public System.Collections.Generic.Dictionary<string, string> Load()
		{
			throw new System.NotImplementedException();
		}

		public void Save(System.Collections.Generic.Dictionary<string, string> values)
		{
			throw new System.NotImplementedException();
		}
	}
}
