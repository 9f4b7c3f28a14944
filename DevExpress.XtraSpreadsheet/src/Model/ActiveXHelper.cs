/*
 * Maps ActiveX class names to class-id strings and back, reads a class id from the leading bytes
 * of a binary payload, and decides whether an ActiveX form control is exported. Both lookup tables
 * are built lazily on first read from the same fixed list and then cached in static fields.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ActiveXHelper
	static class ActiveXHelper {
		static Dictionary<string, string> activeXClassClassIds;
		static Dictionary<string, string> activeXClassNames;
		/// <summary>
		/// Keys are class names such as "Forms.TextBox.1". Values are braced, upper-case GUID
		/// strings, the same form that TryGetClassIdFromBinaryContent produces.
		/// </summary>
		public static Dictionary<string, string> ActiveXClassClassIds {
			get {
				if (activeXClassClassIds == null)
					activeXClassClassIds = GenerateActiveXGuides();
				return activeXClassClassIds;
			}
		}
		/// <summary>
		/// This is the reverse table, from class id to name. It is built from a freshly generated
		/// forward table, so building it does not read or fill the ActiveXClassClassIds cache.
		/// </summary>
		public static Dictionary<string, string> ActiveXClassNames {
			get {
				if (activeXClassNames == null)
					activeXClassNames = DictionaryUtils.CreateBackTranslationTable(GenerateActiveXGuides());
				return activeXClassNames;
			}
		}
		/// <summary>
		/// Each call returns a new dictionary. Dictionary.Add throws on a repeated key, so each
		/// name may appear only once in this list.
		/// </summary>
		private static Dictionary<string, string> GenerateActiveXGuides() {
			Dictionary<string, string> result = new Dictionary<string, string>();
			result.Add("Forms.CheckBox.1", "{8BD21D40-EC42-11CE-9E0D-00AA006002F3}");
			result.Add("Forms.ComboBox.1", "{8BD21D30-EC42-11CE-9E0D-00AA006002F3}");
			result.Add("Forms.CommandButton.1", "{D7053240-CE69-11CD-A777-00DD01143C57}");
			result.Add("Forms.Form.1", "{C62A69F0-16DC-11CE-9E98-00AA00574A4F}");
			result.Add("Forms.Frame.1", "{6E182020-F460-11CE-9BCD-00AA00608E01}");
			result.Add("Forms.HTML:Checkbox.1", "{5512D116-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Hidden.1", "{5512D11C-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Image.1", "{5512D112-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Option.1", "{5512D118-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Password.1", "{5512D11E-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Reset.1", "{5512D114-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Select.1", "{5512D122-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Submitbutton.1", "{5512D110-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:Text.1", "{5512D11A-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.HTML:TextArea.1", "{5512D124-5CC6-11CF-8D67-00AA00BDCE1D}");
			result.Add("Forms.Image.1", "{4C599241-6926-101B-9992-00000B65C6F9}");
			result.Add("Forms.Label.1", "{978C9E23-D4B0-11CE-BF2D-00AA003F40D0}");
			result.Add("Forms.ListBox.1", "{8BD21D20-EC42-11CE-9E0D-00AA006002F3}");
			result.Add("Forms.MultiPage.1", "{46E31370-3F7A-11CE-BED6-00AA00611080}");
			result.Add("Forms.OptionButton.1", "{8BD21D50-EC42-11CE-9E0D-00AA006002F3}");
			result.Add("Forms.ScrollBar.1", "{DFD181E0-5E2F-11CE-A449-00AA004A803D}");
			result.Add("Forms.SpinButton.1", "{79176FB0-B7F2-11CE-97EF-00AA006D2776}");
			result.Add("Forms.TabStrip.1", "{EAE50EB0-4A62-11CE-BED6-00AA00611080}");
			result.Add("Forms.TextBox.1", "{8BD21D10-EC42-11CE-9E0D-00AA006002F3}");
			result.Add("Forms.ToggleButton.1", "{8BD21D60-EC42-11CE-9E0D-00AA006002F3}");
			return result;
		}
		/// <summary>
		/// Returns false with classId left empty when the payload is null or shorter than 16 bytes.
		/// Otherwise it passes the first 16 bytes to the Guid(byte[]) constructor, which reads the
		/// first three fields little-endian, and formats the result upper-case inside braces. Any
		/// exception during this also yields false.
		/// </summary>
		public static bool TryGetClassIdFromBinaryContent(byte[] binaryContent, out string classId) {
			classId = string.Empty;
			if (binaryContent == null || binaryContent.Length < 16)
				return false;
			try {
				byte[] classIdBytes = new byte[16];
				Array.Copy(binaryContent, classIdBytes, 16);
				Guid guid = new Guid(classIdBytes);
				classId = "{" + guid.ToString().ToUpper() + "}";
				return true;
			}
			catch {
				return false;
			}
		}
		/// <summary>
		/// A control is exported only when its persistence style is set and the document holds VBA
		/// project content. If either is missing, the method returns false.
		/// </summary>
		public static bool ShouldExportActiveXControl(ActiveXFormControl control) {
			ActiveXControlData controlData = control.ControlData;
			if (controlData.Persistence == ActiveXPersistenceStyle.NotSet)
				return false;
			if (control.DocumentModel.VbaProjectContent.IsEmpty)
				return false;
			return true;
		}
	}
	#endregion
}
