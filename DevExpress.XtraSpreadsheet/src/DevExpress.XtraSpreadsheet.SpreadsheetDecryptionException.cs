/*
 * Exception that carries a SpreadsheetDecryptionError alongside its message; the constructor
 * stores it and Error returns that same value.
 */
namespace DevExpress.XtraSpreadsheet
{
    using System;

    public class SpreadsheetDecryptionException : Exception
    {
        /// <summary>
        /// Set only by the constructor and never reassigned here.
        /// </summary>
        private SpreadsheetDecryptionError error;

        public SpreadsheetDecryptionException(SpreadsheetDecryptionError error, string message) : base(message)
        {
            this.error = error;
        }

        [System.ComponentModel.Description("Provides access to an object containing information about the error that occurs while attempting to decrypt a workbook.")]
        public SpreadsheetDecryptionError Error =>
            this.error;
    }
}
