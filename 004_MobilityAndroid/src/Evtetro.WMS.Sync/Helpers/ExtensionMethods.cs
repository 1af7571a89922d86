using System;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Evtetro.WMS.Sync.Helpers
{
    public static class ExtensionMethods
    {
        public static bool IsNumeric(this string value)
        {
            float result;
            return float.TryParse(value, out result);
        }

        public static int ToInt32(this string inString)
        {
            if (inString == null) return 0;
            int newValue;
            return int.TryParse(inString, out newValue) ? newValue : 0;
        }

	    public static long ToInt64(this string inString)
	    {
		    if (inString == null) return 0;
		    long newValue;
		    return long.TryParse(inString, out newValue) ? newValue : 0;
	    }

	    /// <summary>
	    /// Remove leading zeroes from a string. For example, "0000001234" will return "1234" while "10005678" will return "10005678".
	    /// </summary>
	    /// <param name="inString"></param>
	    /// <returns></returns>
	    public static string StripPrefixAndZeroes(this string inString)
	    {
		    if (string.IsNullOrEmpty(inString)) return "";

		    // Locate string containing any char 1-9
		    var iOne = inString.IndexOfAny("123456789".ToCharArray());

		    // If we find one then return string from that position, keeping leading zeros after this
		    if (iOne >= 0) return inString.Substring(iOne);

		    // Otherwise return original string unchanged
		    return inString;
	    }

	    public static double VersionToDouble(this string value)
        {
            var val = 0.00;
            if (value.IsNullOrEmpty()) return val;
            var ver = value.Split(new[] { '.' }, 4);
            if (ver.Count() < 4) return 0;

            // ReSharper disable once ReturnValueOfPureMethodIsNotUsed
            double.TryParse(string.Format("{0}.{1:D2}{2:D2}{3:D2}",ver[0], Convert.ToInt32(ver[1]), Convert.ToInt32(ver[2]), Convert.ToInt32(ver[3]) ),out val);
            return val;
        }

        //http://stackoverflow.com/questions/78536/cloning-objects-in-c-sharp
        public static T Clone<T>(this T source)
        {
            if (source == null)
                return default(T);
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }

        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
            }

        public static string NullToEmptyString(this string text)
        {
            return (text ?? string.Empty).TrimEnd();
            }

        public static string NullToEmptyString(this object obj)
        {
            return obj == null ? string.Empty : (obj.ToString() ?? string.Empty).TrimEnd();
            }

        public static decimal NullToZeroDecimal(this string value)
        {
            if (value == null)
            {
                return decimal.Zero;
            }
            var result = new decimal();
            return decimal.TryParse(value, out result) ? result : decimal.Zero;
        }

        public static decimal NullToZeroDecimal(this object value)
        {
            if (value == null)
            {
                return decimal.Zero;
            }
            var result = new decimal();
            return decimal.TryParse(value.ToString(), out result) ? result : decimal.Zero;
        }

        public static decimal NullToZeroDecimal(this decimal? value)
        {
            return !value.HasValue ? decimal.Zero : value.Value;
        }
        
        public static string EmptyStringToNull(this string text)
        {
            return (text.Length == 0 ? null : text);
        }

        public static string EmptyStringToNull(this object text)
        {
            return (text.ToString().Length == 0 ? null : text.ToString());
        }

        public static int ToInt(this string value)
        {
            var i = 0;
            if (value == null)
            {
                return i;
            }
            return int.TryParse(value, out i) ? i : 0;
        }

        public static short ToInt16(this string value)
        {
            short i = 0;
            if (value == null)
            {
                return i;
            }
            return short.TryParse(value, out i) ? i : (short)0;
        }

        public static decimal ToDecimal(this string value)
        {
            var d = default(decimal);
            if (value == null)
            {
                return d;
            }
            return decimal.TryParse(value, out d) ? d : decimal.Zero;
        }

        public static decimal? ToDecimalNullable(this string value)
        {
            var d = default(decimal);
            if (value == null)
            {
                return d;
            }
            return decimal.TryParse(value, out d) ? d : default(decimal);
        }

        public static bool ToBoolean(this object value)
        {
	        try
	        {
		        if (value!= null)
		        {
					if (value.ToString() == "Y")
						return true;
					if (value.ToString() == "N")
						return false;
				}
		        return Convert.ToBoolean(value);
	        }
	        catch (FormatException)
	        {
		        // This map value and string representation of boolean (selected from list by user).
		        if (value!=null && value.GetType().Name == "String")
			        return value.ToString() == "Y";
		        return false;
	        }
        }

        // This function allows us to round off to the nearest whole sellingQty size used.
        public static int GetRemainder(this int invalue, int roundBy)
        {
            var nResult = invalue % roundBy;
            if (nResult == 0)
                nResult = roundBy;
            return nResult;
        }

        public static string PadSingleQuotes(this string text)
        {
            if (string.IsNullOrEmpty(text)) return "''";
            return (text.StartsWith("'") ? "" : "'") + text + (text.EndsWith("'") ? "" : "'");
        }

        /// <summary>
        /// Fix single quotes for SQL statements.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string FixSingleQuotes(this string text)
        {
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Returns true if text contains filter, or if filter is empty.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static bool StartsWithAny(this string text, string filter)
        {
            if (string.IsNullOrEmpty(filter))
                return true;
            if (string.IsNullOrEmpty(text))
                return false;

            return text.Contains(filter);
        }

        public static bool IsNumber(this string value)
        {
            if (value == null)
                return false;
            return !value.ToCharArray().Where(x => !Char.IsDigit(x)).Any();
        }

        public static string ConvertArrayToString(string[] array)
        {
            var sb = new StringBuilder();
            foreach (var str in array)
            {
                sb.Append("'");
                sb.Append(str);
                sb.Append("'");
                sb.Append(", ");
            }
            if (sb.Length > 1)
                sb.Remove(sb.Length - 2, 1); // remove last extra comma
            return sb.ToString();
        }

        /// <summary>
        /// Takes a value and returns a datetime value from milliseconds.
        /// </summary>
        /// <param name="unixTime"></param>
        /// <returns></returns>
        public static DateTime FromUnixTime(this long unixTime)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return epoch.AddMilliseconds(unixTime);
        }

        public static bool IsNonZeroInt(this string s)
        {
            int result;
            return int.TryParse(s, out result) && !s.NullToEmptyString().StartsWith("0");
        }

        public static int NullToZeroInt(this string value, int defaultValue = 0)
        {
            if (value == null)
            {
                return defaultValue;
            }
            int i;
            return int.TryParse(value, out i) ? i : defaultValue;
        }

        public static int NullToZeroInt(this object value, int defaultValue = 0)
        {
            if (value == null)
            {
                return defaultValue;
            }
            int i;
            return int.TryParse(value.ToString(), out i) ? i : defaultValue;
        }

        public static bool NullToBool(this object value)
        {
            if (value == null 
				) return false;

			// Strings can be set using "true" or "false"
			if (value.GetType() == typeof(String))
                return value.NullToEmptyString().ToLower() == "true";
            // Numbers can be set using 1 for true or 0 for false
            return Convert.ToInt32(value) != 0;
        }

        /// <summary>
        /// Escape string for use in query (will not nullify empty strings but will escape quotes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string PadQuotes(this string value)
        {
            if (value == null) value = "";

            return value.Replace("'", "''").Trim();
        }

        /// <summary>
        /// Used to unpad the quotes in order to insert into database
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string UnPadQuotes(this string value)
        {
            if (value == null) return string.Empty;
            if (value == "''") return value;
            return value.Replace("''", "'");
        }

        public static async Task ForEachAsync<T>(this List<T> list, Func<T, Task> func)
        {
            foreach (var value in list)
            {
                await func(value);
            }
        }

        /// <summary>
        /// Convert a DateTime to unix time.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static long ToUnixTime(this DateTime date)
        {
            long newDate = 0;
            try
            {
                var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                var plus = (date.ToUniversalTime() - epoch).TotalMilliseconds;
                newDate = Convert.ToInt64(plus);
            }
            catch (Exception)
            {
            }
            return newDate < 0 ? 0 : newDate;
        }

		public enum TransactionCode
		{
            ItemInquiry = 10,    // Item Inquiry
            InventoryTransfers = 11,    // Inventory Transfers
            InventoryIssues = 12,    // Inventory Issues
            InventoryReceipts = 14,    // Inventory Receipts
            PhysicalCount = 15,    // Physical Count
            AliasItem = 16,    // Alias Item
            CountCard = 18,    // Count Card
            InventoryAdjustments = 19,    // Inventory Adjustments
            PurchaseOrder = 31,    // PO Receiving
            Invoicing = 21,    // Invoicing
            Shipping = 22,    // Shipping
            Picking = 25,    // Pick Order
            ConfirmPicks = 26,    // Confirm Picks
            BOMAssembly = 41,    // BOM Assembly
            DirectToInvoice = 51,    // Direct To Invoice
            AssignSalesOrder = 53,    // Assign Sales Order (Blind Returns)
            RMAReceipt = 61,    // RMA Receipt
            PalletAssembly = 62,    // Pallet Assembly
            PalletTransfers = 63,    // Pallet Transfers
            DisassemblePallet = 64,    // Disassemble Pallet
            BuildPallet = 65,    // Build Pallet
            OrderPicking = -25,   // Order Picking
            QuickPicking = -26,   // Quick Picking
            DirectedShipping = -22,   // Directed Shipping
            DirectedInvoicing = -21,   // Directed Invoicing
            WaveBatch = -27,   // Wave Batch
        };

        /// <summary>
        /// PickProcessing type mapping.
        /// </summary>
        public enum PostPickProcessType
        {
            Complete,
            Review,
            Process,
            Cancel
        }

        /// <summary>
        /// Sort order when looking up a bin.
        /// </summary>
        public enum BinSortOrder
        {
            /// <summary>
            /// Not set either direction.
            /// </summary>
            NotSet = -1,

            /// <summary>
            /// Return bin in standard Ascending order Aisle First.
            /// </summary>
            Ascending = 0,

            /// <summary>
            /// Return bin in reversed order or Aisle Last.
            /// </summary>
            Descending = 1
        };
    }
}
