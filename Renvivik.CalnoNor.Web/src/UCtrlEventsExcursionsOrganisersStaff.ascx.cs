/*
 * Shows three organiser names and three staff names in six labels, each filled from the matching
 * Setup argument. Page_Load does nothing, so the labels keep their markup values until Setup is
 * called.
 */
using System;
using QUATAVIO.WebControls;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
	public class UCtrlEventsExcursionsOrganisersStaff : System.Web.UI.UserControl
	{
		protected QUATAVIOLabel labelOrganiser1;
		protected QUATAVIOLabel labelOrganiser2;
		protected QUATAVIOLabel labelOrganiser3;
		protected QUATAVIOLabel labelStaff1;
		protected QUATAVIOLabel labelStaff2;
		protected QUATAVIOLabel labelStaff3;

		protected void Page_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Assigns each argument to its label's Text in the same order, without any check or
		/// change.
		/// </summary>
		public void Setup(string organiser1, string organiser2, string organiser3, string staff1, string staff2, string staff3)
		{
			labelOrganiser1.Text = organiser1;
			labelOrganiser2.Text = organiser2;
			labelOrganiser3.Text = organiser3;
			labelStaff1.Text = staff1;
			labelStaff2.Text = staff2;
			labelStaff3.Text = staff3;
		}
	}
}
