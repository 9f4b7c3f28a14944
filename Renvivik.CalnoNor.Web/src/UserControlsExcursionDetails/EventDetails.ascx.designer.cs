namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{

    public partial class EventDetails
    {

        protected global::QUATAVIO.WebControls.QUATAVIOGridView GridViewStudentExcursions;

    }

}
