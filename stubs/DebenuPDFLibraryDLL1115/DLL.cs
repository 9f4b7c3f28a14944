// Stand-in for the Debenu Quick PDF Library 11.15 DLL edition wrapper (outside code that can't be had: a native
// Windows DLL). The rest of the partial DLL class: instead of loading DebenuPDFLibraryDLL1115.dll it hands out
// library instance IDs; the PDF work itself is done by PDFLibrary over PDFsharp.
using System.Collections.Generic;

namespace DebenuPDFLibraryDLL1115
{
    internal partial class DLL
    {
        private static int lastInstanceID;

        public string LibraryPath { get; private set; }

        public DLL(string dllFileName)
        {
            LibraryPath = dllFileName;
            shutDownList = new List<int>();
        }

        public int CreateLibrary()
        {
            int instanceID = System.Threading.Interlocked.Increment(ref lastInstanceID);
            RegisterForShutdown(instanceID);
            return instanceID;
        }
    }
}
