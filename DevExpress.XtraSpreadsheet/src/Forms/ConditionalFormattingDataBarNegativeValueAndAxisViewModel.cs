/*
 * Holds the editable negative-value and axis settings of a data bar for a form. Each setter stores
 * its value and raises a change notification through ViewModelBase only when the value actually
 * changes. The colors, the two "different from positive" flags, AxisPosition and the three axis
 * flags each live in their own field. Nothing in this class keeps AxisPosition in step with the
 * flags.
 */
using System.Drawing;
using System.Windows;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	/// <summary>
	/// The three axis flags act as a radio group: setting one to true clears the other two through
	/// their setters. Each of those setters raises its own change notification.
	/// </summary>
	public class ConditionalFormattingDataBarNegativeValueAndAxisViewModel : ViewModelBase {
		Color negativeValueFillColor;
		bool isNegativeFillColorSameAsPositive;
		Color negativeValueBorderColor;
		bool isNegativeBorderColorSameAsPositive;
		ConditionalFormattingDataBarAxisPosition axisPosition;
		bool isAutomaticAxisPosition;
		bool isCellMidpointAxisPosition;
		bool isNoneAxisPosition;
		Color axisColor;
		/// <summary>
		/// Plain auto-property that raises no change notification.
		/// </summary>
		public IConditionalFormattingDataBarForm ConditionalFormattingDataBarForm {
			get;
			set;
		}
		public Color NegativeValueFillColor {
			get { return negativeValueFillColor; }
			set {
				// System.Drawing.Color equality also compares the color's name and known-color
				// state, so replacing Color.Red with Color.FromArgb(255, 255, 0, 0) counts as a
				// change and notifies.
				if (NegativeValueFillColor == value)
					return;
				negativeValueFillColor = value;
				OnPropertyChanged("NegativeValueFillColor");
			}
		}
		/// <summary>
		/// Despite the backing field's name, this value is stored and returned unchanged. The
		/// setter skips notification when the value is the same.
		/// </summary>
		public bool IsNegativeFillColorHasDifferentFromPositive {
			get { return isNegativeFillColorSameAsPositive; }
			set {
				if (IsNegativeFillColorHasDifferentFromPositive == value)
					return;
				isNegativeFillColorSameAsPositive = value;
				OnPropertyChanged("IsNegativeFillColorHasDifferentFromPositive");
			}
		}
		/// <summary>
		/// Setting this raises no change notification.
		/// </summary>
		public bool HaveBorder {
			get;
			set;
		}
		public Color NegativeValueBorderColor {
			get { return negativeValueBorderColor; }
			set {
				if (NegativeValueBorderColor == value)
					return;
				negativeValueBorderColor = value;
				OnPropertyChanged("NegativeValueBorderColor");
			}
		}
		/// <summary>
		/// Works like the fill-color flag: the value is kept as given and notifies only when it
		/// changes.
		/// </summary>
		public bool IsNegativeBorderColorHasDifferentFromPositive {
			get { return isNegativeBorderColorSameAsPositive; }
			set {
				if (IsNegativeBorderColorHasDifferentFromPositive == value)
					return;
				isNegativeBorderColorSameAsPositive = value;
				OnPropertyChanged("IsNegativeBorderColorHasDifferentFromPositive");
			}
		}
		/// <summary>
		/// Stored on its own; setting it does not touch the three axis flags below.
		/// </summary>
		public ConditionalFormattingDataBarAxisPosition AxisPosition {
			get { return axisPosition; }
			set {
				if (AxisPosition == value)
					return;
				axisPosition = value;
				OnPropertyChanged("AxisPosition");
			}
		}
		public bool IsAutomaticAxisPosition {
			get { return isAutomaticAxisPosition; }
			set {
				if (IsAutomaticAxisPosition == value)
					return;
				isAutomaticAxisPosition = value;
				// Example: if CellMidpoint is true and Automatic is set to true, CellMidpoint's
				// setter runs and notifies first, None's setter returns early because it is
				// already false, and Automatic's notification comes last.
				if (value) {
					IsCellMidpointAxisPosition = false;
					IsNoneAxisPosition = false;
				}
				OnPropertyChanged("IsAutomaticAxisPosition");
			}
		}
		public bool IsCellMidpointAxisPosition {
			get { return isCellMidpointAxisPosition; }
			set {
				if (IsCellMidpointAxisPosition == value)
					return;
				isCellMidpointAxisPosition = value;
				// Only a true value clears the others, so setting this to false can leave all
				// three flags false.
				if (value) {
					IsAutomaticAxisPosition = false;
					IsNoneAxisPosition = false;
				}
				OnPropertyChanged("IsCellMidpointAxisPosition");
			}
		}
		public bool IsNoneAxisPosition {
			get { return isNoneAxisPosition; }
			set {
				if (IsNoneAxisPosition == value)
					return;
				isNoneAxisPosition = value;
				// Same rule as the other two flags: clearing happens only on true, and each
				// cleared flag notifies before this one.
				if (value) {
					IsAutomaticAxisPosition = false;
					IsCellMidpointAxisPosition = false;
				}
				OnPropertyChanged("IsNoneAxisPosition");
			}
		}
		public Color AxisColor {
			get { return axisColor; }
			set {
				if (AxisColor == value)
					return;
				axisColor = value;
				OnPropertyChanged("AxisColor");
			}
		}
	}
}
