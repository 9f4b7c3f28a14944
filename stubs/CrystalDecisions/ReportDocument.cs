// Stand-in for CrystalDecisions.CrystalReports.Engine (SAP Crystal Reports, outside code that can't
// be had): a plain report document that loads nothing and renders nothing, so the code that holds
// one can run. Called members only.
using System;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument : IDisposable
    {
        /// <summary>The report file given to Load; the stand-in reads nothing from it.</summary>
        public string FileName { get; private set; }

        public bool IsLoaded { get; private set; }

        public virtual void Load(string filename)
        {
            FileName = filename;
            IsLoaded = true;
        }

        public virtual void Close()
        {
            IsLoaded = false;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
