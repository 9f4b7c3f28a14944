namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
    public partial class UCtrlGridConsents
    {
        protected global::QUATAVIO.WebControls.QUATAVIOGridView GridConsentGiven;
    }
}
