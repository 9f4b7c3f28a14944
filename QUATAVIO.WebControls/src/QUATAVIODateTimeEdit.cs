/*
 * A DevExpress date editor with a fixed look, client naming, an optional date-and-time format, and
 * two extra roles: it supplies a formatted date as report criteria and takes part in sticky
 * selection history through IStickyControl<DateTime>. SelectedDate is the value both roles share:
 * ApplyStickyConfigKey writes it and GetStickyControlValue reads it. StickyConfigKey builds the
 * storage key from the top naming container unless an override is set.
 */
using DevExpress.Web;
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using Renvivik.Common;
using Renvivik.Model;
using Renvivik.Extensions;
using System.Web.UI;
using Renvivik.Interface;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIODateTimeEdit runat=server width=100px></{0}:QUATAVIODateTimeEdit>")]
    public class QUATAVIODateTimeEdit : ASPxDateEdit, IStickyControl<DateTime> , IQueryableForReportCriteria
    {
        public readonly ReportDetailsClass _reportDetails;
        public ReportDetailsClass ReportDetails => _reportDetails;

        public bool UseUniqueClientInstanceName { get; set; }
        public QUATAVIODateTimeEdit()
        {
            this.StickyFlag = false; //by hard coded defult for this control. since if used in multiple conrols on the page
                                     // will explode

            _reportDetails = new ReportDetailsClass()
            {
                GetCriteriaValue = () =>
                {
                    var value = this.Text;
                    if (value.IIsNullOrEmpty())
                    {
                        return null;
                    }
                    else
                    {
                        return Convert.ToDateTime(value).ToString("MMM d, yyyy");
                    }

                }
            };
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Keeps a width given in markup and defaults only an unset one to 100px.
            if (Width.IsEmpty)
            {
                Width = Unit.Pixel(100);
            }

            Font.Size = 8;
            Font.Name = "Arial";

            CalendarProperties.Style.Font.Size = FontUnit.Parse("11px");
            CalendarProperties.Style.Font.Name = "Arial";

            Spacing = 0;
            AnimationType = AnimationType.Fade;
            Cursor = "default";

            ButtonStyle.Border.BorderWidth = Unit.Pixel(0);
            ButtonStyle.BackColor = Color.White;

            ButtonStyle.Paddings.PaddingTop = Unit.Pixel(0);
            ButtonStyle.Paddings.PaddingLeft = Unit.Pixel(0);
            ButtonStyle.Paddings.PaddingRight = Unit.Pixel(0);
            ButtonStyle.Paddings.PaddingBottom = Unit.Pixel(0);
            ButtonStyle.PressedStyle.BackColor = Color.White;

            FocusedStyle.Border.BorderColor = ColorTranslator.FromHtml("#9F9F9F");
            FocusedStyle.BackColor = Color.White;

            ButtonStyle.BackgroundImage.ImageUrl = @"~/Images/dropdownbuttonbackground.png";
            DropDownButton.Image.Url = @"~/Images/dropdownarrow.png";
            DropDownButton.Image.UrlDisabled = @"~/Images/dropdownarrowDisabled.png";
            DropDownButton.Image.UrlHottracked = @"~/Images/dropdownarrowSelected.png";
            DropDownButton.Image.UrlPressed = @"~/Images/dropdownarrowSelected.png";
            DropDownButton.Width = 10;

            // This takes the last '_' segment directly rather than calling
            // UpdateClientInstanceName; an ID with no '_' splits into one part, so the whole ID is
            // used.
            if (this.ClientInstanceName.IIsNullOrEmpty() && this.ID != null)
            {
	            string[] split = this.ID.Split('_');
	            this.ClientInstanceName = split[split.Length - 1];
            }

            // hh together with tt is a 12-hour clock with an AM/PM marker.
            if (this.UseQUATAVIODefaultDateTimeFormat == true)
            {
                this.TimeSectionProperties.Visible = true;
                this.EditFormatString = "dd/MM/yyyy hh:mm tt";
                this.TimeSectionProperties.TimeEditProperties.EditFormatString = "hh:mm tt";
            }

            if (!CssClass.Contains(" QUATAVIODateTimeEdit "))
            {
                CssClass = CssClass + " QUATAVIODateTimeEdit ";
            }
            DisabledStyle.CssClass = " QUATAVIODateTimeEdit quatavioDisabled ";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (UseUniqueClientInstanceName == true)
            {
                this.Attributes["CurrentValue"] = Date.IToSQLStringDateTime();

            }
        }

        protected override void OnDataBound(EventArgs e)
        {
            base.OnDataBound(e);

            if (UseUniqueClientInstanceName == true)
            {
                this.Attributes["CurrentValue"] = Date.IToSQLStringDateTime();

            }
        }

        public DateTime SelectedDate
        {
            get
            {
                // Any Date at or before the cutoff literal, such as DateTime.MinValue, is replaced
                // by the current time, so an empty editor reports the current time to sticky
                // saving.
                var returnValue = this.Date;
                if (returnValue <= Convert.ToDateTime("1/1/1753"))
                {
                    returnValue = DateTime.Now;
                }
                return returnValue;
            }
            set
            {
                // Only the date part is stored, so any time of day is dropped even when the time
                // section is shown.
                this.Date = value.Date;
            }
        }
        #region IStickyControl
        public void ApplyStickyConfigKey(DateTime aValue)
        {
            SelectedDate = aValue;
        }

        public DateTime StickyDefaultValue { get; set; }

        public DateTime GetStickyControlValue()
        {
            return SelectedDate;
        }
        public bool StickyFlag { get; set; }
        public bool StickyEnableAjax { get; set; }
        public bool StickyHandleSaveManually { get; set; }
        private string _stickyConfigKey;

        public bool UseQUATAVIODefaultDateTimeFormat { get; set; }

        public string StickyConfigKey
        {
            get
            {
                if (!this.OverrideStickyConfigKey.IIsNullOrEmpty())
                {
                    return this.OverrideStickyConfigKey;
                }
                else
                {
                    var fileName = new System.IO.FileInfo(System.Web.HttpContext.Current.Request.Url.AbsolutePath).Name;
                    // The key is "SelectionHistory|", the top naming container's ToString, a
                    // literal {0} placeholder left for the caller to fill, and the set key. The
                    // getter reads HttpContext.Current.Request, so it needs a live request.
                    return "SelectionHistory|" + this.IGetTopNamingContainer().ToString() + "|{0}|" + _stickyConfigKey;
                }
            }
            set
            {
                _stickyConfigKey = value;
            }
        }

        public string OverrideStickyConfigKey { get; set; }

        /// <summary>
        /// Derived from ClientID, so it differs for each control instance in the page's naming
        /// tree.
        /// </summary>
        public string StickySessionKey
        {
            get { return StickyConstants.GetSessionKey(ClientID); }
        }

        /// <summary>
        /// Returns the editor itself for callers that work with the control through the interface.
        /// </summary>
        public WebControl Control
        {
            get
            {
                return this;
            }
        }
        #endregion WebControl
    }
}
