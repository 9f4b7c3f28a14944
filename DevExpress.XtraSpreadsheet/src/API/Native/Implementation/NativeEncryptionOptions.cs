/*
 * Exposes the workbook's encryption settings through the public EncryptionOptions interface by
 * reading and writing the document model's encryption properties, holding no state of its own
 * beyond the model reference.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class NativeEncryptionOptions : EncryptionOptions {
		readonly DocumentModel documentModel;
		public NativeEncryptionOptions(DocumentModel documentModel) {
			Guard.ArgumentNotNull(documentModel, "documentModel");
			this.documentModel = documentModel;
		}
		public EncryptionType Type {
			get { return documentModel.Properties.Encryption.Type; }
			// Assigning Type changes the model at once, with no checks here.
			set { documentModel.Properties.Encryption.Type = value; }
		}
		public string Password {
			get { return documentModel.Properties.Encryption.Password; }
			// Setting the password goes through a command instead of writing the model property
			// directly, unlike Type.
			set { new SetEncryptionPasswordCommand(documentModel, value).Execute(); }
		}
	}
}
