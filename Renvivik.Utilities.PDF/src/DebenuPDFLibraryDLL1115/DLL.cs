/*
 * Collects instance IDs in a list as callers register them for shutdown.
 */
namespace DebenuPDFLibraryDLL1115
{
    internal partial class DLL
    {
        private System.Collections.Generic.List<int> shutDownList;
        public void RegisterForShutdown(int instanceID)
        {
            // Duplicate IDs are appended again, and the list must already be created.
            shutDownList.Add(instanceID);
        }
    }
}
