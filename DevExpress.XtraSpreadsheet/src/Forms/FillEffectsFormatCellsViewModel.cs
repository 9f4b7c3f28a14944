/*
 * Drives a gradient fill dialog. It reads the current fill of a Format Cells view model into
 * convergence, gradient type, angle, two colors and a three-stop flag, then maps them to a preset
 * index. It exposes up to four preview variants for that preset. Setting GradientIndex rebuilds
 * the variants, then raises change notifications for the index and the four visibility flags.
 * CreateGradientInfo packs the current settings into a GradientVariantInfo, a plain holder for one
 * such combination.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using System;
	using System.Drawing;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.Utils;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Commands;
	#region FillEffectsFormatCellsViewModel
	public class FillEffectsFormatCellsViewModel : ViewModelBase {
		#region Fields
		ISpreadsheetControl control;
		MergedConvergence convergence;
		ModelGradientFillType? gradientType;
		double? degree;
		/// <summary>
		/// -1 means no preset. It stays -1 when the gradient type is null or a linear angle matches
		/// no preset, and then no variants are built.
		/// </summary>
		int gradientIndex = -1;
		Color firstColor;
		Color secondColor;
		#endregion
		#region Ctors
		/// <summary>
		/// Leaves gradient type and angle null, so CreateGradientInfo cannot be called until both
		/// are set.
		/// </summary>
		public FillEffectsFormatCellsViewModel(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		public FillEffectsFormatCellsViewModel(FormatCellsViewModelBase viewModel) {
			this.control = viewModel.Control;
			// Initialize writes fields directly without notifications. SetGradientIndex then goes
			// through the GradientIndex setter, which builds the variants whenever the index moves
			// away from -1.
			Initialize(viewModel.Fill);
			SetGradientIndex();
		}
		#endregion
		#region Properties
		public ISpreadsheetControl Control { get { return control; } }
		public MergedConvergence Convergence {
			get { return convergence; }
			set {
				// Compares by reference, so an equal but distinct convergence object still
				// replaces the stored one and raises a notification.
				if (Object.ReferenceEquals(Convergence, value))
					return;
				convergence = value;
				OnPropertyChanged("Convergence");
			}
		}
		public ModelGradientFillType? GradientType {
			get { return gradientType; }
			set {
				if (GradientType == value)
					return;
				gradientType = value;
				OnPropertyChanged("GradientType");
			}
		}
		public double? Degree {
			get { return degree; }
			set {
				if (Degree == value)
					return;
				degree = value;
				OnPropertyChanged("Degree");
			}
		}
		public int GradientIndex {
			get { return gradientIndex; }
			set {
				if (GradientIndex == value)
					return;
				gradientIndex = value;
				// Variants are rebuilt before any notification, so handlers already see variants
				// that match the new index.
				CreateGradientVariantInfos();
				OnPropertyChanged("GradientIndex");
				OnPropertyChanged("IsFirstGradientVariantVisible");
				OnPropertyChanged("IsSecondGradientVariantVisible");
				OnPropertyChanged("IsThirdGradientVariantVisible");
				OnPropertyChanged("IsFourthGradientVariantVisible");
			}
		}
		public Color FirstColor {
			get { return firstColor; }
			set {
				if (FirstColor == value)
					return;
				firstColor = value;
				OnPropertyChanged("FirstColor");
			}
		}
		public Color SecondColor {
			get { return secondColor; }
			set {
				if (SecondColor == value)
					return;
				secondColor = value;
				OnPropertyChanged("SecondColor");
			}
		}
		public GradientVariantInfo FirstGradientVariant { get; set; }
		public GradientVariantInfo SecondGradientVariant { get; set; }
		public GradientVariantInfo ThirdGradientVariant { get; set; }
		public GradientVariantInfo FourthGradientVariant { get; set; }
		public bool IsFirstGradientVariantVisible { get { return true; } }
		/// <summary>
		/// Index 5 shows only the first variant, index 4 shows all four, and other indexes,
		/// including -1, show the first three.
		/// </summary>
		public bool IsSecondGradientVariantVisible { get { return GradientIndex != 5; } }
		public bool IsThirdGradientVariantVisible { get { return GradientIndex != 5; } }
		public bool IsFourthGradientVariantVisible { get { return GradientIndex == 4; } }
		/// <summary>
		/// Set to true when the source gradient has exactly three stops.
		/// </summary>
		public bool IsSingleColorBothEnds { get; set; }
		public bool IsUpdateAllowed { get; set; }
		#endregion
		#region Methods
		void Initialize(MergedFillInfo fill) {
			// A non-gradient fill starts from zero convergence, a linear type, the default angle
			// and colors, and a stop count of 0, so the three-stop flag is false.
			if (fill.FillType == ModelFillType.Gradient)
				InitializeFromGradientFill(fill.GradientFill);
			else
				InitializeProperties(MergedConvergence.Create(0, 0, 0, 0), ModelGradientFillType.Linear, MergedGradientFill.DefaultDegree, 0, MergedGradientFill.DefaultFirstColor, MergedGradientFill.DefaultSecondColor);
		}
		void InitializeFromGradientFill(MergedGradientFill gradientFill) {
			DocumentModel documentModel = control.InnerControl.DocumentModel;
			int gradientStopsCount = gradientFill.GradientStops.Count;
			// A gradient with no stops falls back to the default angle instead of its stored one.
			double? degree = gradientStopsCount == 0 ? MergedGradientFill.DefaultDegree : gradientFill.Degree;
			Color firstColor = gradientFill.GetFirstStopColor(documentModel);
			Color secondColor = gradientFill.GetSecondStopColor(documentModel);
			InitializeProperties(gradientFill.Convergence, gradientFill.Type, degree, gradientStopsCount, firstColor, secondColor);
		}
		void InitializeProperties(MergedConvergence convergence, ModelGradientFillType? gradientType, double? degree, int stopsCount, Color firstColor, Color secondColor) {
			this.convergence = convergence;
			this.gradientType = gradientType;
			this.degree = degree;
			this.firstColor = firstColor;
			this.secondColor = secondColor;
			this.IsSingleColorBothEnds = stopsCount == 3;
		}
		void SetGradientIndex() {
			if (GradientType.HasValue) {
				if (GradientType == ModelGradientFillType.Linear) {
					// Linear angles map in pairs half a turn apart: 90/270 to 0, 0/180 to 1,
					// 45/225 to 2, and 135/315 to 3. Any other angle, or a null one, leaves the
					// index unchanged.
					if (Degree == 90 || Degree == 270) {
						GradientIndex = 0;
						return;
					}
					if (Degree == 0 || Degree == 180) {
						GradientIndex = 1;
						return;
					}
					if (Degree == 45 || Degree == 225) {
						GradientIndex = 2;
						return;
					}
					if (Degree == 135 || Degree == 315) {
						GradientIndex = 3;
						return;
					}
				} else {
					// For a non-linear type, convergence of 0.5 on all four sides selects 5, and
					// any other convergence selects 4.
					if (Convergence.Left == 0.5 && Convergence.Right == 0.5 && Convergence.Top == 0.5 && Convergence.Bottom == 0.5) {
						GradientIndex = 5;
						return;
					}
					GradientIndex = 4;
					return;
				}
			}
		}
		void CreateGradientVariantInfos() {
			double degree = GetDegree();
			// Example for index 2: GetDegree gives 45, so the variants are linear at 45, at 225,
			// and at 45 with the three-stop flag.
			if (gradientIndex == 0 || gradientIndex == 1 || gradientIndex == 2 || gradientIndex == 3) {
				FirstGradientVariant = CreateGradientInfo(0, 0, 0, 0, ModelGradientFillType.Linear, degree, false);
				SecondGradientVariant = CreateGradientInfo(0, 0, 0, 0, ModelGradientFillType.Linear, degree + 180, false);
				ThirdGradientVariant = CreateGradientInfo(0, 0, 0, 0, ModelGradientFillType.Linear, degree, true);
				FourthGradientVariant = null;
			} else
				if (gradientIndex == 4) {
					// The path variants take the angle from GetDegree, which is 0 for index 4.
					// They differ only in convergence, passed as left, top, right, bottom.
					FirstGradientVariant = CreateGradientInfo(0, 0, 0, 0, ModelGradientFillType.Path, degree, false);
					SecondGradientVariant = CreateGradientInfo(1, 0, 1, 0, ModelGradientFillType.Path, degree, false);
					ThirdGradientVariant = CreateGradientInfo(0, 1, 0, 1, ModelGradientFillType.Path, degree, false);
					FourthGradientVariant = CreateGradientInfo(1, 1, 1, 1, ModelGradientFillType.Path, degree, false);
				} else
					if (gradientIndex == 5) {
						FirstGradientVariant = CreateGradientInfo(0.5f, 0.5f, 0.5f, 0.5f, ModelGradientFillType.Path, degree, false);
						SecondGradientVariant = null;
						ThirdGradientVariant = null;
						FourthGradientVariant = null;
					}
		}
		/// <summary>
		/// Index 1 and the path indexes 4 and 5 fall through to 0.
		/// </summary>
		double GetDegree() {
			if (gradientIndex == 0)
				return 90;
			if (gradientIndex == 2)
				return 45;
			if (gradientIndex == 3)
				return 135;
			return 0;
		}
		/// <summary>
		/// Reads the gradient type and angle through Value, so it throws InvalidOperationException
		/// while either is null, as after the control-only constructor.
		/// </summary>
		public GradientVariantInfo CreateGradientInfo() {
			return CreateGradientInfo(this.convergence, this.gradientType.Value, this.degree.Value, this.IsSingleColorBothEnds);
		}
		/// <summary>
		/// Arguments arrive as left, top, right, bottom but are passed to MergedConvergence.Create
		/// as left, right, top, bottom.
		/// </summary>
		GradientVariantInfo CreateGradientInfo(float left, float top, float right, float bottom, ModelGradientFillType gradientType, double degree, bool isSingleColorBothEnds) {
			return CreateGradientInfo(MergedConvergence.Create(left, right, top, bottom), gradientType, degree, isSingleColorBothEnds);
		}
		GradientVariantInfo CreateGradientInfo(MergedConvergence convergence, ModelGradientFillType gradientType, double degree, bool isSingleColorBothEnds) {
			return new GradientVariantInfo(convergence, gradientType, degree, isSingleColorBothEnds);
		}
		#endregion
	}
	#endregion
	#region GradientVariantInfo
	/// <summary>
	/// Holds one preview gradient: convergence, type, angle and the three-stop flag, all settable
	/// after construction.
	/// </summary>
	public class GradientVariantInfo {
		public GradientVariantInfo(MergedConvergence convergence, ModelGradientFillType gradientType, double degree, bool isSingleColorBothEnds) {
			this.Convergence = convergence;
			this.GradientType = gradientType;
			this.Degree = degree;
			this.IsSingleColorBothEnds = isSingleColorBothEnds;
		}
		/// <summary>
		/// Reads Type and Degree through Value, so both must be set on the merged fill. The flag is
		/// true only for exactly three stops.
		/// </summary>
		public GradientVariantInfo(MergedGradientFill gradientFill)
			: this(gradientFill.Convergence, gradientFill.Type.Value, gradientFill.Degree.Value, gradientFill.GradientStops.Count == 3) {
		}
		/// <summary>
		/// Wraps the actual fill's convergence in a new MergedConvergence, so both constructors
		/// store the same convergence type.
		/// </summary>
		public GradientVariantInfo(IActualGradientFillInfo gradientFill)
			: this(new MergedConvergence(gradientFill.Convergence), gradientFill.Type, gradientFill.Degree, gradientFill.GradientStops.Count == 3) {
		}
		#region Properties
		public MergedConvergence Convergence { get; set; }
		public ModelGradientFillType GradientType { get; set; }
		public double Degree { get; set; }
		public bool IsSingleColorBothEnds { get; set; }
		#endregion
	}
	#endregion
}
