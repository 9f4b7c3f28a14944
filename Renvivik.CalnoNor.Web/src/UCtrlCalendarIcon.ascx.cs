/*
 * Shows a calendar icon with the current month name and day number. Both values are read once,
 * cached in ViewState and reused on postbacks, so the icon keeps the date of its first render
 * rather than changing after midnight. Page_Load copies them into the two literals only while the
 * control is visible.
 */
namespace Renvivik.CalnoNor.Web
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using Renvivik.Extensions;
	using Renvivik.CalnoNor.Manager;
	using Renvivik.Utilities;

	public class UCtrlCalendarIcon : PortalBaseUctrl
	{
        #region FIELDS

        protected Literal literalMonth;
        protected Literal literalDate;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets the name of the month.
        /// </summary>
        /// <value>The name of the month.</value>
        public string MonthName
		{
			get
			{
                // The first read stores the value, so later postbacks of the same page return the
                // stored name.
                if (this.ViewState["MonthName"] == null)
                {
                    this.ViewState["MonthName"] = DateTime.Now.IToShortMonthName();
                }

                return this.ViewState["MonthName"].IToString();
			}
		}

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <value>The date.</value>
		public string Date
		{
			get
			{
                if (this.ViewState["Date"] == null)
                {
                    this.ViewState["Date"] = DateTime.Now.Day.ZeroFill(2);
                }

                return this.ViewState["Date"].IToString();
			}
		}

        #endregion

        #region PAGE EVENTS

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			// A hidden control skips both reads, so nothing is cached until it is shown.
			if (this.Visible)
			{
				this.literalMonth.Text = this.MonthName;
				this.literalDate.Text  = this.Date;
			}
		}

		#endregion
	}
}
