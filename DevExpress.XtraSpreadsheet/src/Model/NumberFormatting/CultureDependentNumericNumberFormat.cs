/*
 * Builds culture-dependent currency and accounting number formats by running a format generator
 * with fixed settings, and caches the generated NumberFormat per culture. The constructor
 * generates one format for the context's current culture and one for the invariant culture.
 * GetActualFormat then returns the invariant copy or the cached copy, or regenerates when the
 * culture changes; import/export mode builds a fresh format from a mixed culture each time. Each
 * subclass is a lazily created singleton that picks decimals, currency, a selected index and, for
 * 41 to 44, the accounting generator.
 */
using System.Globalization;

namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
    public abstract class CultureDependentNumericNumberFormat : CultureDependentNumberFormat {
        /// <summary>
        /// Culture the cached actual format was generated for; GetActualFormat compares it with ==,
        /// which for CultureInfo is reference equality.
        /// </summary>
        CultureInfo lastCulture;
        /// <summary>
        /// Generated once in the constructor and returned whenever the context culture is
        /// CultureInfo.InvariantCulture, without touching the per-culture cache.
        /// </summary>
        NumberFormat invariantFormat;
        NumberFormat actual;

        /// <summary>
        /// Order matters: lastCulture and actual are set for the context culture first, and the
        /// invariant format is then built by temporarily pushing the invariant culture, which
        /// leaves the context culture as it was.
        /// </summary>
        protected CultureDependentNumericNumberFormat(WorkbookDataContext context) {
            this.lastCulture = context.Culture;
            this.actual = GetActualFormatCore(context);
            this.invariantFormat = GetActualFormatCore(CultureInfo.InvariantCulture, context);
        }

        protected override NumberFormat Actual { get { return actual; } }

        /// <summary>
        /// Defaults shared by the subclasses: no decimals, no currency, index 0; each subclass
        /// overrides only the ones it changes.
        /// </summary>
        protected virtual bool HasDecimalPlaces { get { return false; } }
        protected virtual bool HasCurrency { get { return false; } }
        protected virtual int SelectedIndex { get { return 0; } }

        protected override NumberFormat GetActualFormat(WorkbookDataContext context) {
            // Import/export results are built fresh on every call and never stored in actual or
            // lastCulture, so they do not leak into later formatting outside that mode.
            if (context.ImportExportMode) {
                CultureInfo importExportCulture = GetImportExportCulture(context);
                return GetActualFormatCore(importExportCulture, context);
            }

            if (context.Culture == CultureInfo.InvariantCulture)
                return invariantFormat;

            // Cache hit only for the same CultureInfo object as the last regeneration; a different
            // object describing the same culture still causes a rebuild.
            if (lastCulture == context.Culture)
                return actual;

            // Cache miss: remember the new culture and replace the cached format. Only one
            // non-invariant culture is kept, so switching back and forth between two cultures
            // regenerates each time.
            lastCulture = context.Culture;
            return actual = GetActualFormatCore(context);
        }

        /// <summary>
        /// Returns a writable copy of the context culture whose currency symbol and positive and
        /// negative currency patterns come from the workbook's culture; all other number settings
        /// stay those of the context culture. Cloning keeps context.Culture itself unchanged.
        /// </summary>
        CultureInfo GetImportExportCulture(WorkbookDataContext context) {
            CultureInfo result = context.Culture.Clone() as CultureInfo;
            CultureInfo defaultCulture = context.Workbook.Culture;
            result.NumberFormat.CurrencySymbol = defaultCulture.NumberFormat.CurrencySymbol;
            result.NumberFormat.CurrencyPositivePattern = defaultCulture.NumberFormat.CurrencyPositivePattern;
            result.NumberFormat.CurrencyNegativePattern = defaultCulture.NumberFormat.CurrencyNegativePattern;
            return result;
        }

        NumberFormat GetActualFormatCore(CultureInfo culture, WorkbookDataContext context) {
            // The push is paired with the pop in finally so the context culture is restored even
            // if generation throws.
            context.PushCulture(culture);
            try {
                return GetActualFormatCore(context);
            } finally {
                context.PopCulture();
            }
        }

        NumberFormat GetActualFormatCore(WorkbookDataContext context) {
            // Passes null as the first argument and fills the settings from the virtual
            // properties: DecimalPlaces becomes 2 or 0, Currency becomes the context's default
            // currency symbol or none, and SelectedNumberIndex is passed through. For example,
            // CultureDependentNumericNumberFormat7 asks for 2 decimals, a currency symbol and
            // index 2.
            Forms.CategoryNumberFormatGeneratorParameters parameters = new Forms.CategoryNumberFormatGeneratorParameters(null, context);
            parameters.DecimalPlaces = HasDecimalPlaces ? 2 : 0;
            parameters.Currency = HasCurrency ? new Forms.NumberFormatCurrencyString(Forms.CategoryNumberFormatGeneratorFactory.GetDefaultCurrencySymbol(context)) : Forms.NumberFormatCurrencyNone.Instance;
            parameters.SelectedNumberIndex = SelectedIndex;
            // CreateGenerator picks the generator kind; ActiveFormat is read only after Update has
            // run with these settings.
            Forms.AccountingCategoryNumberFormatGenerator generator = CreateGenerator(parameters);
            generator.ConvertFormatsToVolatile = false;
            generator.Update();
            return generator.ActiveFormat;
        }
        /// <summary>
        /// Default is the currency generator; CultureDependentNumericNumberFormat41 to 44 override
        /// this to use the accounting generator.
        /// </summary>
        protected virtual Forms.AccountingCategoryNumberFormatGenerator CreateGenerator(Forms.CategoryNumberFormatGeneratorParameters parameters) {
            return new Forms.CurrencyCategoryNumberFormatGenerator(parameters);
        }

        /// <summary>
        /// Equality is identity and the constant hash is consistent with it: two distinct instances
        /// are unequal even with identical settings.
        /// </summary>
        public override int GetHashCode() { return 1; }
        public override bool Equals(object obj) { return this == obj; }
    }

    public class CultureDependentNumericNumberFormat5 : CultureDependentNumericNumberFormat {
        /// <summary>
        /// Hides the inherited Instance member; stays null until Initialize is called.
        /// </summary>
        public new static CultureDependentNumericNumberFormat5 Instance;
        /// <summary>
        /// Creates the instance on the first call only; later calls ignore their context argument
        /// and return the existing object, which follows later cultures through GetActualFormat.
        /// Every subclass below repeats this pattern.
        /// </summary>
        public static CultureDependentNumericNumberFormat5 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat5(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat5(WorkbookDataContext context) : base(context) { }

        /// <summary>
        /// Currency symbol, no decimals, selected index 2.
        /// </summary>
        protected override bool HasCurrency { get { return true; } }
        protected override int SelectedIndex { get { return 2; } }
    }

    public class CultureDependentNumericNumberFormat6 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat6 Instance;
        public static CultureDependentNumericNumberFormat6 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat6(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat6(WorkbookDataContext context) : base(context) { }

        /// <summary>
        /// Same as 5 but with selected index 3.
        /// </summary>
        protected override bool HasCurrency { get { return true; } }
        protected override int SelectedIndex { get { return 3; } }
    }
    public class CultureDependentNumericNumberFormat7 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat7 Instance;
        public static CultureDependentNumericNumberFormat7 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat7(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat7(WorkbookDataContext context) : base(context) { }

        /// <summary>
        /// Currency symbol with 2 decimal places and index 2; 8 below differs only in using index
        /// 3.
        /// </summary>
        protected override bool HasDecimalPlaces { get { return true; } }
        protected override bool HasCurrency { get { return true; } }
        protected override int SelectedIndex { get { return 2; } }
    }
    public class CultureDependentNumericNumberFormat8 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat8 Instance;
        public static CultureDependentNumericNumberFormat8 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat8(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat8(WorkbookDataContext context) : base(context) { }

        protected override bool HasDecimalPlaces { get { return true; } }
        protected override bool HasCurrency { get { return true; } }
        protected override int SelectedIndex { get { return 3; } }
    }

    public class CultureDependentNumericNumberFormat37 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat37 Instance;
        public static CultureDependentNumericNumberFormat37 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat37(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat37(WorkbookDataContext context) : base(context) { }

        /// <summary>
        /// No currency symbol and no decimals, index 2; 38 uses index 3, and 39 and 40 repeat the
        /// pair with 2 decimal places.
        /// </summary>
        protected override int SelectedIndex { get { return 2; } }
    }
    public class CultureDependentNumericNumberFormat38 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat38 Instance;
        public static CultureDependentNumericNumberFormat38 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat38(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat38(WorkbookDataContext context) : base(context) { }

        protected override int SelectedIndex { get { return 3; } }
    }
    public class CultureDependentNumericNumberFormat39 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat39 Instance;
        public static CultureDependentNumericNumberFormat39 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat39(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat39(WorkbookDataContext context) : base(context) { }

        protected override bool HasDecimalPlaces { get { return true; } }
        protected override int SelectedIndex { get { return 2; } }
    }
    public class CultureDependentNumericNumberFormat40 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat40 Instance;
        public static CultureDependentNumericNumberFormat40 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat40(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat40(WorkbookDataContext context) : base(context) { }

        protected override bool HasDecimalPlaces { get { return true; } }
        protected override int SelectedIndex { get { return 3; } }
    }

    public class CultureDependentNumericNumberFormat41 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat41 Instance;
        public static CultureDependentNumericNumberFormat41 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat41(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat41(WorkbookDataContext context) : base(context) { }

        /// <summary>
        /// Accounting generator with the defaults: no currency symbol, no decimals, index 0. 42
        /// adds a currency symbol, 43 adds 2 decimals, and 44 adds both.
        /// </summary>
        protected override Forms.AccountingCategoryNumberFormatGenerator CreateGenerator(Forms.CategoryNumberFormatGeneratorParameters parameters) {
            return new Forms.AccountingCategoryNumberFormatGenerator(parameters);
        }
    }
    public class CultureDependentNumericNumberFormat42 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat42 Instance;
        public static CultureDependentNumericNumberFormat42 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat42(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat42(WorkbookDataContext context) : base(context) { }

        protected override bool HasCurrency { get { return true; } }
        protected override Forms.AccountingCategoryNumberFormatGenerator CreateGenerator(Forms.CategoryNumberFormatGeneratorParameters parameters) {
            return new Forms.AccountingCategoryNumberFormatGenerator(parameters);
        }
    }
    public class CultureDependentNumericNumberFormat43 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat43 Instance;
        public static CultureDependentNumericNumberFormat43 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat43(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat43(WorkbookDataContext context) : base(context) { }

        protected override bool HasDecimalPlaces { get { return true; } }
        protected override Forms.AccountingCategoryNumberFormatGenerator CreateGenerator(Forms.CategoryNumberFormatGeneratorParameters parameters) {
            return new Forms.AccountingCategoryNumberFormatGenerator(parameters);
        }
    }
    public class CultureDependentNumericNumberFormat44 : CultureDependentNumericNumberFormat {
        public new static CultureDependentNumericNumberFormat44 Instance;
        public static CultureDependentNumericNumberFormat44 Initialize(WorkbookDataContext context) {
            if (Instance == null)
                Instance = new CultureDependentNumericNumberFormat44(context);
            return Instance;
        }
        private CultureDependentNumericNumberFormat44(WorkbookDataContext context) : base(context) { }

        protected override bool HasDecimalPlaces { get { return true; } }
        protected override bool HasCurrency { get { return true; } }
        protected override Forms.AccountingCategoryNumberFormatGenerator CreateGenerator(Forms.CategoryNumberFormatGeneratorParameters parameters) {
            return new Forms.AccountingCategoryNumberFormatGenerator(parameters);
        }
    }
}
