/*
 * Collects a student's fixed alert flags and custom icons. The icons are read from
 * CustomIconsDataTable, whose rows need ID and Visible columns. HasActiveAlerts checks the flags
 * first and reads the table only when every flag is false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Renvivik.Model.Students
{
    public class StudentAlertsModel
    {
        public int StudentId { get; set; }

        public bool ShowCustomAlertsFlag { get; set; }

        public bool MedicalAlert { get; set; }
        public bool CommentWarningAlert { get; set; }
        public bool SpecialNeedsAlert { get; set; }
        public bool CourtOrderAlert { get; set; }
        public bool ParentsSeparatedAlert { get; set; }
        public bool AnaphylaxisAlert { get; set; }
        public bool IndividualPlanAlert { get; set; }

        /// <summary>
        /// Returns at the first true flag in the order listed. With all seven flags false it
        /// enumerates CustomAlerts, so CustomIconsDataTable must be set by then.
        /// </summary>
        public bool HasActiveAlerts
        {
            get
            {
                if (MedicalAlert) return true;
                if (CommentWarningAlert) return true;
                if (SpecialNeedsAlert) return true;
                if (CourtOrderAlert) return true;
                if (ParentsSeparatedAlert) return true;
                if (AnaphylaxisAlert) return true;
                if (IndividualPlanAlert) return true;
                // ToList builds every matching row before Any checks for one.
                if (CustomAlerts.ToList().Any()) return true;

                return false;
            }
        }


        public IEnumerable<CustomIconRow> CustomAlerts
        {
            get
            {
                // Lazy: each enumeration rescans the table. A row counts only when ID parses to
                // StudentId and Visible parses true, so ID "42" with Visible "True" counts for
                // student 42. A non-numeric ID, or a Visible other than true or false in any case,
                // throws FormatException.
                return CustomIconsDataTable.AsEnumerable().Where(
                    dr => (int.Parse(dr["ID"].ToString()) == StudentId) && (bool.Parse(dr["Visible"].ToString())))
                    .Select(dr => new CustomIconRow()
                    {
                        IconPath = dr["IconPath"].ToString(),
                        ToolTip = dr["ToolTip"].ToString(),
                        Visible = bool.Parse(dr["Visible"].ToString()),
                        ID = int.Parse(dr["ID"].ToString())
                    });
            }
        }

        public DataTable CustomIconsDataTable { get; set; }

    }

    public class CustomIconRow
    {
        public string IconPath { get; set; }

        public string ToolTip { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// Never filled by CustomAlerts, so it stays null there.
        /// </summary>
        public string Tab { get; set; }

        public int ID { get; set; }
    }
}
