using Renvivik.Common;

namespace QUATAVIO.WebControls
{
    /// <summary>
    /// Identifies which confirmation button was chosen.
    /// </summary>
    public enum ConfirmButton
    {
        /// <summary>
        /// Ok button
        /// </summary>
        OkButton,

        /// <summary>
        /// Cancel button
        /// </summary>
        CancelButton,

        /// <summary>
        /// Close
        /// </summary>
        CloseButton
    }
    
}
