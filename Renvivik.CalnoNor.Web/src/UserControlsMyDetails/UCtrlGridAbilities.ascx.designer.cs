namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
    public partial class UCtrlGridAbilities
    {
        protected global::QUATAVIO.WebControls.QUATAVIOGridView GridAbilities;
    }
}
