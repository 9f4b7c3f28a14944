/*
 * Extends the DevExpress text box with client naming, a marker CSS class and an optional numeric
 * input mask, all applied in OnInit so they are in place before the control renders.
 * ValidationMain picks the mask from the min/max properties or from MaxLength, and
 * GetLengthAsMaskValue builds the digit string for the MaxLength case. When
 * UseUniqueClientInstanceName is set, OnLoad and OnDataBound also copy the current Text into a
 * CurrentValue attribute.
 */
using System.Web.UI;
using DevExpress.Web;
using System;
using System.Web.UI.WebControls;
using DevExpress.Web.Internal;
using Renvivik.Extensions;

namespace QUATAVIO.WebControls
{
	[ToolboxData("<{0}:QUATAVIOAspxTextBox runat=server></{0}:QUATAVIOAspxTextBox>")]
    public class QUATAVIOAspxTextBox : ASPxTextBox
    {
		public bool NumericsMaskFlag { get; set; }
        public int? MinNumericValue { get; set; }
        public int? MaxNumericValue { get; set; }

        public bool IgnoreClientsideChangeAlert { get; set; }
        public bool UseUniqueClientInstanceName { get; set; }
        public QUATAVIOAspxTextBox()
        {

        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // ClientID includes the naming-container prefixes, so each instance gets its own
            // client name; otherwise UpdateClientInstanceName keeps a name already set, or else
            // takes the last '_' segment of ID, e.g. "row_name_1" gives "1".
            if (UseUniqueClientInstanceName == true)
            {
                this.ClientInstanceName = this.ClientID;
            }
            else
            {
                this.ClientInstanceName = ControlCommon.UpdateClientInstanceName(this, this.ClientInstanceName);
            }

            // The class name is padded with spaces so the check matches the whole token and does
            // not append it a second time.
            if (!this.CssClass.Contains(" QUATAVIOAspxTextBox "))
            {
                this.CssClass = this.CssClass + " QUATAVIOAspxTextBox ";
            }
            DisabledStyle.CssClass = " QUATAVIOAspxTextBox quatavioDisabled ";


            //Create a mask for the its appropriate length
            this.ValidationMain();

            // Empty handlers are set only where markup sets none.
            if (ClientSideEvents.ValueChanged == "") ClientSideEvents.ValueChanged = "function(s,e){}";
            if (ClientSideEvents.TextChanged == "") ClientSideEvents.TextChanged = "function(s,e){}";

            if (this.IgnoreClientsideChangeAlert == true)
            {
                this.Attributes["IgnoreClientsideChangeAlert"] = true.ToString();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (UseUniqueClientInstanceName == true)
            {
                this.Attributes["CurrentValue"] = this.Text;
            }
        }

        /// <summary>
        /// CurrentValue is refreshed here because binding can set Text after OnLoad has already
        /// copied it.
        /// </summary>
        protected override void OnDataBound(EventArgs e)
        {
            base.OnDataBound(e);

            if (UseUniqueClientInstanceName == true)
            {
                this.Attributes["CurrentValue"] = this.Text;
            }
        }
        private void ValidationMain()
        {
	        //if the MinMaxValue have values, creates mask range in between the values
	        //otherwise create a mask that would be the length of the textbox
            if (NumericsMaskFlag)
            {
	            // Both bounds must be set for a range mask; e.g. Min 1 and Max 100 give the mask
	            // "<1..100>".
	            if (this.MinNumericValue.HasValue && this.MaxNumericValue.HasValue)
	            {
		            this.MaskSettings.Mask = "<{0}..{1}>".IFormat(MinNumericValue.IToString(), MaxNumericValue.IToString());
	            }
	            else if (this.MaxLength != 0)
	            {
		            this.MaskSettings.Mask = "<-{0}..{0}>".IFormat(this.GetLengthAsMaskValue());
	            }
	            else
	            {
		            this.MaskSettings.Mask = " <-999999999999..9999999999999>";
	            }
	            this.ValidationSettings.ErrorDisplayMode = ErrorDisplayMode.None;
            }
        }

        /// <summary>
        /// The loop runs from 0 through MaxLength inclusive, so it returns MaxLength + 1 nines:
        /// MaxLength 3 gives "9999" and the mask "&lt;-9999..9999&gt;".
        /// </summary>
        private string GetLengthAsMaskValue()
        {
	        var counter = 0;
	        var length = "";
	        while (counter <= this.MaxLength)
	        {
		        length += "9";
		        counter++;
	        }
	        return length;
        }
    }

}
