/*
 * Splits a HIBC label string into its fields: a leading '+' is required, the last character is
 * stored as CheckCharacter, and the rest is split on '/'. A first segment starting with a letter
 * is primary data, and the segment after it is secondary data; otherwise the first segment is read
 * as secondary data. ParseSecondary fills lot, serial, quantity and expiry, the remaining segments
 * are read as supplements, and ToDate converts each HIBC date form. Properties that parse does not
 * find stay null.
 */
using System;
using System.Globalization;

namespace Evtetro.WMS.Desktop
{
    // HIBC LIC label ("+" data check-character): primary data (labeler, product, unit of measure), secondary data
    // ($$ quantity/expiry formats with lot or serial, $ lot, $+ serial, YYJJJ lot) and the /S, /14D, /16D supplements.
    public class HibcBarcode
    {
        /// <summary>
        /// NotHibc means there is no leading '+' or fewer than 4 characters; Invalid means a
        /// structural check failed or any step threw, such as a date that is too short.
        /// </summary>
        public enum ParseResult { OK = 0, NotHibc = 1, Invalid = 2 }

        private readonly string _barcode;

        public HibcBarcode(string barcode)
        {
            // A null barcode becomes empty, so parse reports NotHibc instead of throwing.
            _barcode = barcode ?? string.Empty;
        }

        public string LabelerId { get; private set; }
        public string ProductNumber { get; private set; }
        public string UnitOfMeasure { get; private set; }
        public string Lot { get; private set; }
        public string Serial { get; private set; }
        public string Quantity { get; private set; }
        public DateTime? ExpirationDate { get; private set; }
        public DateTime? ManufactureDate { get; private set; }
        public string CheckCharacter { get; private set; }

        public ParseResult parse()
        {
            if (!_barcode.StartsWith("+") || _barcode.Length < 4) return ParseResult.NotHibc;
            try
            {
                CheckCharacter = _barcode.Substring(_barcode.Length - 1);
                // Drops the '+' and the check character, so "+A123PROD1/$ABCX" gives the parts
                // "A123PROD1" and "$ABC".
                string[] parts = _barcode.Substring(1, _barcode.Length - 2).Split('/');
                int next = 0;
                // An empty first segment, as in "+/...", throws here and the catch reports
                // Invalid.
                if (char.IsLetter(parts[0][0]))
                {
                    // primary: 4-character labeler id, product number, one-digit unit of measure
                    string primary = parts[next++];
                    // Needs four labeler characters, at least one product character and the unit
                    // digit; "A123PROD1" gives labeler "A123", product "PROD" and unit "1".
                    if (primary.Length < 6) return ParseResult.Invalid;
                    LabelerId = primary.Substring(0, 4);
                    ProductNumber = primary.Substring(4, primary.Length - 5);
                    UnitOfMeasure = primary.Substring(primary.Length - 1);
                }
                else
                {
                    // secondary on its own label ends with the link character
                    parts[parts.Length - 1] = parts[parts.Length - 1].Substring(0, parts[parts.Length - 1].Length - 1);
                }
                // Only the segment right after the primary data, or the first segment of a
                // secondary-only label, is read as secondary data; false means the date format
                // digit was not 0 to 7.
                if (next < parts.Length && ParseSecondary(parts[next++]) == false) return ParseResult.Invalid;
                for (; next < parts.Length; next++)
                {
                    string part = parts[next];
                    // The remaining segments are matched by prefix and any others are ignored; 14D
                    // and 16D need eight yyyyMMdd digits, or Substring throws and the label is
                    // Invalid.
                    if (part.StartsWith("S")) Serial = part.Substring(1);
                    else if (part.StartsWith("14D")) ExpirationDate = ToDate(part.Substring(3, 8), "yyyyMMdd");
                    else if (part.StartsWith("16D")) ManufactureDate = ToDate(part.Substring(3, 8), "yyyyMMdd");
                }
                return ParseResult.OK;
            }
            catch (Exception)
            {
                return ParseResult.Invalid;
            }
        }

        private bool ParseSecondary(string data)
        {
            if (data.StartsWith("$$"))
            {
                data = data.Substring(2);
                bool serial = data.StartsWith("+");
                if (serial) data = data.Substring(1);
                if (data.StartsWith("8") || data.StartsWith("9"))
                {
                    // '8' is followed by a 2-digit quantity and '9' by a 5-digit one; "900500"
                    // yields Quantity "500", because int.Parse drops the leading zeros.
                    int qtyLength = data[0] == '8' ? 2 : 5;
                    Quantity = int.Parse(data.Substring(1, qtyLength)).ToString(CultureInfo.InvariantCulture);
                    data = data.Substring(1 + qtyLength);
                }
                string[] formats = { "MMyy", "MMyy", "MMddyy", "yyMMdd", "yyMMddHH", "yyJJJ", "yyJJJHH", "" };
                // The digit picks a pattern by index. For 0 and 1 it is the first month digit of
                // MMyy and is kept; 2 to 7 are flags and are dropped, and 7 means no date. So
                // "$$0925ABC" gives expiry September 2025 and lot "ABC".
                int format = data[0] - '0';
                if (format < 0 || format > 7) return false;
                if (format > 1) data = data.Substring(1);
                string pattern = formats[format];
                if (pattern.Length > 0) ExpirationDate = ToDate(data.Substring(0, pattern.Length), pattern);
                data = data.Substring(pattern.Length);
                // Whatever follows the date is the lot, or the serial when the data began with
                // "$$+".
                if (serial) Serial = data; else Lot = data;
            }
            else if (data.StartsWith("$+")) Serial = data.Substring(2);
            else if (data.StartsWith("$")) Lot = data.Substring(1);
            else
            {
                // Without a '$' prefix, the data is five yyJJJ characters followed by the lot.
                ExpirationDate = ToDate(data.Substring(0, 5), "yyJJJ");
                Lot = data.Substring(5);
            }
            return true;
        }

        // Dates as HIBC writes them; "JJJ" is the day of the year, and a month without a day means its last day.
        private static DateTime ToDate(string value, string pattern)
        {
            // For Julian forms, the two-digit year gives 1 January, plus the day of the year minus
            // one; "25032" becomes 1 February 2025. In yyJJJHH the two digits after the day add
            // hours.
            int j = pattern.IndexOf("JJJ", StringComparison.Ordinal);
            if (j >= 0)
            {
                DateTime year = DateTime.ParseExact(value.Substring(0, 2), "yy", CultureInfo.InvariantCulture);
                DateTime date = year.AddDays(int.Parse(value.Substring(j, 3)) - 1);
                return pattern.EndsWith("HH") ? date.AddHours(int.Parse(value.Substring(j + 3, 2))) : date;
            }
            DateTime result = DateTime.ParseExact(value, pattern, CultureInfo.InvariantCulture);
            // A pattern with no day moves to the last day of the month: "0925" as MMyy parses to 1
            // September and becomes 30 September.
            return pattern.Contains("dd") ? result : result.AddMonths(1).AddDays(-1);
        }
    }
}
