namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{

    public partial class Step1
    {

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDescription;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEventDescription;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EventDescription;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAttire;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMemoEventAttire;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxMemo MemoEventAttireAndPackingList;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox TextBoxEventStartDate;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox TextBoxEventEndDate;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox TextBoxEventRSVPBy;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locationDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locationDescriptionParentDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locationDescriptionDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locationAddressParentDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locationAddressDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locationHtmlParentDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locationHtmlDiv;

    }

}
