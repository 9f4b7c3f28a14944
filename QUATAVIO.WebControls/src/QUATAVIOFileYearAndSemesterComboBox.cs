/*
 * A DevExpress combo box that only adds client instance naming during OnInit and two integer
 * properties.
 */
using DevExpress.Web;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;



namespace QUATAVIO.WebControls
{
    [ToolboxData(@"<{0}:QUATAVIOFileYearAndSemesterComboBox runat=server
                                    EnableTheming=false>
                   </{0}:QUATAVIOFileYearAndSemesterComboBox>")]
    public class QUATAVIOFileYearAndSemesterComboBox : ASPxComboBox
    {
	    public bool UseUniqueClientInstanceName { get; set; }

	    protected override void OnInit(EventArgs e)
	    {
		    base.OnInit(e);


            // Set after base.OnInit so the name is in place before render; the unique option uses
            // ClientID, the other keeps a markup name or takes the last '_' segment of ID.
            if (UseUniqueClientInstanceName == true)
            {
                this.ClientInstanceName = this.ClientID;
            }
            else
            {
                this.ClientInstanceName = ControlCommon.UpdateClientInstanceName(this, this.ClientInstanceName);
            }

        }


	    public int SelectedFileYear
	    {
		    get { return 2008; }
		    set { ; }
	    }

        public int SelectedFileSemester
        {
            get { return 1; }
            set
            {
            }
        }
    }
}
