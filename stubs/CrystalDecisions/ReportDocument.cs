// Stand-in for CrystalDecisions.CrystalReports.Engine (SAP Crystal Reports, outside code that can't
// be had): a plain report document. Its report file is a placeholder design naming the tables the
// report reads, one "Name=Location" a line (";" starts a comment), with no layout. Called members only.
using System;
using System.IO;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument : IDisposable
    {
        /// <summary>The report file given to Load.</summary>
        public string FileName { get; private set; }

        public bool IsLoaded { get; private set; }

        public virtual void Load(string filename)
        {
            // the file as opened: a Windows path's backslashes are this machine's separators (MONO_IOMAP)
            FileName = filename.Replace('\\', Path.DirectorySeparatorChar);
            IsLoaded = true;
            foreach (string line in File.ReadAllLines(filename))
            {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && !line.TrimStart().StartsWith(";"))
                {
                    database.Tables.Add(new Table { Name = pair[0].Trim(), Location = pair[1].Trim() });
                }
            }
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
