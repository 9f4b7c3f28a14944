/*
 * Lets a logged-in student view and save self-assessment comments for the session's current
 * student, year and semester. During page init, InitializeComponent rejects non-students by
 * throwing, fills the heading and student name on first load only, and then binds the comment rows
 * to the repeater on every request, postbacks included. The repeater's ItemDataBound handler
 * copies each row into its item's controls and uses ClassDescriptionsCollection to show each class
 * description's placeholder once. The save button handler walks the same repeater items and writes
 * each memo's text back against the sequence held in its hidden field.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// Lets a logged-in student edit self-assessment comments for the current year and semester.
    /// </summary>
    public class SelfAssessment : PortalBasePage
    {
        #region Class Members

        /// <summary>
        /// Backing field for ClassDescriptionsCollection. It is created lazily and lives only as
        /// long as this page instance.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> m_ClassDescriptionsCollection;
        protected Label labelSaveNotification;
        protected Literal customHTMLTopLiteral;
        protected Literal literalStudentName;
        protected Repeater repeaterSelfAssessments;
        protected PlaceHolder placeholderNoSelfComments;
        protected QUATAVIO.WebControls.QUATAVIOButton buttonSaveAllStudentComments;

        #endregion

        #region Event Handlers

        #region Private/Helper Methods

        /// <summary>
        /// Tracks class descriptions already shown during this request's binding, so each heading
        /// appears only once.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> ClassDescriptionsCollection
        {
            get 
            {
                if (m_ClassDescriptionsCollection == null)
                {
                    m_ClassDescriptionsCollection = new System.Collections.Generic.Dictionary<string, string>();
                }
                return m_ClassDescriptionsCollection;
            }
        } 

        #endregion

        #region Page Event Handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        /// <summary>
        /// The student check comes first, so a non-student never triggers the comment query or the
        /// bind. The repeater is rebound even on postback, so its items exist for the save handler
        /// to read.
        /// </summary>
        private void InitializeComponent()
        {
            if (!SynComPortSessionManager.Model.UserIsStudentFlag)
                throw new Exception("You are not authorised to view this page");

            if (!IsPostBack )
            {
                customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.SelfAssessment);

                // get current student name
                literalStudentName.Text = CommunityManager.GetStudentFullName(SynComPortSessionManager.Model.CurrentStudentID, true);
            }

            DataTable commentsTable = AssessmentManager.GetStudentAssessmentCommentPortalEntries(SynComPortSessionManager.Model.CurrentStudentID, SynComPortSessionManager.Model.CurrentFileYear, SynComPortSessionManager.Model.CurrentFileSemester);
            
            repeaterSelfAssessments.DataSource = commentsTable; 
            repeaterSelfAssessments.DataBind();

            bool bHasComments = commentsTable.Rows.Count > 0;
            buttonSaveAllStudentComments.Visible = bHasComments; 
            placeholderNoSelfComments.Visible = !bHasComments;
            Load += new EventHandler(Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event handler for data binds in the control.. maps data fields to labels and textbox elements on the page.
        /// </summary>
        protected void repeaterSelfAssessments_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            RepeaterItem itemCurrent = e.Item;

            // Header, footer and separator items carry no data row.
            if (itemCurrent.ItemType == ListItemType.AlternatingItem || itemCurrent.ItemType == ListItemType.Item)
            {
                DataRowView rowv = itemCurrent.DataItem as DataRowView;

                Literal      literalHeading = itemCurrent.FindControl("literalHeading" ) as Literal;
                Literal      literalPrompt  = itemCurrent.FindControl("literalPortalPrompt") as Literal;

                DevExpress.Web.ASPxTextEdit studentCommentMemo = itemCurrent.FindControl("memoStudentComment") as DevExpress.Web.ASPxTextEdit;
            
                HiddenField hiddenfieldStudentAssessmentResultsSeq = itemCurrent.FindControl("hiddenfieldStudentAssessmentResultsSeq") as HiddenField;

                PlaceHolder placeholderClassDescription = itemCurrent.FindControl("placeholderClassDescription") as PlaceHolder;
                // The chained assignment sets the literal's text and keeps the same string as the
                // lookup key for the duplicate check.
                string classDescription = (itemCurrent.FindControl("literalClassDescription") as Literal).Text = (rowv["ClassDescription"].IToString());
                // Receives TryGetValue's output only. The value itself is never used.
                string dummyStr;
                // don't allow duplicates
                if (!ClassDescriptionsCollection.TryGetValue(classDescription, out dummyStr))
                {
                    // Only the key's presence matters. The first row with a given description
                    // shows its placeholder. Later rows with the same text leave theirs untouched,
                    // so rows of one class need to be adjacent for its heading to sit above them.
                    ClassDescriptionsCollection[classDescription] = classDescription;
                    placeholderClassDescription.Visible = true; // make visible
                }

                literalHeading.Text = rowv["AssessAreaHeading"].IToString();
                literalPrompt.Text = rowv["PortalPrompt"].IToString();
                studentCommentMemo.Text = rowv["TopicComment"].IToString();
                // The hidden sequence identifies which result row the edited comment is saved to.
                hiddenfieldStudentAssessmentResultsSeq.Value = rowv["StudentAssessmentResultsSeq"].IToString();
                
            }
        }


        /// <summary>
        /// Saves every item's comment against its hidden result sequence, whether or not it
        /// changed.
        /// </summary>
        protected void buttonSaveAllStudentComments_Click(object sender, EventArgs e)
        {
            // These items come from the binding done during init on this same postback.
            foreach (RepeaterItem itemCurrent in repeaterSelfAssessments.Items)
            {
                if (itemCurrent.ItemType == ListItemType.AlternatingItem || itemCurrent.ItemType == ListItemType.Item)
                {
                    DevExpress.Web.ASPxTextEdit studentCommentMemo = itemCurrent.FindControl("memoStudentComment") as DevExpress.Web.ASPxTextEdit;
                    HiddenField hiddenfieldStudentAssessmentResultsSeq = itemCurrent.FindControl("hiddenfieldStudentAssessmentResultsSeq") as HiddenField;
                    
                    // The result row is chosen by the hidden sequence written during binding, not
                    // by the item's position.
                    AssessmentManager.UpdateStudentAssessmentCommentPortalEntries(hiddenfieldStudentAssessmentResultsSeq.Value.IToInt(), studentCommentMemo.Text);
                }
            }

            // The notice is shown once the loop finishes, even when no rows were updated.
            labelSaveNotification.Visible = true;
        }


        #endregion
        #endregion
    }
}
