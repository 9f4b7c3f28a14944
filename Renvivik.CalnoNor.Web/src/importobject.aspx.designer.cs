namespace Renvivik.CalnoNor.Web
{
    public partial class importobject
    {
        protected global::System.Web.UI.WebControls.Label erLab;
        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl excelLabel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::DevExpress.Web.ASPxComboBox ObjectBookingsMasterSeqCb;
        protected global::QUATAVIO.WebControls.QUATAVIOGridView memberGv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl uploadLabel;
        protected global::System.Web.UI.WebControls.FileUpload excelUpload;
        protected global::System.Web.UI.WebControls.Button uploadButton;
        protected global::System.Web.UI.WebControls.CheckBox excelFirstRowIsColumnName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow sheetRow;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.DropDownList sheetDdl;
        protected global::System.Web.UI.WebControls.Button sheetButton;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl columnSelectLabel;
        protected global::System.Web.UI.HtmlControls.HtmlTable columnSelectTable;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.DropDownList TitleDdl;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList SurnameDdl;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList Given1Ddl;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.DropDownList GenderDdl;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.DropDownList BirthDateDdl;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.DropDownList CommentDdl;
        protected global::QUATAVIO.WebControls.QUATAVIOButton importButton;
    }
}
