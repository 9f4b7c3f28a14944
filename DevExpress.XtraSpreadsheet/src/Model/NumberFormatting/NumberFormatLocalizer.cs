/*
 * Builds, caches and switches the per-culture tables that map characters in a number format string
 * to their format meaning, and the reverse tables from meaning back to a character. Initialize
 * must run first: it builds the invariant localization, and SetCulture later reads the cached
 * fields and reuses a cached table or builds a new one. Each build takes the culture's separators
 * from CulturePatterns and picks a table of localized date and time letters by LCID. It then adds
 * the fixed format symbols and derives the reverse map. Finally it converts the culture's .NET
 * short date, long date and long time patterns into parsed NumberFormat objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
	/// <summary>
	/// Holds a one-slot cache for non-invariant cultures besides the permanent invariant entry.
	/// Building a localization for a third culture replaces the custom slot.
	/// </summary>
	public class NumberFormatLocalizer {
		/// <summary>
		/// The localization that Localization returns. During CreateLocalization it briefly points
		/// at the invariant entry while .NET patterns are parsed.
		/// </summary>
		NumberFormatLocalization currentLocalization;
		/// <summary>
		/// Set once by Initialize and never replaced afterwards, so switching back to the invariant
		/// culture needs no rebuild.
		/// </summary>
		NumberFormatLocalization cachedInvariantLocalization;
		/// <summary>
		/// Most recent localization built by CreateLocalization. After Initialize it is the same
		/// object as the invariant entry until another culture is requested.
		/// </summary>
		NumberFormatLocalization cachedCustomLocalization;
		public NumberFormatLocalizer() {
		}
		public NumberFormatLocalization Localization { get { return currentLocalization; } }
		public NumberFormatLocalization CachedCustomLocalization { get { return cachedCustomLocalization; } }
		public NumberFormatLocalization CachedInvariantLocalization { get { return cachedInvariantLocalization; } }
		/// <summary>
		/// Passing invariant=true makes this build fill all three fields, which every later
		/// SetCulture call relies on.
		/// </summary>
		public void Initialize(WorkbookDataContext context) {
			CreateLocalization(CultureInfo.InvariantCulture, context, true);
		}
		/// <summary>
		/// CultureInfo does not overload ==, so these checks compare references. Another
		/// CultureInfo instance with the same name misses all three and triggers a full rebuild.
		/// </summary>
		public void SetCulture(CultureInfo culture, WorkbookDataContext context) {
			if (currentLocalization.Culture == culture)
				return;
			// Checks the two caches before building, so switching between the invariant culture
			// and one custom culture costs nothing after the first build.
			if (cachedInvariantLocalization.Culture == culture) {
				currentLocalization = cachedInvariantLocalization;
				return;
			}
			if (cachedCustomLocalization.Culture == culture) {
				currentLocalization = cachedCustomLocalization;
				return;
			}
			CreateLocalization(culture, context);
		}
		/// <summary>
		/// Order matters: the new localization is published into the fields first, then the .NET
		/// date and time patterns are converted, and the result is written into that same object.
		/// </summary>
		void CreateLocalization(CultureInfo culture, WorkbookDataContext context, bool invariant = false) {
			CulturePatterns patterns = new CulturePatterns(culture);
			NumberFormatLocalization localization = CreateLocalization(culture, patterns);
			// This overwrites the single custom cache slot, even when an invariant build is in
			// progress.
			this.currentLocalization = this.cachedCustomLocalization = localization;
			if (invariant)
				this.cachedInvariantLocalization = localization;
			// While SetNetFormats parses the converted patterns, Localization exposes the
			// invariant table. The converted patterns use invariant letters such as d, M, y, h and
			// AM/PM, so any parsing that reads Localization interprets them that way.
			this.currentLocalization = this.cachedInvariantLocalization;
			try {
				patterns.SetNetFormats(localization, context);
			}
			finally {
				// The finally block restores the new localization even if pattern parsing throws,
				// so Localization never stays on the temporary invariant value.
				this.currentLocalization = localization;
			}
		}
		NumberFormatLocalization CreateLocalization(CultureInfo culture, CulturePatterns patterns) {
			string generalDesignator;
			// A neutral culture is replaced by a specific one for picking the designator table.
			// The original culture is still stored alongside it in the result.
			CultureInfo specificCulture = culture.IsNeutralCulture ? CultureInfoExtensions.CreateSpecificCulture(culture.Name) : culture;
			Dictionary<char, NumberFormatDesignator> designators = GenerateDesignators(culture, specificCulture, patterns, out generalDesignator);
			Dictionary<NumberFormatDesignator, char> chars = GenerateChars(designators);
			return new NumberFormatLocalization(culture, specificCulture, generalDesignator, designators, chars);
		}
		/// <summary>
		/// Insertion order decides conflicts. Separators go in first and OR flags together,
		/// localized letters go in only where the character is free, and the fixed symbols mostly
		/// go in only where free. '#', '0' and ';' are the exception: they always overwrite, and
		/// the general letter is OR-ed onto whatever is already there.
		/// </summary>
		Dictionary<char, NumberFormatDesignator> GenerateDesignators(CultureInfo culture, CultureInfo specificCulture, CulturePatterns patterns, out string generalDesignator) {
			Dictionary<char, NumberFormatDesignator> designators = new Dictionary<char, NumberFormatDesignator>();
			// A null separator is skipped. If two separators share a character, the flags combine;
			// for example, a '/' date separator ends up as DateSeparator|FractionOrDateSeparator
			// after the next lines.
			AddSeparator(designators, patterns.DecimalSeparator, NumberFormatDesignator.DecimalSeparator);
			AddSeparator(designators, patterns.GroupSeparator, NumberFormatDesignator.GroupSeparator);
			AddSeparator(designators, patterns.DateSeparator, NumberFormatDesignator.DateSeparator);
			AddSeparator(designators, patterns.TimeSeparator, NumberFormatDesignator.TimeSeparator);
			AddSeparator(designators, '/', NumberFormatDesignator.FractionOrDateSeparator);
			// The localized table is chosen from the specific culture, so a neutral culture shares
			// the table of the specific culture derived from its name.
			Designators localizedDesignators = Generate(specificCulture);
			generalDesignator = localizedDesignators.GeneralDesignator;
			// Each letter is registered in both cases unless either case is already taken. A
			// culture whose separator is a letter therefore blocks that localized letter.
			foreach (Designator designator in localizedDesignators.Values)
				AddSymbolIfNotExistsLowerUpper(designators, designator.Key, designator.Value);
			AddSymbolIfNotExists(designators, '上', NumberFormatDesignator.AmPmChinese);
			AddSymbolIfNotExists(designators, '*', NumberFormatDesignator.Asterisk);
			AddSymbolIfNotExists(designators, '@', NumberFormatDesignator.At);
			AddSymbolIfNotExists(designators, '\\', NumberFormatDesignator.Backslash);
			AddSymbolIfNotExists(designators, '[', NumberFormatDesignator.Bracket);
			// Plain assignment rather than add-if-absent, so these three characters keep their
			// fixed meaning even if a culture separator used them.
			designators['#'] = NumberFormatDesignator.DigitEmpty;
			AddSymbolIfNotExists(designators, '?', NumberFormatDesignator.DigitSpace);
			designators['0'] = NumberFormatDesignator.DigitZero;
			designators[';'] = NumberFormatDesignator.EndOfPart;
			AddSymbolIfNotExists(designators, 'e', NumberFormatDesignator.InvariantYear);
			AddSymbolIfNotExists(designators, 'E', NumberFormatDesignator.Exponent);
			AddSymbolIfNotExists(designators, '%', NumberFormatDesignator.Percent);
			AddSymbolIfNotExists(designators, '\"', NumberFormatDesignator.Quote);
			AddSymbolIfNotExistsLowerUpper(designators, 'b', NumberFormatDesignator.ThaiYear);
			AddSymbolIfNotExists(designators, '_', NumberFormatDesignator.Underline);
			// Only the first character of the localized General name is used, in its given case
			// and in lowercase. With "General", 'G' and 'g' already hold JapaneseEra, so both
			// become JapaneseEra|General. With "Standard" under the French table, 's' and 'S'
			// become Second|General.
			char generalChar = generalDesignator[0];
			AddSymbol(designators, generalChar, NumberFormatDesignator.General);
			AddSymbol(designators, char.ToLowerInvariant(generalChar), NumberFormatDesignator.General);
			return designators;
		}
		/// <summary>
		/// Inverts the character table. For each listed single flag, the first character met while
		/// enumerating keeps it. In the invariant table, 'a' and 'A' both carry AmPm|DayOfWeek, and
		/// whichever comes first becomes the character for both flags.
		/// </summary>
		Dictionary<NumberFormatDesignator, char> GenerateChars(Dictionary<char, NumberFormatDesignator> designators) {
			Dictionary<NumberFormatDesignator, char> chars = new Dictionary<NumberFormatDesignator, char>();
			foreach (char symbol in designators.Keys) {
				NumberFormatDesignator designator = designators[symbol];
				// Records whether any listed flag matched. A character whose value contains none
				// of them is stored under its whole value instead.
				bool result = false;
				result |= AddDesignator(chars, designator, NumberFormatDesignator.AmPm, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.Year, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.InvariantYear, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.Month, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.Minute, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.DateSeparator, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.DecimalSeparator, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.FractionOrDateSeparator, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.GroupSeparator, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.TimeSeparator, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.Day, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.Second, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.General, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.JapaneseEra, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.DayOfWeek, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.Hour, symbol);
				result |= AddDesignator(chars, designator, NumberFormatDesignator.ThaiYear, symbol);
				// Dictionary.Add throws if that whole value was already mapped by an earlier
				// character. Values like DigitZero or Percent occur under one character only.
				if (!result)
					chars.Add(designator, symbol);
			}
			return chars;
		}
		/// <summary>
		/// Returns true whenever the flag is present, even if the map already had that flag, so the
		/// caller does not also add the whole value.
		/// </summary>
		bool AddDesignator(Dictionary<NumberFormatDesignator, char> chars, NumberFormatDesignator designator, NumberFormatDesignator symbolDesignator, char symbol) {
			// Treats NumberFormatDesignator as bit flags: a nonzero AND means this character
			// carries the flag.
			if ((designator & symbolDesignator) > 0) {
				if (!chars.ContainsKey(symbolDesignator))
					chars.Add(symbolDesignator, symbol);
				return true;
			}
			return false;
		}
		void AddSeparator(Dictionary<char, NumberFormatDesignator> designators, char? separator, NumberFormatDesignator designator) {
			if (separator != null)
				AddSymbol(designators, separator.Value, designator);
		}
		/// <summary>
		/// Merges flags onto an existing entry instead of replacing it. This is how a character can
		/// mean both a separator and General.
		/// </summary>
		void AddSymbol(Dictionary<char, NumberFormatDesignator> designators, char symbol, NumberFormatDesignator designator) {
			if (designators.ContainsKey(symbol))
				designators[symbol] |= designator;
			else
				designators.Add(symbol, designator);
		}
		/// <summary>
		/// Callers pass lowercase letters with a distinct uppercase form. If the two cases were the
		/// same character, the second Add would hit the same key and throw.
		/// </summary>
		static void AddSymbolIfNotExistsLowerUpper(Dictionary<char, NumberFormatDesignator> designators, char symbol, NumberFormatDesignator designator) {
			char upperSymbol = char.ToUpperInvariant(symbol);
			if (!designators.ContainsKey(symbol) && !designators.ContainsKey(upperSymbol)) {
				designators.Add(symbol, designator);
				designators.Add(upperSymbol, designator);
			}
		}
		static void AddSymbolIfNotExists(Dictionary<char, NumberFormatDesignator> designators, char symbol, NumberFormatDesignator designator) {
			if (!designators.ContainsKey(symbol))
				designators.Add(symbol, designator);
		}
		/// <summary>
		/// Maps the specific culture's LCID to one of the designator tables with a chain of
		/// equality checks. Any LCID not listed falls back to the invariant table.
		/// </summary>
		static Designators Generate(CultureInfo specificCulture) {
			int lcid = specificCulture.GetLCID();
			if (lcid == 0x007f)
				return InvariantDesignators();
			if (lcid == 0x046d)
				return RussianDesignators();
			if (lcid == 0x0423)
				return RussianDesignators();
			if (lcid == 0x043f)
				return RussianDesignators();
			if (lcid == 0x0419)
				return RussianDesignators();
			if (lcid == 0x0485)
				return RussianDesignators();
			if (lcid == 0x0444)
				return RussianDesignators();
			if (lcid == 0x0843)
				return RussianDesignators();
			if (lcid == 0x0443)
				return RussianDesignators();
			if (lcid == 0x0484)
				return FrenchDesignators();
			if (lcid == 0x047e)
				return FrenchDesignators();
			if (lcid == 0x0483)
				return FrenchDesignators();
			if (lcid == 0x080c)
				return FrenchDesignators();
			if (lcid == 0x0c0c)
				return FrenchDesignators();
			if (lcid == 0x040c)
				return FrenchDesignators();
			if (lcid == 0x100c)
				return FrenchDesignators();
			if (lcid == 0x0482)
				return FrenchDesignators();
			if (lcid == 0x042d)
				return SpanishDesignators();
			if (lcid == 0x0403)
				return SpanishDesignators();
			if (lcid == 0x0456)
				return SpanishDesignators();
			if (lcid == 0x080a)
				return SpanishDesignators();
			if (lcid == 0x0c0a)
				return SpanishDesignators();
			if (lcid == 0x0803)
				return SpanishDesignators();
			if (lcid == 0x0416)
				return PortugueseBrazilDesignators();
			if (lcid == 0x0816)
				return PortuguesePortugalDesignators();
			if (lcid == 0x0405)
				return CzechDesignators();
			if (lcid == 0x0406)
				return DanishDesignators();
			if (lcid == 0x0414)
				return DanishDesignators();
			if (lcid == 0x0814)
				return DanishDesignators();
			if (lcid == 0x103b)
				return DanishDesignators();
			if (lcid == 0x143b)
				return DanishDesignators();
			if (lcid == 0x043b)
				return DanishDesignators();
			if (lcid == 0x083b)
				return DanishDesignators();
			if (lcid == 0x183b)
				return DanishDesignators();
			if (lcid == 0x1c3b)
				return DanishDesignators();
			if (lcid == 0x041d)
				return DanishDesignators();
			if (lcid == 0x0813)
				return DutchDesignators();
			if (lcid == 0x0413)
				return DutchDesignators();
			if (lcid == 0x0462)
				return DutchDesignators();
			if (lcid == 0x040b)
				return FinnishDesignators();
			if (lcid == 0x243b)
				return FinnishDesignators();
			if (lcid == 0x0c3b)
				return FinnishDesignators();
			if (lcid == 0x203b)
				return FinnishDesignators();
			if (lcid == 0x081d)
				return FinnishDesignators();
			if (lcid == 0x0c07)
				return GermanDesignators();
			if (lcid == 0x0407)
				return GermanDesignators();
			if (lcid == 0x1407)
				return GermanDesignators();
			if (lcid == 0x0807)
				return GermanDesignators();
			if (lcid == 0x082e)
				return GermanDesignators();
			if (lcid == 0x042e)
				return GermanDesignators();
			if (lcid == 0x0408)
				return GreekDesignators();
			if (lcid == 0x040e)
				return HungarianDesignators();
			if (lcid == 0x0410)
				return ItalianDesignators();
			if (lcid == 0x0810)
				return ItalianDesignators();
			if (lcid == 0x0415)
				return PolishDesignators();
			if (lcid == 0x041f)
				return TurkishDesignators();
			return InvariantDesignators();
		}
		/// <summary>
		/// 'a' serves both AmPm and DayOfWeek, and 'm' serves both Month and Minute; the format
		/// parser must tell these apart by context. Each table's first argument becomes
		/// generalDesignator.
		/// </summary>
		static Designators InvariantDesignators() {
			return new Designators("General", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('y', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators RussianDesignators() {
			return new Designators("Основной", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('д', NumberFormatDesignator.Day),
				new Designator('ч', NumberFormatDesignator.Hour),
				new Designator('м', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('с', NumberFormatDesignator.Second),
				new Designator('г', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		/// <summary>
		/// In this table 'a' carries Year instead of DayOfWeek, and day-of-week moves to 'o'.
		/// </summary>
		static Designators FrenchDesignators() {
			return new Designators("Standard", new Designator[] {
				new Designator('o', NumberFormatDesignator.DayOfWeek),
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.Year),
				new Designator('j', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators SpanishDesignators() {
			return new Designators("Estándar", new Designator[] {
				new Designator('o', NumberFormatDesignator.DayOfWeek),
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.Year),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators PortugueseBrazilDesignators() {
			return new Designators("Geral", new Designator[] {
				new Designator('o', NumberFormatDesignator.DayOfWeek),
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.Year),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators PortuguesePortugalDesignators() {
			return new Designators("Estandar", new Designator[] {
				new Designator('o', NumberFormatDesignator.DayOfWeek),
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.Year),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators CzechDesignators() {
			return new Designators("Vęeobecný", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('r', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators DanishDesignators() {
			return new Designators("Standard", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('t', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('å', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators DutchDesignators() {
			return new Designators("Standaard", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('u', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('j', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		/// <summary>
		/// Month and minute get separate letters here, so GenerateChars maps Month to 'k' and
		/// Minute to 'm' rather than both to 'm'.
		/// </summary>
		static Designators FinnishDesignators() {
			return new Designators("Yleinen", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('p', NumberFormatDesignator.Day),
				new Designator('t', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Minute),
				new Designator('k', NumberFormatDesignator.Month),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('v', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators GermanDesignators() {
			return new Designators("Standard", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('t', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('j', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators GreekDesignators() {
			return new Designators("Γενικός τύπος", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('η', NumberFormatDesignator.Day),
				new Designator('ω', NumberFormatDesignator.Hour),
				new Designator('λ', NumberFormatDesignator.Minute),
				new Designator('μ', NumberFormatDesignator.Month),
				new Designator('δ', NumberFormatDesignator.Second),
				new Designator('ε', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators HungarianDesignators() {
			return new Designators("Normál", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('n', NumberFormatDesignator.Day),
				new Designator('ó', NumberFormatDesignator.Hour),
				new Designator('p', NumberFormatDesignator.Minute),
				new Designator('h', NumberFormatDesignator.Month),
				new Designator('m', NumberFormatDesignator.Second),
				new Designator('é', NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.JapaneseEra)
			});
		}
		static Designators ItalianDesignators() {
			return new Designators("Standard", new Designator[] {
				new Designator('o', NumberFormatDesignator.DayOfWeek),
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.Year),
				new Designator('g', NumberFormatDesignator.Day),
				new Designator('h', NumberFormatDesignator.Hour),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('x', NumberFormatDesignator.JapaneseEra)
			});
		}
		/// <summary>
		/// 'g' carries both Hour and JapaneseEra, and there is no separate era letter.
		/// </summary>
		static Designators PolishDesignators() {
			return new Designators("Standardowy", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.DayOfWeek),
				new Designator('d', NumberFormatDesignator.Day),
				new Designator('g', NumberFormatDesignator.Hour | NumberFormatDesignator.JapaneseEra),
				new Designator('m', NumberFormatDesignator.Month | NumberFormatDesignator.Minute),
				new Designator('s', NumberFormatDesignator.Second),
				new Designator('r', NumberFormatDesignator.Year)
			});
		}
		/// <summary>
		/// 'a' carries AmPm, Month and DayOfWeek at once. The General name's first letter lands on
		/// 'g'/'G', which already holds Day|JapaneseEra.
		/// </summary>
		static Designators TurkishDesignators() {
			return new Designators("Genel", new Designator[] {
				new Designator('a', NumberFormatDesignator.AmPm | NumberFormatDesignator.Month | NumberFormatDesignator.DayOfWeek),
				new Designator('g', NumberFormatDesignator.Day | NumberFormatDesignator.JapaneseEra),
				new Designator('s', NumberFormatDesignator.Hour),
				new Designator('d', NumberFormatDesignator.Minute),
				new Designator('n', NumberFormatDesignator.Second),
				new Designator('y', NumberFormatDesignator.Year)
			});
		}
	}
	/// <summary>
	/// Reads the culture's separators as single characters and converts its .NET date and time
	/// patterns into spreadsheet number formats. The separators are used both for the designator
	/// table and when cleaning the parsed formats.
	/// </summary>
	public class CulturePatterns {
		char? decimalSeparator;
		char? groupSeparator;
		char? dateSeparator;
		char? timeSeparator;
		public CulturePatterns(CultureInfo culture) {
			decimalSeparator = GetSeparator(culture.NumberFormat.NumberDecimalSeparator);
			groupSeparator = GetSeparator(culture.NumberFormat.NumberGroupSeparator);
			// Any whitespace group separator, such as a non-breaking space, is normalized to an
			// ordinary space.
			if (groupSeparator != null && char.IsWhiteSpace(groupSeparator.Value))
				groupSeparator = ' ';
			// The date separator may be any length and keeps only its first character; for
			// example, ". " yields '.'. The other separators must be exactly one character or they
			// become null.
			dateSeparator = GetSeparator(culture.GetDateSeparator(), int.MaxValue);
			timeSeparator = GetSeparator(culture.GetTimeSeparator());
		}
		/// <summary>
		/// Returns null for null, empty or too-long input. AddSeparator then skips the entry
		/// entirely.
		/// </summary>
		char? GetSeparator(string separator, int maxLength = 1) {
			if (string.IsNullOrEmpty(separator) || separator.Length > maxLength)
				return null;
			return separator[0];
		}
		public char? DecimalSeparator { get { return decimalSeparator; } }
		public char? GroupSeparator { get { return groupSeparator; } }
		public char? DateSeparator { get { return dateSeparator; } }
		public char? TimeSeparator { get { return timeSeparator; } }
		/// <summary>
		/// The context flag is saved, forced to true for the three parses, and restored in finally
		/// even if a parse throws.
		/// </summary>
		public void SetNetFormats(NumberFormatLocalization localization, WorkbookDataContext context) {
			CultureInfo culture = localization.Culture;
			bool suppress = context.SuppressSameNumberFormatChecks;
			context.SuppressSameNumberFormatChecks = true;
			try {
				localization.ShortDate = GetFormat(GetShortDatePattern(culture), context);
				localization.LongDate = GetFormat(culture.DateTimeFormat.LongDatePattern, context);
				localization.LongTime = GetFormat(culture.DateTimeFormat.LongTimePattern, context);
			}
			finally {
				context.SuppressSameNumberFormatChecks = suppress;
			}
		}
		/// <summary>
		/// Falls back to NumberFormat.Generic when the pattern is empty, when NetToExcelFormat
		/// rejects it, or when parsing returns null.
		/// </summary>
		NumberFormat GetFormat(string pattern, WorkbookDataContext context) {
			if (!string.IsNullOrEmpty(pattern)) {
				pattern = NetToExcelFormat(pattern);
				NumberFormat format = context.ParseNumberFormat(pattern);
				if (format != null) {
					ConvertSeparators(format);
					return format;
				}
			}
			return NumberFormat.Generic;
		}
		/// <summary>
		/// Turns single-quoted .NET literals into double-quoted ones and copies them verbatim. A
		/// run of 't' outside quotes becomes 't' when it has length one and "AM/PM" when longer.
		/// For example, "h:mm:ss tt" becomes "h:mm:ss AM/PM".
		/// </summary>
		string NetToExcelFormat(string pattern) {
			StringBuilder builder = new StringBuilder();
			bool inText = false;
			int amPmFirstChar = -1;
			int i = 0;
			while (i < pattern.Length) {
				char c = pattern[i];
				// Quote characters toggle text mode even while a 't' run is pending. The run is
				// flushed only by the next character outside text or at the end.
				if (c == '\'') {
					c = '\"';
					inText = !inText;
					builder.Append(c);
				}
				else if (inText)
					builder.Append(c);
				else if (c == 't') {
					// Only the position of the first 't' is kept; later 't's in the run are
					// dropped and the run length is worked out in ConvertAMPM.
					if (amPmFirstChar < 0)
						amPmFirstChar = i;
				}
				else if (amPmFirstChar < 0)
					builder.Append(c);
				else
					ConvertAMPM(builder, i, c, ref amPmFirstChar);
				i++;
			}
			// An unterminated quote discards the whole pattern, and GetFormat then returns
			// Generic.
			if (inText)
				return string.Empty;
			// Flushes a 't' run at the very end of the pattern, with no following character to
			// append.
			if (amPmFirstChar >= 0)
				ConvertAMPM(builder, i, default(char?), ref amPmFirstChar);
			return builder.ToString();
		}
		/// <summary>
		/// i is the index just past the run. first == i - 1 means the run was one 't' long. For
		/// example, in "H:mm t", first=5 and i=6 give a single 't'. The run start is reset to -1
		/// afterwards.
		/// </summary>
		void ConvertAMPM(StringBuilder builder, int i, char? c, ref int first) {
			if (first == i - 1) {
				builder.Append('t');
				if (c != null)
					builder.Append(c.Value);
			}
			else {
				builder.Append("AM/PM");
				if (c != null)
					builder.Append(c.Value);
			}
			first = -1;
		}
		/// <summary>
		/// Visits every section of the parsed format and replaces escaped text elements that match
		/// this culture's date or time separator with the shared separator elements. Null sections
		/// are skipped.
		/// </summary>
		void ConvertSeparators(NumberFormat numberFormat) {
			INumberFormat inner = numberFormat.InnerFormat;
			for (int i = 0; i < inner.SimpleFormatCount; i++) {
				SimpleNumberFormat simple = inner[i];
				if (simple == null)
					continue;
				for (int j = 0; j < simple.Count; j++) {
					NumberFormatBackslashedText text = simple[j] as NumberFormatBackslashedText;
					if (text == null)
						continue;
					if (text.Text == DateSeparator)
						simple[j] = NumberFormatDateSeparator.Instance;
					else if (text.Text == TimeSeparator)
						simple[j] = NumberFormatTimeSeparator.Instance;
				}
			}
		}
		/// <summary>
		/// A culture whose short date pattern differs from a freshly constructed culture of the
		/// same name is returned unchanged. Otherwise two LCIDs get fixed patterns and all others
		/// are reduced to day, month, year and separators.
		/// </summary>
		string GetShortDatePattern(CultureInfo culture) {
			string shortDatePattern = culture.DateTimeFormat.ShortDatePattern;
			CultureInfo specificCulture = new CultureInfo(culture.Name);
			if (shortDatePattern != specificCulture.DateTimeFormat.ShortDatePattern)
				return shortDatePattern;
			int lcid = culture.GetLCID();
			if (lcid == 0x007f)
				return "MM-dd-yy";
			if (lcid == 0x0440)
				return "d mm yy";
			return GetShortDatePattern(shortDatePattern);
		}
		/// <summary>
		/// Keeps only d, M, y and the date separator outside quotes, then trims leading and
		/// trailing characters that are not d, M or y. For example, "yyyy. MM. dd." with separator
		/// '.' gives "yyyy.MM.dd.", which is trimmed to "yyyy.MM.dd".
		/// </summary>
		string GetShortDatePattern(string pattern) {
			StringBuilder builder = new StringBuilder();
			bool inText = false;
			for (int i = 0; i < pattern.Length; i++) {
				char c = pattern[i];
				if (c == '\'')
					inText = !inText;
				else if (!inText) {
					// Compares against this instance's date separator, taken from the same culture
					// the localization was built for. Quoted text is dropped together with its
					// quote characters.
					if ((c == 'd' || c == 'M' || c == 'y') || (c == dateSeparator))
						builder.Append(c);
				}
			}
			int length, start;
			length = builder.Length;
			start = 0;
			while (start < length) {
				char c = builder[start];
				if (c == 'd' || c == 'M' || c == 'y')
					break;
				start++;
			}
			builder.Remove(0, start);
			length = builder.Length;
			// The guard is needed because the backward loop below has no lower bound. After the
			// leading trim, a non-empty builder always starts with d, M or y, so the backward scan
			// stops at that character at the latest.
			if (length > 0) {
				start = 0;
				while ( true ) {
					char c = builder[length - start - 1];
					if (c == 'd' || c == 'M' || c == 'y')
						break;
					start++;
				}
				builder.Remove(length - start, start);
			}
			return builder.ToString();
		}
	}
}
