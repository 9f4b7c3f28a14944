/*
 * Backs the number page of a format-cells dialog. It builds lookup tables of currencies, locales
 * and calendar names and a flat list of the workbook's cached number formats, then hands format
 * building to a category generator obtained from the factory with this object as its parameters.
 * Each public setter stores its value in the explicit ICategoryNumberFormatGeneratorParameters
 * member the generator works from, asks the generator to rebuild the active format and captions,
 * and raises change notifications. Changing the category swaps the generator, so visibility flags
 * are read before and after the swap and only the ones that changed are announced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
namespace DevExpress.XtraSpreadsheet.Forms {
    #region IModel
    /// <summary>
    /// Serves both as the view model and as the parameter object passed to category generators:
    /// explicit interface properties hold the raw state, and the public properties wrap them with
    /// change checks, format rebuilding and notifications.
    /// </summary>
    public class FormatCellsNumberFormatViewModel : ViewModelBase, ICategoryNumberFormatGeneratorParameters {
        readonly WorkbookDataContext context;
        /// <summary>
        /// Keys are currency objects and values are their ToString text, used as display captions.
        /// </summary>
        readonly Dictionary<INumberFormatCurrency, string> currencies = new Dictionary<INumberFormatCurrency, string>();
        readonly Dictionary<CultureInfo, string> locales = new Dictionary<CultureInfo, string>();
        readonly Dictionary<NumberFormatCalendar, string> calendarNames = new Dictionary<NumberFormatCalendar, string>();
        /// <summary>
        /// customFormats and customCaptions are filled in step by AddFormat, so position i in one
        /// list matches position i in the other.
        /// </summary>
        readonly List<NumberFormat> customFormats = new List<NumberFormat>();
        readonly List<NumberFormatResult> customCaptions = new List<NumberFormatResult>();
        /// <summary>
        /// Replaced whenever NumberCategory changes; most computed properties below forward to
        /// whichever generator is current.
        /// </summary>
        CategoryNumberFormatGenerator categoryGenerator;
        NumberFormat numberFormat;
        string customFormatCode;
        int selectedCustomIndex;

        /// <summary>
        /// The lookup tables and custom format lists are filled before this object is passed to the
        /// factory, so they are populated by the time the generator receives it.
        /// </summary>
        public FormatCellsNumberFormatViewModel(NumberFormat numberFormat, WorkbookDataContext context) {
            Guard.ArgumentNotNull(context, "context");
            this.numberFormat = numberFormat;
            this.context = context;

            List<CultureInfo> languages = new List<CultureInfo>(LanguageIdToCultureConverter.GetAllLanguages());
            // The invariant culture is removed so the currency and locale loops never add it as an
            // ordinary entry; PopulateLocales may still add it once as the first locale key.
            languages.Remove(CultureInfo.InvariantCulture);

            // Both populate methods sort the same list in place, so the locale pass re-sorts it by
            // display name rather than relying on the currency order.
            PopulateCurrencies(languages);
            PopulateLocales(languages);
            PopulateCalendarNames();

            CreateCustomFormats();

            categoryGenerator = CategoryNumberFormatGeneratorFactory.Get(this);
            UpdateFormatCaptions();
            // Calendars is computed from the generator, so it can only be announced once the
            // generator exists.
            OnPropertyChanged("Calendars");
        }

        void PopulateCurrencies(List<CultureInfo> languages) {
            // Orders by currency symbol first and display name second; two cultures that share a
            // symbol end up ordered by their display names.
            languages.Sort(delegate (CultureInfo x, CultureInfo y) {
                int result = x.NumberFormat.CurrencySymbol.CompareTo(y.NumberFormat.CurrencySymbol);
                if (result != 0)
                    return result;
                return x.DisplayName.CompareTo(y.DisplayName);
            });

            string defaultCurrencySymbol = CategoryNumberFormatGeneratorFactory.GetDefaultCurrencySymbol(DataContext);
            // The "none" entry and the workbook's default symbol come before all culture entries.
            // Dictionary.Add throws if a key equal to an earlier one is added.
            AddCurrency(NumberFormatCurrencyNone.Instance);
            AddCurrency(new NumberFormatCurrencyString(defaultCurrencySymbol));

            List<string> iso = new List<string>();
            for (int i = 0; i < languages.Count; i++) {
                CultureInfo culture = languages[i];
                AddCurrency(new NumberFormatCurrencyCulture(culture));

                // Each ISO currency code is collected only once; several cultures mapping to the
                // same code add it a single time.
                string isoCurrencySymbol = new RegionInfo(culture.Name).ISOCurrencySymbol;
                if (!iso.Contains(isoCurrencySymbol))
                    iso.Add(isoCurrencySymbol);
            }

            // The distinct codes are sorted alphabetically and appended after every culture entry.
            iso.Sort();
            foreach (string symbol in iso)
                AddCurrency(new NumberFormatCurrency(symbol));
        }
        void AddCurrency(INumberFormatCurrency currency) {
            currencies.Add(currency, currency.ToString());
        }
        void PopulateLocales(List<CultureInfo> languages) {
            languages.Sort(delegate (CultureInfo x, CultureInfo y) {
                return x.DisplayName.CompareTo(y.DisplayName);
            });

            // When the context culture is not neutral, the invariant culture is used as the key,
            // but the caption is still the workbook culture's display name.
            CultureInfo current = context.Culture;
            if (!current.IsNeutralCulture)
                current = CultureInfo.InvariantCulture;
            locales.Add(current, DataContext.Culture.DisplayName);
            for (int i = 0; i < languages.Count; i++) {
                CultureInfo culture = languages[i];
                locales.Add(culture, culture.DisplayName);
            }
        }
        /// <summary>
        /// The Calendars getter indexes this map directly, so any calendar a generator reports must
        /// have an entry here or the lookup throws KeyNotFoundException.
        /// </summary>
        void PopulateCalendarNames() {
            calendarNames.Add(NumberFormatCalendar.GregorianArabic, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_GregorianArabic));
            calendarNames.Add(NumberFormatCalendar.GregorianLocalized, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_GregorianLocalized));
            calendarNames.Add(NumberFormatCalendar.GregorianMiddleEastFrench, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_GregorianMiddleEastFrench));
            calendarNames.Add(NumberFormatCalendar.GregorianTransliteratedEnglish, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_GregorianTransliteratedEnglish));
            calendarNames.Add(NumberFormatCalendar.GregorianTransliteratedFrench, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_GregorianTransliteratedFrench));
            calendarNames.Add(NumberFormatCalendar.GregorianUSEnglish, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_GregorianUSEnglish));
            calendarNames.Add(NumberFormatCalendar.Hijri, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_Hijri));
            calendarNames.Add(NumberFormatCalendar.Japanese, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_Japanese));
            calendarNames.Add(NumberFormatCalendar.Korean, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_Korean));
            calendarNames.Add(NumberFormatCalendar.ThaiBuddhist, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_ThaiBuddhist));
            calendarNames.Add(NumberFormatCalendar.UmAlQura, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberFormatCalendar_UmAlQura));
        }

        /// <summary>
        /// Appends blocks of cache indices in the order written here, not in numeric order, and
        /// then every entry from index 164 to the end of the cache. If the cache holds 164 entries
        /// or fewer, that last range is empty and the loop does not run.
        /// </summary>
        void CreateCustomFormats() {
            AddFormat(0, 4);
            AddFormat(37, 40);
            AddFormat(5, 11);
            AddFormat(48, 48);
            AddFormat(12, 22);
            AddFormat(45, 47);
            AddFormat(49, 49);
            AddFormat(41, 44);

            AddFormat(164, DataContext.Workbook.Cache.NumberFormatCache.Count - 1);

            // Replaces the caption of the first entry with the localized General designator
            // instead of its format string. This relies on the first AddFormat call having placed
            // cache index 0 at position 0.
            customCaptions[0] = new NumberFormatResult(DataContext.NumberFormatLocalizer.Localization.GeneralDesignator);
        }
        /// <summary>
        /// The range is inclusive at both ends; AddFormat(48, 48) adds exactly one format. Each
        /// caption is the format's local format string for this data context.
        /// </summary>
        void AddFormat(int startIndex, int endIndex) {
            NumberFormatCollection formats = DataContext.Workbook.Cache.NumberFormatCache;
            for (int i = startIndex; i <= endIndex; i++) {
                NumberFormat format = formats[i];
                customFormats.Add(format);
                customCaptions.Add(new NumberFormatResult(format.GetFormatStringLocal(DataContext)));
            }
        }
        #region Properties
        public WorkbookDataContext DataContext { get { return context; } }
        public DocumentModel DocumentModel { get { return context.Workbook; } }
        public Dictionary<CultureInfo, string> Locales { get { return locales; } }
        public Dictionary<INumberFormatCurrency, string> Currencies { get { return currencies; } }
        /// <summary>
        /// Forwards to the current generator, so the list it returns can change after each category
        /// switch.
        /// </summary>
        public List<NumberFormatResult> FormatCaptions { get { return categoryGenerator.FormatCaptions; } }
        public List<NumberFormat> CustomFormats { get { return customFormats; } }
        public List<NumberFormatResult> CustomCaptions { get { return customCaptions; } }
        /// <summary>
        /// Casts this to the interface so the explicitly implemented parameter properties can be
        /// reached from inside the class.
        /// </summary>
        ICategoryNumberFormatGeneratorParameters Parameters { get { return this; } }
        #endregion
        #region Interface ICategoryNumberFormatGeneratorParameters

        public NumberFormat NumberFormat {
            get { return numberFormat; }
            // There is no equality check, so every assignment raises the sample-text notification,
            // because the sample depends on this format.
            set {
                numberFormat = value;
                OnPropertyChanged("NumberSampleText");
            }
        }

        /// <summary>
        /// Builds a new dictionary on each read, creating a separate generator for every category
        /// except None just to read its caption.
        /// </summary>
        public Dictionary<FormatNumberCategory, string> NumberCategoryCaptions {
            get {
                Dictionary<FormatNumberCategory, string> dictionary = new Dictionary<FormatNumberCategory, string>();
                foreach (FormatNumberCategory category in Enum.GetValues(typeof(FormatNumberCategory))) {
                    if (category != FormatNumberCategory.None)
                        dictionary.Add(category, CategoryNumberFormatGeneratorFactory.Get(category, this).CategoryCaption);
                }
                return dictionary;
            }
        }

        /// <summary>
        /// Rebuilt on each read from the current generator's calendar list; a null list gives an
        /// empty dictionary.
        /// </summary>
        public Dictionary<NumberFormatCalendar, string> Calendars {
            get {
                Dictionary<NumberFormatCalendar, string> result = new Dictionary<NumberFormatCalendar, string>();
                List<NumberFormatCalendar> supportedCalendars = categoryGenerator.Calendars;
                if (supportedCalendars != null)
                    supportedCalendars.ForEach(delegate (NumberFormatCalendar x) {
                        result.Add(x, calendarNames[x]);
                    });
                return result;
            }
        }
        public int SelectedCategoryIndex {
            // The index is the enum's integer value, so index 3 selects the category whose value
            // is 3 and the view's category list must follow enum order.
            get { return (int)categoryGenerator.Category; }
            set {
                NumberCategory = (FormatNumberCategory)value;
                OnPropertyChanged("SelectedCategoryIndex");
            }
        }
        public FormatNumberCategory NumberCategory {
            get { return categoryGenerator.Category; }
            set {
                if (NumberCategory == value)
                    return;
                // The visibility flags depend on the generator, so they are captured before it is
                // replaced and compared with the new values afterwards.
                bool oldNumberDescriptionVisible = NumberDescriptionVisible;
                bool oldNumberDecimalControlVisible = NumberDecimalControlVisible;
                bool oldNumberTypeControlVisible = NumberTypeControlVisible;
                bool oldNumberTypeControlLocaleVisible = NumberTypeControlLocaleVisible;
                bool oldNumberCustomControlVisible = NumberCustomControlVisible;
                bool oldNegativeNumbersVisible = NegativeNumbersVisible;
                bool oldUseThousandSeparatorVisible = UseThousandSeparatorVisible;
                bool oldSymbolListVisible = SymbolListVisible;
                bool oldCalendarVisible = CalendarVisible;
                bool oldInputDatesVisible = InputDatesVisible;
                // The new generator is created first so that UpdateNumberFormat and
                // UpdateFormatCaptions work against the new category.
                categoryGenerator = CategoryNumberFormatGeneratorFactory.Get(value, this);
                UpdateNumberFormat();
                UpdateFormatCaptions();

                // The custom index and code are saved before NumberCategory is announced and
                // restored afterwards, so a listener reacting to that notification cannot leave
                // them changed. Restoring through the interface setters raises their notifications
                // again.
                int oldSelectedCustomIndex = Parameters.SelectedCustomIndex;
                string oldCustomFormatCode = Parameters.CustomFormatCode;
                OnPropertyChanged("NumberCategory");
                Parameters.SelectedCustomIndex = oldSelectedCustomIndex;
                Parameters.CustomFormatCode = oldCustomFormatCode;

                OnPropertyChanged("NumberDescription");
                OnPropertyChanged("CategoryDescription");
                OnPropertyChanged("Calendars");
                // Each visibility notification is raised only when the flag actually changed
                // across the generator swap.
                if (oldNumberDescriptionVisible != NumberDescriptionVisible)
                    OnPropertyChanged("NumberDescriptionVisible");
                if (oldNumberDecimalControlVisible != NumberDecimalControlVisible)
                    OnPropertyChanged("NumberDecimalControlVisible");
                if (oldNumberTypeControlVisible != NumberTypeControlVisible)
                    OnPropertyChanged("NumberTypeControlVisible");
                if (oldNumberTypeControlLocaleVisible != NumberTypeControlLocaleVisible)
                    OnPropertyChanged("NumberTypeControlLocaleVisible");
                if (oldNumberCustomControlVisible != NumberCustomControlVisible)
                    OnPropertyChanged("NumberCustomControlVisible");
                if (oldUseThousandSeparatorVisible != UseThousandSeparatorVisible)
                    OnPropertyChanged("UseThousandSeparatorVisible");
                if (oldSymbolListVisible != SymbolListVisible)
                    OnPropertyChanged("SymbolListVisible");
                if (oldNegativeNumbersVisible != NegativeNumbersVisible)
                    OnPropertyChanged("NegativeNumbersVisible");
                if (oldCalendarVisible != CalendarVisible)
                    OnPropertyChanged("CalendarVisible");
                if (oldInputDatesVisible != InputDatesVisible)
                    OnPropertyChanged("InputDatesVisible");
            }
        }
        /// <summary>
        /// Plain storage read by the generator; the public Locale property adds the change
        /// handling.
        /// </summary>
        CultureInfo ICategoryNumberFormatGeneratorParameters.Locale { get; set; }
        public CultureInfo Locale {
            get { return Parameters.Locale; }
            set {
                if (Locale == value)
                    return;
                Parameters.Locale = value;
                OnPropertyChanged("Locale");

                UpdateNumberFormat();
                UpdateFormatCaptions();
                OnPropertyChanged("Calendars");
                // Every locale change resets the calendar through the public setter. That setter
                // rebuilds the format again only if the calendar was not already
                // GregorianLocalized.
                Calendar = NumberFormatCalendar.GregorianLocalized;
                OnPropertyChanged("CalendarVisible");
                // Written to a static member of the generator class, so the last chosen locale
                // outlives this view model instance.
                CategoryNumberFormatGenerator.cachedLocale = value;
            }
        }
        NumberFormatCalendar ICategoryNumberFormatGeneratorParameters.Calendar { get; set; }
        public NumberFormatCalendar Calendar {
            get { return Parameters.Calendar; }
            set {
                if (Calendar == value)
                    return;
                Parameters.Calendar = value;
                OnPropertyChanged("Calendar");

                UpdateNumberFormat();
                UpdateFormatCaptions();
                // If the new calendar's generator hides the input-dates option, the flag is forced
                // off. That setter rebuilds the format when the flag was on.
                if (!InputDatesVisible)
                    InputDates = false;
                OnPropertyChanged("InputDatesVisible");
                // Stored statically on the generator class, like the locale.
                CategoryNumberFormatGenerator.cachedCalendar = value;
            }
        }
        bool ICategoryNumberFormatGeneratorParameters.InputDates { get; set; }
        public bool InputDates {
            get { return Parameters.InputDates; }
            set {
                if (InputDates == value)
                    return;
                Parameters.InputDates = value;
                OnPropertyChanged("InputDates");

                // Only the format is rebuilt here; the captions are left as they are.
                UpdateNumberFormat();
            }
        }
        INumberFormatCurrency ICategoryNumberFormatGeneratorParameters.Currency { get; set; }
        public INumberFormatCurrency Currency {
            get { return Parameters.Currency; }
            set {
                if (Currency == value)
                    return;
                Parameters.Currency = value;
                // The format is rebuilt before the symbol notification and caption refresh, so
                // listeners see the new active format.
                UpdateNumberFormat();
                OnPropertyChanged("CurrencySymbol");
                UpdateFormatCaptions();
            }
        }
        bool ICategoryNumberFormatGeneratorParameters.UseThousandSeparator { get; set; }
        public bool UseThousandSeparator {
            get { return Parameters.UseThousandSeparator; }
            set {
                if (UseThousandSeparator == value)
                    return;
                Parameters.UseThousandSeparator = value;
                UpdateNumberFormat();
                OnPropertyChanged("UseThousandSeparator");
                UpdateFormatCaptions();
            }
        }

        int ICategoryNumberFormatGeneratorParameters.DecimalPlaces { get; set; }
        public int DecimalPlaces {
            get { return Parameters.DecimalPlaces; }
            set {
                if (DecimalPlaces == value)
                    return;
                Parameters.DecimalPlaces = value;
                UpdateNumberFormat();
                OnPropertyChanged("DecimalPlaces");
                UpdateFormatCaptions();
            }
        }
        /// <summary>
        /// No equality check, so each assignment raises SelectedCustomIndex, including the restore
        /// done in NumberCategory.
        /// </summary>
        int ICategoryNumberFormatGeneratorParameters.SelectedCustomIndex {
            get { return selectedCustomIndex; }
            set {
                selectedCustomIndex = value;
                OnPropertyChanged("SelectedCustomIndex");
            }
        }
        public int SelectedCustomIndex {
            get { return Parameters.SelectedCustomIndex; }
            set {
                if (SelectedCustomIndex == value)
                    return;
                // An index outside the current FormatCaptions, or no captions at all, clears the
                // custom code to an empty string. Otherwise the code is copied from that caption's
                // text; for example, -1 gives an empty code.
                if (value < 0 || FormatCaptions == null || value >= FormatCaptions.Count)
                    Parameters.CustomFormatCode = string.Empty;
                else
                    Parameters.CustomFormatCode = FormatCaptions[value].Text;
                // The code is set before the index, so the generator sees both values by the time
                // UpdateNumberFormat runs.
                Parameters.SelectedCustomIndex = value;
                UpdateNumberFormat();
            }
        }
        int ICategoryNumberFormatGeneratorParameters.SelectedNumberIndex { get; set; }
        public int SelectedNumberIndex {
            get { return Parameters.SelectedNumberIndex; }
            set {
                if (SelectedNumberIndex == value)
                    return;
                Parameters.SelectedNumberIndex = value;
                UpdateNumberFormat();
                OnPropertyChanged("SelectedNumberIndex");
            }
        }
        int ICategoryNumberFormatGeneratorParameters.SelectedTypeIndex { get; set; }
        public int SelectedTypeIndex {
            get { return Parameters.SelectedTypeIndex; }
            set {
                if (SelectedTypeIndex == value)
                    return;
                Parameters.SelectedTypeIndex = value;
                UpdateNumberFormat();
                OnPropertyChanged("SelectedTypeIndex");
            }
        }
        string ICategoryNumberFormatGeneratorParameters.CustomFormatCode {
            get { return customFormatCode; }
            set {
                customFormatCode = value;
                OnPropertyChanged("CustomFormatCode");
            }
        }
        public string CustomFormatCode {
            get { return Parameters.CustomFormatCode; }
            set {
                if (CustomFormatCode == value)
                    return;
                Parameters.CustomFormatCode = value;
                // A typed code clears the list selection to -1 so no caption appears selected, and
                // then the format is rebuilt from the typed code.
                Parameters.SelectedCustomIndex = -1;
                UpdateNumberFormat();
            }
        }
        /// <summary>
        /// These flags all forward to the current generator, which is why NumberCategory snapshots
        /// them around a generator swap.
        /// </summary>
        public bool NumberDescriptionVisible { get { return categoryGenerator.NumberDescriptionVisible; } }
        public bool NumberDecimalControlVisible { get { return categoryGenerator.DecimalControlVisible; } }
        public bool NumberTypeControlVisible { get { return categoryGenerator.TypeControlVisible; } }
        public bool NumberTypeControlLocaleVisible { get { return categoryGenerator.TypeControlLocaleVisible; } }
        public bool NumberCustomControlVisible { get { return categoryGenerator.CustomControlVisible; } }
        public bool UseThousandSeparatorVisible { get { return categoryGenerator.UseThousandSeparatorVisible; } }
        public bool SymbolListVisible { get { return categoryGenerator.SymbolListVisible; } }
        public bool NegativeNumbersVisible { get { return categoryGenerator.NegativeNumbersVisible; } }
        public bool CalendarVisible { get { return categoryGenerator.CalendarVisible; } }
        public bool InputDatesVisible { get { return categoryGenerator.InputDatesVisible; } }
        public string NumberDescription { get { return categoryGenerator.NumberDescription; } }
        public string CategoryDescription { get { return categoryGenerator.CategoryDescription; } }
        #endregion
        public string NumberSampleText {
            get {
                // Without a format the sample is empty. Otherwise the active cell of the active
                // sheet is formatted with the chosen format and empty parameters.
                if (NumberFormat == null)
                    return string.Empty;
                Worksheet sheet = DocumentModel.ActiveSheet;
                CellPosition position = sheet.Selection.ActiveCell;
                ICell cell = sheet.GetCellForFormatting(position.Column, position.Row);
                return cell.GetFormatResultCore(NumberFormat, NumberFormatParameters.Empty).Text;
            }
        }

        void UpdateNumberFormat() {
            // The generator recomputes its formats from the current parameters before ActiveFormat
            // is read.
            this.categoryGenerator.Update();
            // Keeps the type index within range; for example, index 5 with three formats falls
            // back to 0. That setter calls this method again once, and on that pass the check
            // succeeds.
            if (this.categoryGenerator.TypeControlVisible && this.categoryGenerator.Formats.Count <= SelectedTypeIndex)
                SelectedTypeIndex = 0;
            // Assigned through the property so the sample-text notification is raised.
            NumberFormat = this.categoryGenerator.ActiveFormat;
        }
        void UpdateFormatCaptions() {
            this.categoryGenerator.UpdateCaptions();
            // The number and type indices are saved before the captions list is announced and then
            // put back through the setters, so whatever a listener does to the selection on reload
            // is undone. If they differ, the setters rebuild the format.
            int number = SelectedNumberIndex;
            int type = SelectedTypeIndex;
            OnPropertyChanged("FormatCaptions");
            SelectedNumberIndex = number;
            SelectedTypeIndex = type;
        }
    }
    #endregion
}
