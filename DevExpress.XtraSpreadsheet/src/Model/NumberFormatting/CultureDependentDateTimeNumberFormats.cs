/*
 * Supplies one shared instance for each of eight built-in date and time formats whose pattern text
 * depends on the culture. Each class only tells the CultureDependentDateTimeNumberFormat base
 * which table of format strings to use, through its FormatStringTable override. The tables
 * themselves are inherited members and are not defined here. The four time classes also report
 * IsTimeFormat as true.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
    /// <summary>
    /// Derives from DayMonthNumberFormat rather than from the culture-dependent base and swaps only
    /// the table. The new Instance hides DayMonthNumberFormat.Instance, so the static type used to
    /// reach Instance decides which object comes back.
    /// </summary>
    public class DayMonthYearNumberFormat : DayMonthNumberFormat {
        private DayMonthYearNumberFormat() : base() { }
        public new static DayMonthYearNumberFormat Instance = new DayMonthYearNumberFormat();
        protected override Dictionary<string, string> FormatStringTable { get { return DayMonthYear; } }
    }

    public class DayMonthNumberFormat : CultureDependentDateTimeNumberFormat {
        /// <summary>
        /// Protected rather than private so DayMonthYearNumberFormat can chain to it.
        /// </summary>
        protected DayMonthNumberFormat() { }
        protected override Dictionary<string, string> FormatStringTable { get { return DayMonth; } }
        public static DayMonthNumberFormat Instance = new DayMonthNumberFormat();
    }

    public class MonthYearNumberFormat : CultureDependentDateTimeNumberFormat {
        private MonthYearNumberFormat() { }
        protected override Dictionary<string, string> FormatStringTable { get { return MonthYear; } }
        public static MonthYearNumberFormat Instance = new MonthYearNumberFormat();
    }

    public class ShortTimeAmPmNumberFormat : CultureDependentDateTimeNumberFormat {
        private ShortTimeAmPmNumberFormat() { }
        protected override Dictionary<string, string> FormatStringTable { get { return ShortTimeAmPm; } }
        public static ShortTimeAmPmNumberFormat Instance = new ShortTimeAmPmNumberFormat();

        /// <summary>
        /// Marks this format as showing a time of day; the other three time classes below do the
        /// same, while the date and full date-time classes keep the inherited value.
        /// </summary>
        public override bool IsTimeFormat { get { return true; } }
    }

    public class LongTimeAmPmNumberFormat : CultureDependentDateTimeNumberFormat {
        private LongTimeAmPmNumberFormat() { }
        protected override Dictionary<string, string> FormatStringTable { get { return LongTimeAmPm; } }
        public static LongTimeAmPmNumberFormat Instance = new LongTimeAmPmNumberFormat();

        public override bool IsTimeFormat { get { return true; } }
    }

    public class ShortTimeNumberFormat : CultureDependentDateTimeNumberFormat {
        private ShortTimeNumberFormat() { }
        protected override Dictionary<string, string> FormatStringTable { get { return ShortTime; } }
        public static ShortTimeNumberFormat Instance = new ShortTimeNumberFormat();

        public override bool IsTimeFormat { get { return true; } }
    }

    public class LongTimeNumberFormat : CultureDependentDateTimeNumberFormat {
        private LongTimeNumberFormat() { }
        protected override Dictionary<string, string> FormatStringTable { get { return LongTime; } }
        public static LongTimeNumberFormat Instance = new LongTimeNumberFormat();

        public override bool IsTimeFormat { get { return true; } }
    }

    public class FullDateTimeNumberFormat : CultureDependentDateTimeNumberFormat {
        private FullDateTimeNumberFormat() { }
        protected override Dictionary<string, string> FormatStringTable { get { return FullDateTime; } }
        public static FullDateTimeNumberFormat Instance = new FullDateTimeNumberFormat();
    }
}
