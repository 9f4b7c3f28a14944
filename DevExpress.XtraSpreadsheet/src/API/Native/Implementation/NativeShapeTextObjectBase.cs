/*
 * Base class for wrappers over parts of a shape text range. IsValid is true only while the local
 * flag, the parent text's validity and the subclass's CalcIsValid all hold, and CheckValid throws
 * the deleted-object error as soon as any of them fails.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using DevExpress.XtraSpreadsheet.Localization;
	using System;
	abstract class NativeShapeTextObjectBase  {
		bool isValid;
		protected internal NativeShapeTextRange NativeShapeTextRange { get; }
		protected NativeShapeTextObjectBase(NativeShapeTextRange nativeShapeTextRange) {
			this.NativeShapeTextRange = nativeShapeTextRange;
			this.isValid = true;
		}
		public bool IsValid {
			get { return isValid && NativeShapeTextRange.NativeShapeText.IsValid && CalcIsValid(); }
			set {
				// Skipping unchanged values means an override of SetIsValid runs only on a real
				// change of the flag.
				if (this.isValid == value)
					return;
				SetIsValid(value);
			}
		}
		protected virtual void SetIsValid(bool value) {
			this.isValid = value;
		}
		protected abstract bool CalcIsValid();
		internal void CheckValid() {
			if (!IsValid)
				throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseDeletedObject));
		}
	}
}
