/*
 * Backs a zoom dialog where five preset percentages and a custom option act like radio buttons
 * kept in step with a numeric zoom factor. Setting ZoomFactor selects the flag that matches the
 * value. Selecting a preset flag clears the others and writes its percentage back to ZoomFactor.
 * Each setter returns early on an unchanged value, which stops these mutual calls from looping.
 * Validate and ApplyChanges pass the whole view model to the zoom command.
 */
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;

namespace DevExpress.XtraSpreadsheet.Forms {
	#region ViewZoomViewModel
	public class ViewZoomViewModel : ViewModelBase {
		#region Fields
		readonly ISpreadsheetControl control;
		/// <summary>
		/// Starts at 0 with every flag false, and assigning 0 returns early, so no flag is selected
		/// until a different value arrives.
		/// </summary>
		int zoomFactor;
		bool isZoom200Percent;
		bool isZoom100Percent;
		bool isZoom75Percent;
		bool isZoom50Percent;
		bool isZoom25Percent;
		bool isZoomCustomPercent;
		#endregion
		public ViewZoomViewModel(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		#region Properties
		public int ZoomFactor {
			get { return zoomFactor; }
			set {
				if (ZoomFactor == value)
					return;
				zoomFactor = value;
				// The field is stored before the switch so that a flag setter's write-back sees an
				// equal value and stops. Example: setting 75 turns on IsZoom75Percent, whose
				// setter clears the other flags and assigns 75 again, which returns at once. Any
				// value other than the five presets, such as 150, selects the custom flag instead.
				switch (zoomFactor) {
					case 200:
						IsZoom200Percent = true;
						break;
					case 100:
						IsZoom100Percent = true;
						break;
					case 75:
						IsZoom75Percent = true;
						break;
					case 50:
						IsZoom50Percent = true;
						break;
					case 25:
						IsZoom25Percent = true;
						break;
					default:
						IsZoomCustomPercent = true;
						break;
				}
				OnPropertyChanged("ZoomFactor");
			}
		}
		public bool IsZoom200Percent {
			get { return isZoom200Percent; }
			set {
				if (IsZoom200Percent == value)
					return;
				isZoom200Percent = value;
				// Only selecting a flag cascades; clearing one just stores false, so no flag may
				// be selected after that.
				if (isZoom200Percent) {
					IsZoom100Percent = !isZoom200Percent;
					IsZoom75Percent = !isZoom200Percent;
					IsZoom50Percent = !isZoom200Percent;
					IsZoom25Percent = !isZoom200Percent;
					IsZoomCustomPercent = !isZoom200Percent;
					ZoomFactor = 200;
				}
				// The notification fires after the cascade, so listeners see the other flags and
				// ZoomFactor already updated.
				OnPropertyChanged("IsZoom200Percent");
			}
		}
		public bool IsZoom100Percent {
			get { return isZoom100Percent; }
			set {
				if (IsZoom100Percent == value)
					return;
				isZoom100Percent = value;
				if (isZoom100Percent) {
					IsZoom200Percent = !isZoom100Percent;
					IsZoom75Percent = !isZoom100Percent;
					IsZoom50Percent = !isZoom100Percent;
					IsZoom25Percent = !isZoom100Percent;
					IsZoomCustomPercent = !isZoom100Percent;
					ZoomFactor = 100;
				}
				OnPropertyChanged("IsZoom100Percent");
			}
		}
		public bool IsZoom75Percent {
			get { return isZoom75Percent; }
			set {
				if (IsZoom75Percent == value)
					return;
				isZoom75Percent = value;
				if (isZoom75Percent) {
					IsZoom200Percent = !isZoom75Percent;
					IsZoom100Percent = !isZoom75Percent;
					IsZoom50Percent = !isZoom75Percent;
					IsZoom25Percent = !isZoom75Percent;
					IsZoomCustomPercent = !isZoom75Percent;
					ZoomFactor = 75;
				}
				OnPropertyChanged("IsZoom75Percent");
			}
		}
		public bool IsZoom50Percent {
			get { return isZoom50Percent; }
			set {
				if (IsZoom50Percent == value)
					return;
				isZoom50Percent = value;
				if (isZoom50Percent) {
					IsZoom200Percent = !isZoom50Percent;
					IsZoom100Percent = !isZoom50Percent;
					IsZoom75Percent = !isZoom50Percent;
					IsZoom25Percent = !isZoom50Percent;
					IsZoomCustomPercent = !isZoom50Percent;
					ZoomFactor = 50;
				}
				OnPropertyChanged("IsZoom50Percent");
			}
		}
		public bool IsZoom25Percent {
			get { return isZoom25Percent; }
			set {
				if (IsZoom25Percent == value)
					return;
				isZoom25Percent = value;
				if (isZoom25Percent) {
					IsZoom200Percent = !isZoom25Percent;
					IsZoom100Percent = !isZoom25Percent;
					IsZoom75Percent = !isZoom25Percent;
					IsZoom50Percent = !isZoom25Percent;
					IsZoomCustomPercent = !isZoom25Percent;
					ZoomFactor = 25;
				}
				OnPropertyChanged("IsZoom25Percent");
			}
		}
		public bool IsZoomCustomPercent {
			get { return isZoomCustomPercent; }
			set {
				if (IsZoomCustomPercent == value)
					return;
				isZoomCustomPercent = value;
				// Unlike the presets, selecting custom leaves ZoomFactor unchanged. For example,
				// at 100 it clears IsZoom100Percent while the factor stays 100.
				if (isZoomCustomPercent) {
					IsZoom200Percent = !isZoomCustomPercent;
					IsZoom100Percent = !isZoomCustomPercent;
					IsZoom75Percent = !isZoomCustomPercent;
					IsZoom50Percent = !isZoomCustomPercent;
					IsZoom25Percent = !isZoomCustomPercent;
				}
				OnPropertyChanged("IsZoomCustomPercent");
			}
		}
		#endregion
		#region Methods
		public bool Validate() {
			return CreateCommand().Validate(this);
		}
		public void ApplyChanges() {
			CreateCommand().ApplyChanges(this);
		}
		/// <summary>
		/// Prefers the command the control creates for ViewZoom, and falls back to a new instance
		/// when the control returns null or another type.
		/// </summary>
		ViewZoomCommand CreateCommand() {
			ViewZoomCommand command = ((ICommandAwareControl<SpreadsheetCommandId>)control).CreateCommand(SpreadsheetCommandId.ViewZoom) as ViewZoomCommand;
			if (command == null)
				command = new ViewZoomCommand(control);
			return command;
		}
		#endregion
	}
	#endregion
}
