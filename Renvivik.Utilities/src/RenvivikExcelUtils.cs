/*
 * Two public entry points mirror the OLE DB provider's sheet listing and its sheet query, and both
 * first check the file's signature with IsOpenXml to pick a reader. The .xlsx path opens the
 * package with OpenWorkbook, maps sheet names to worksheet parts through GetSheets, and ReadSheet
 * decodes the cells using the shared strings and the date styles; the other path walks
 * ExcelDataReader's result sets to the named sheet. Both collect rows as dictionaries keyed by
 * column index, which ToDataTable turns into a DataTable with object-typed columns. Each call
 * opens and closes the file itself, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ExcelDataReader;

namespace Renvivik.Utilities
{
    /// <summary>
    /// Reads Excel workbooks the way the Excel OLE DB provider shows them: each sheet is a table named
    /// "{sheet}$", queried with "SELECT * FROM [{sheet}$]". An .xlsx workbook is read straight from its
    /// Open XML parts (no provider needed); any other workbook (.xls) is read through ExcelDataReader.
    /// </summary>
    public static class RenvivikExcelUtils
    {
        private static readonly XNamespace SpreadsheetNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace RelationshipNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace PackageRelationshipNs = "http://schemas.openxmlformats.org/package/2006/relationships";

        /// <summary>
        /// The workbook's schema tables by OLE DB schema GUID; OleDbSchemaGuid.Tables lists the sheets
        /// in the column TABLE_NAME.
        /// </summary>
        public static Dictionary<Guid, DataTable> GetExcelSchemaTables(string filePath)
        {
            // Only the OleDbSchemaGuid.Tables entry is filled; asking for any other schema GUID
            // finds no key.
            var result = new Dictionary<Guid, DataTable>();

            DataTable tables = new DataTable("Tables");
            tables.Columns.Add("TABLE_NAME", typeof(string));
            tables.Columns.Add("TABLE_TYPE", typeof(string));
            if (IsOpenXml(filePath))
            {
                using (ZipArchive zip = OpenWorkbook(filePath))
                {
                    foreach (var sheet in GetSheets(zip))
                    {
                        // The "$" suffix follows the provider's naming, so a listed name can go
                        // straight into "SELECT * FROM [name]".
                        tables.Rows.Add(sheet.Key + "$", "TABLE");
                    }
                }
            }
            else
            {
                using (FileStream stream = File.OpenRead(filePath))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
                {
                    // A do-while because the reader starts on the first sheet; NextResult moves to
                    // the next one and returns false after the last.
                    do
                    {
                        tables.Rows.Add(reader.Name + "$", "TABLE");
                    } while (reader.NextResult());
                }
            }
            result[OleDbSchemaGuid.Tables] = tables;

            return result;
        }

        /// <summary>
        /// Runs a query against the workbook. With firstRowIsColumnNameFlag the first row names the
        /// columns, else they are named F1, F2, ... A workbook answers "SELECT * FROM [{sheet}$]".
        /// </summary>
        public static DataTable RunGeneralQuery(string filePath, bool firstRowIsColumnNameFlag, string query)
        {
            // Only this one form is accepted, e.g. "select * from [Data$];" in any case and
            // spacing; anything else, such as a query with a WHERE clause, throws
            // NotSupportedException.
            Match match = Regex.Match(query, @"^\s*SELECT\s+\*\s+FROM\s+\[(?<table>[^\]]+)\]\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new NotSupportedException("Only SELECT * FROM [sheet$] can be run on a workbook: " + query);
            }

            // "Data$" becomes "Data"; TrimEnd strips every trailing "$", and sheet names are then
            // matched without regard to case.
            string sheetName = match.Groups["table"].Value.TrimEnd('$');
            if (IsOpenXml(filePath))
            {
                using (ZipArchive zip = OpenWorkbook(filePath))
                {
                    var sheet = GetSheets(zip).FirstOrDefault(s => string.Equals(s.Key, sheetName, StringComparison.OrdinalIgnoreCase));
                    // FirstOrDefault yields a default pair, whose Key is null, when no sheet name
                    // matches.
                    if (sheet.Key == null)
                    {
                        throw new ArgumentException("The workbook has no sheet " + sheetName);
                    }
                    return ReadSheet(zip, sheet.Value, firstRowIsColumnNameFlag);
                }
            }

            // Cell values by row as in ReadSheet: strings, numbers, dates and booleans.
            using (FileStream stream = File.OpenRead(filePath))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
            {
                // Moves through the result sets until the name matches; running past the last
                // sheet throws ArgumentException.
                while (!string.Equals(reader.Name, sheetName, StringComparison.OrdinalIgnoreCase))
                {
                    if (!reader.NextResult())
                    {
                        throw new ArgumentException("The workbook has no sheet " + sheetName);
                    }
                }

                var rows = new List<Dictionary<int, object>>();
                int columnCount = 0;
                while (reader.Read())
                {
                    var values = new Dictionary<int, object>();
                    for (int column = 0; column < reader.FieldCount; column++)
                    {
                        if (!reader.IsDBNull(column))
                        {
                            values[column] = reader.GetValue(column);
                            // Columns are counted only up to the last one that held a value in any
                            // row, so trailing empty fields add no columns.
                            columnCount = Math.Max(columnCount, column + 1);
                        }
                    }
                    rows.Add(values);
                }
                return ToDataTable(rows, columnCount, firstRowIsColumnNameFlag);
            }
        }

        private static bool IsOpenXml(string filePath)
        {
            // An Open XML workbook is a zip package ("PK" signature), whatever its extension.
            using (FileStream stream = File.OpenRead(filePath))
            {
                // An empty or one-byte file reads -1 here and goes to the binary reader.
                return stream.ReadByte() == 'P' && stream.ReadByte() == 'K';
            }
        }

        private static ZipArchive OpenWorkbook(string filePath)
        {
            // The ZipArchive owns the file stream it is given, so disposing the archive closes the
            // file.
            return new ZipArchive(File.OpenRead(filePath), ZipArchiveMode.Read);
        }

        private static XDocument LoadPart(ZipArchive zip, string partName)
        {
            ZipArchiveEntry entry = zip.GetEntry(partName);
            if (entry == null)
            {
                // A null result lets ReadSheet treat shared strings and styles as optional parts.
                return null;
            }
            using (Stream stream = entry.Open())
            {
                return XDocument.Load(stream);
            }
        }

        /// <summary>
        /// The workbook's sheets in order: name and the zip part that holds the sheet.
        /// </summary>
        private static List<KeyValuePair<string, string>> GetSheets(ZipArchive zip)
        {
            XDocument workbook = LoadPart(zip, "xl/workbook.xml");
            XDocument relationships = LoadPart(zip, "xl/_rels/workbook.xml.rels");
            // Maps each relationship Id to its Target, e.g. "rId1" to "worksheets/sheet1.xml".
            var targets = relationships.Root.Elements(PackageRelationshipNs + "Relationship")
                .ToDictionary(r => (string)r.Attribute("Id"), r => (string)r.Attribute("Target"));

            var sheets = new List<KeyValuePair<string, string>>();
            foreach (XElement sheet in workbook.Root.Element(SpreadsheetNs + "sheets").Elements(SpreadsheetNs + "sheet"))
            {
                string target = targets[(string)sheet.Attribute(RelationshipNs + "id")];
                // Relative targets are resolved from the xl folder: "worksheets/sheet1.xml"
                // becomes "xl/worksheets/sheet1.xml", while "/xl/worksheets/sheet2.xml" just loses
                // its slash, since zip entry names have none.
                string part = target.StartsWith("/") ? target.TrimStart('/') : "xl/" + target;
                sheets.Add(new KeyValuePair<string, string>((string)sheet.Attribute("name"), part));
            }
            return sheets;
        }

        private static DataTable ReadSheet(ZipArchive zip, string sheetPart, bool firstRowIsColumnNameFlag)
        {
            XDocument sharedStringsPart = LoadPart(zip, "xl/sharedStrings.xml");
            // A shared string item holds either one t element or rich-text runs each with its own
            // t, and joining every t covers both forms; the list position is the number an "s"
            // cell stores.
            List<string> sharedStrings = sharedStringsPart == null
                ? new List<string>()
                : sharedStringsPart.Root.Elements(SpreadsheetNs + "si").Select(si => string.Concat(si.Descendants(SpreadsheetNs + "t").Select(t => t.Value))).ToList();
            HashSet<int> dateStyles = GetDateStyles(LoadPart(zip, "xl/styles.xml"));

            // Cell values by row, each row by column index (0 = column A).
            var rows = new List<Dictionary<int, object>>();
            int columnCount = 0;
            // Only row elements present in sheetData are read and their r attribute is ignored, so
            // rows the XML leaves out never become blank rows, and with firstRowIsColumnNameFlag
            // the header is the first row listed.
            foreach (XElement row in LoadPart(zip, sheetPart).Root.Element(SpreadsheetNs + "sheetData").Elements(SpreadsheetNs + "row"))
            {
                var values = new Dictionary<int, object>();
                int nextColumn = 0;
                foreach (XElement cell in row.Elements(SpreadsheetNs + "c"))
                {
                    string reference = (string)cell.Attribute("r");
                    // A cell without a reference takes the column after the previous cell in its
                    // row, starting at column A.
                    int column = reference == null ? nextColumn : GetColumnIndex(reference);
                    nextColumn = column + 1;
                    object value = GetCellValue(cell, sharedStrings, dateStyles);
                    // Cells with no value are left out, so they neither fill a slot nor widen the
                    // table.
                    if (value != null)
                    {
                        values[column] = value;
                        columnCount = Math.Max(columnCount, column + 1);
                    }
                }
                rows.Add(values);
            }

            return ToDataTable(rows, columnCount, firstRowIsColumnNameFlag);
        }

        private static DataTable ToDataTable(List<Dictionary<int, object>> rows, int columnCount, bool firstRowIsColumnNameFlag)
        {
            DataTable table = new DataTable();
            for (int column = 0; column < columnCount; column++)
            {
                string name = "F" + (column + 1);
                // Example: first-row values "Name", "Name" and "" give columns "Name", "F2" and
                // "F3": a blank or repeated header keeps its positional name.
                if (firstRowIsColumnNameFlag && rows.Count > 0 && rows[0].ContainsKey(column))
                {
                    string header = Convert.ToString(rows[0][column], CultureInfo.InvariantCulture).Trim();
                    if (header.Length > 0 && !table.Columns.Contains(header))
                    {
                        name = header;
                    }
                }
                table.Columns.Add(name, typeof(object));
            }

            // With firstRowIsColumnNameFlag the first row is skipped even when it held no values.
            foreach (var values in rows.Skip(firstRowIsColumnNameFlag ? 1 : 0))
            {
                // Rows with no values at all are dropped, so blank rows never reach the table.
                if (values.Count == 0)
                {
                    continue;
                }
                DataRow dataRow = table.NewRow();
                foreach (var value in values)
                {
                    // The key is the zero-based column index, which is the position of the
                    // matching column added above.
                    dataRow[value.Key] = value.Value;
                }
                table.Rows.Add(dataRow);
            }

            return table;
        }

        private static object GetCellValue(XElement cell, List<string> sharedStrings, HashSet<int> dateStyles)
        {
            string type = (string)cell.Attribute("t");
            string raw = (string)cell.Element(SpreadsheetNs + "v");

            switch (type)
            {
                case "s":
                    // The v text is an index into sharedStrings, e.g. "3" gives the fourth shared
                    // string.
                    return raw == null ? null : sharedStrings[int.Parse(raw, CultureInfo.InvariantCulture)];
                case "inlineStr":
                    return string.Concat(cell.Descendants(SpreadsheetNs + "t").Select(t => t.Value));
                case "str":
                // "str" is a formula's cached text and "e" an error value such as "#N/A"; both
                // come back as text.
                case "e":
                    return raw;
                case "b":
                    // Booleans are stored as "1" or "0".
                    return raw == null ? (object)null : raw == "1";
            }

            if (raw == null)
            {
                return null;
            }

            // Other cells hold plain numbers written with "." for decimals, hence the invariant
            // culture.
            double number = double.Parse(raw, NumberStyles.Float, CultureInfo.InvariantCulture);
            // The s attribute is an index into cellXfs; a cell without it uses style 0.
            int style = (int?)cell.Attribute("s") ?? 0;
            if (dateStyles.Contains(style))
            {
                // Serial numbers count days from 30 December 1899, the fraction giving the time of
                // day: 0.5 becomes 1899-12-30 12:00.
                return DateTime.FromOADate(number);
            }
            return number;
        }

        /// <summary>
        /// The cell styles (indexes into cellXfs) whose number format shows a date or time.
        /// </summary>
        private static HashSet<int> GetDateStyles(XDocument styles)
        {
            var dateStyles = new HashSet<int>();
            if (styles == null)
            {
                return dateStyles;
            }

            // Collects the custom format ids whose code reads as a date or time, e.g. numFmtId 164
            // with code "dd/mm/yyyy".
            var customDateFormats = new HashSet<int>(
                (styles.Root.Element(SpreadsheetNs + "numFmts")?.Elements(SpreadsheetNs + "numFmt") ?? Enumerable.Empty<XElement>())
                    .Where(f => IsDateFormatCode((string)f.Attribute("formatCode")))
                    .Select(f => (int)f.Attribute("numFmtId")));

            var formats = styles.Root.Element(SpreadsheetNs + "cellXfs")?.Elements(SpreadsheetNs + "xf").ToList() ?? new List<XElement>();
            for (int index = 0; index < formats.Count; index++)
            {
                int formatId = (int?)formats[index].Attribute("numFmtId") ?? 0;
                // Built-in date and time formats: 14-22 and 45-47.
                if ((formatId >= 14 && formatId <= 22) || (formatId >= 45 && formatId <= 47) || customDateFormats.Contains(formatId))
                {
                    // The xf's position in cellXfs is the style number cells refer to, e.g. the
                    // fourth xf with numFmtId 164 makes style 3 a date style.
                    dateStyles.Add(index);
                }
            }
            return dateStyles;
        }

        private static bool IsDateFormatCode(string formatCode)
        {
            // Drop quoted text, escaped characters and [colour]/[condition] sections before looking
            // for day, month, year or hour codes.
            string code = Regex.Replace(formatCode ?? string.Empty, "\"[^\"]*\"|\\\\.|\\[[^\\]]*\\]", string.Empty);
            // Examples: "[Red]0.00" becomes "0.00" and does not match; "\"Qty\" 0" does not match;
            // "yyyy-mm-dd" and "[h]:mm" (left as ":mm") do.
            return Regex.IsMatch(code, "[dmyhDMYH]");
        }

        private static int GetColumnIndex(string cellReference)
        {
            int index = 0;
            foreach (char c in cellReference)
            {
                if (!char.IsLetter(c))
                {
                    break;
                }
                // Letters read as base 26 with A = 1: "AB12" gives 1, then 1 * 26 + 2 = 28, and
                // the first digit ends the loop.
                index = index * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            }
            // Subtracting one makes the index zero-based: "AB12" gives 27 and "A1" gives 0.
            return index - 1;
        }
    }
}
