/*
 * Declares the data for a message dialog: TMessageDialogInfo holds its text, popup identifiers, an
 * OK-click callback and a client script string.
 */
namespace Renvivik.Common.PelnoVio
{
    public delegate void TConfirmDialogOKClick(object sender);

    /// <summary>
    /// A default instance leaves every field null.
    /// </summary>
    public struct TMessageDialogInfo
    {
        public string headerText;

        public string messageString;

        public string okButtonCaption;

        public string cancelButtonCaption;

        public string popupID;

        public string popupClientInstanceName;

        public TConfirmDialogOKClick OnOKClick;

        public string onConfirmDialogBoxCallbackComplete;
    }

    public delegate void TSetOnConfirmDialogBoxCallbackComplete(string aClientScript);
}
