/*
 * Turns one scanned barcode string into named warehouse fields. The constructor trims and
 * upper-cases the scan, builds _AIList (identifiers with maximum lengths and whether a '~' ends
 * their data), and rewrites '[)>' scans into identifier form. DoParse then sends the text to
 * ParseHIBC for a leading '+' or '*+...*', or else to the GS1 Parse loop. Both parsers write into
 * the entries' Value fields, and every field property reads those entries back, so the table must
 * exist before parsing or property access. Weight and quantity properties turn the stored text
 * into decimals, converting kilograms and pounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtetro.Common;

namespace Evtetro.WMS.Desktop
{
    public class GS1Barcode : IGS1Barcode
    {
        /// <summary>
        /// Pounds per kilogram: kilogram values are multiplied by it to give pounds, and pound
        /// values are divided by it to give kilograms.
        /// </summary>
        static readonly decimal CONVERSION_FACTOR = 2.20462262M;

        /// <summary>
        /// Holds the trimmed, upper-cased scan; for '[)&gt;' input the constructor rewrites it in
        /// place by ref, so UnParsedValue returns the converted text rather than the raw scan.
        /// </summary>
        protected string _UnparsedValue;
        /// <summary>
        /// The identifier table shared by the parsers and the properties: parsing fills each
        /// entry's Value, and each field property finds its entry by code and reads that Value.
        /// </summary>
        protected List<ApplicationIdentifier> _AIList;

        #region Properties
        public string UnParsedValue
        {
            get
            {
                return _UnparsedValue;
            }
        }

        public bool IsCatchWeightItem { get; set; }

        public string FNC1
        {
            // This character is the separator between variable-length fields in the scanned text,
            // and ConvertBarcode2GS1Format turns every '[' into it.
            get { return "~"; }
        }

        public virtual bool ParseItemStatusOK
        {
            get
            {
                // ItemCode already falls back to the AI 241 customer part number, so a scan
                // holding only a customer part number or only AI 240 still counts as an item.
                return ItemCode.IsNullOrEmpty() == false || AdditionalId.IsNullOrEmpty() == false ? true : false;
            }
        }

        public virtual bool ParseStatusOK
        {
            get
            {
                bool returnValue;
                // True as soon as any entry holds a non-empty value; after a failed element Parse
                // blanks every entry, so this becomes false.
                returnValue = _AIList.Exists(delegate (ApplicationIdentifier ai)
                {
                    return !string.IsNullOrEmpty(ai.Value);
                });
                return returnValue;
            }
        }

        public virtual bool IsHIBCC
        {
            get
            {
                if (_UnparsedValue.StartsWith("+")) return true;
                return false;
            }
        }

        #region Barcode Application Ids
        public virtual string AdditionalId
        {
            get
            {
                // The catch turns any exception from the lookup chain into an empty string; the
                // other single-field properties below follow the same pattern with their own code.
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("240"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string CustomerPartId
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("241"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string LotCode
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("10"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string SerialNo
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("21"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual decimal Quantity
        {
            get
            {
                decimal returnValue = new decimal();
                try
                {
                    // For ordinary items the count comes from AI 30; if that text is not a number
                    // TryParse leaves the result at 0.
                    if (IsCatchWeightItem == false)
                    {
                        decimal.TryParse(_AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("30"); }).Value, out returnValue);
                    }
                    else
                    {
                        // Catch-weight items use the weight as the quantity in pounds: a pound
                        // weight wins; otherwise kilograms are converted, e.g. 12.50 kg gives
                        // 12.50 × 2.20462262 = 27.55778275.
                        decimal weightLB = this.WeightLb;
                        decimal weightKG = this.WeightKg;
                        if (weightLB > 0)
                        {
                            returnValue = weightLB;
                        }
                        else if (weightKG > 0)
                        {
                            returnValue = weightKG * CONVERSION_FACTOR;
                        }
                    }
                }
                catch { }
                return returnValue;
            }
        }

        public virtual decimal WeightInLbs
        {
            get
            {
                // Prefers the pound field; a kilogram weight is used only when no positive pound
                // weight exists, and 0 is returned when neither is positive.
                decimal weightLB = this.WeightLb;
                decimal weightKG = this.WeightKg;
                decimal returnValue = new decimal();
                if (weightLB > 0)
                {
                    returnValue = weightLB;
                }
                else if (weightKG > 0)
                {
                    returnValue = weightKG * CONVERSION_FACTOR;
                }
                return returnValue;
            }
        }
        public virtual decimal WeightInKgs
        {
            get
            {
                decimal weightLB = this.WeightLb;
                decimal weightKG = this.WeightKg;
                decimal returnValue = new decimal();
                // Same preference as WeightInLbs but in kilograms, e.g. a pound weight of 10 gives
                // 10 / 2.20462262, about 4.536.
                if (weightLB > 0)
                {
                    returnValue = weightLB / CONVERSION_FACTOR;
                }
                else if (weightKG > 0)
                {
                    returnValue = weightKG;
                }
                return returnValue;
            }
        }
        #endregion

        public virtual string ItemCode
        {
            get
            {
                // Falls back to the AI 241 customer part number when AI 01 is empty, so ItemCode
                // and GTIN can hold a non-GTIN value.
                string returnValue = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("01"); }).Value;
                if (returnValue.IsNullOrEmpty()) returnValue = this.CustomerPartId;
                return returnValue.NullToEmptyString();
            }
        }

        public virtual string SerialShippingContainerCode
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("00"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string Content
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("02"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string GTIN
        {
            get
            {
                return this.ItemCode;
            }
        }

        public virtual string ProdDate
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("11"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string PackageDate
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("13"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string ExpDate
        {
            get
            {
                try
                {
                    // Expects six characters in year-month-day order; a shorter value makes
                    // Substring throw and the catch returns an empty string.
                    string returnValue = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("17"); }).Value.NullToEmptyString();
                    if (returnValue.IsNullOrEmpty()) return returnValue;

                    // Reorders to month/day/four-digit year with the century fixed at 20, e.g.
                    // "251231" becomes "12/31/2025".
                    return returnValue.Substring(2, 2) +
                        "/" + returnValue.Substring(4, 2) +
                        "/20" + returnValue.Substring(0, 2);
                }
                catch { return string.Empty; }
            }
        }

        public virtual DateTime? ExpDateAsDate
        {
            get
            {
                try
                {
                    string returnValue = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("17"); }).Value.NullToEmptyString();
                    if (returnValue.IsNullOrEmpty()) return (DateTime?)null;

                    DateTime returnDate;
                    // Builds the same month/day/year text as ExpDate and reads it with
                    // DateTime.TryParse under the current culture; text it rejects, such as
                    // "251200" giving "12/00/2025", yields null while ExpDate still returns the
                    // string.
                    return DateTime.TryParse(returnValue.Substring(2, 2) +
                            "/" + returnValue.Substring(4, 2) +
                            "/20" + returnValue.Substring(0, 2), out returnDate) == true ? returnDate : (DateTime?)null;
                }
                catch { return (DateTime?)null; }
            }
        }

        public virtual string RelabelDate
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("91"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string Variant
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("20"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual decimal WeightKg
        {
            get
            {
                decimal returnValue = new decimal();
                // The first digit of the value is the number of decimal places and the rest is the
                // digits, e.g. "2001250" gives 001250 / 10² = 12.50 kg.
                ApplicationIdentifier ai = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("310"); });
                if (ai.Value.IsNumber())
                {
                    int convPower = ai.Value.Substring(0, 1).ToInt();
                    if (decimal.TryParse(ai.Value.Remove(0, 1), out returnValue))
                    {
                        returnValue = returnValue / Convert.ToDecimal(Math.Pow(10, convPower));
                    }
                }
                return returnValue;
            }
        }

        public virtual decimal WeightLb
        {
            get
            {
                decimal returnValue = new decimal();
                // Decoded like WeightKg: leading digit is the decimal-place count, so "1000255"
                // gives 000255 / 10 = 25.5 lb.
                ApplicationIdentifier ai = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("320"); });
                if (ai.Value.IsNumber())
                {
                    int convPower = ai.Value.Substring(0, 1).ToInt();
                    if (decimal.TryParse(ai.Value.Remove(0, 1), out returnValue))
                    {
                        returnValue = returnValue / Convert.ToDecimal(Math.Pow(10, convPower));
                    }
                }
                return returnValue;
            }
        }

        public virtual string OrderNo
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("400"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }

        public virtual string OrderLineNo
        {
            get
            {
                try { return _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("92"); }).Value.NullToEmptyString(); }
                catch { return string.Empty; }
            }
        }
        #endregion

        /// <summary>
        /// Maps each character allowed in a check-digit calculation to its Mod 43 value; filled by
        /// BuildCheckModVars and read by ComputeMod43.
        /// </summary>
        protected Dictionary<string, int> ModVars = new Dictionary<string, int>();

        /// <summary>
        /// Builds no identifier table; _AIList and _UnparsedValue stay null with this constructor.
        /// </summary>
        public GS1Barcode()
        {
        }

        public GS1Barcode(string scanValue)
        {
            // Upper-casing matters because ModVars only holds capital letters, so lower-case HIBC
            // text would otherwise miss the check-character table.
            _UnparsedValue = scanValue.Trim().ToUpper();

            //Build Application Identifier List (Need this list for GS1 Parser)
            _AIList = new List<ApplicationIdentifier>()
            {
                new ApplicationIdentifier() { AI="00", DataTitle = "SSCC", FNC1Required = false, MaxLength = 18 },
                new ApplicationIdentifier() { AI="01", DataTitle = "GTIN", FNC1Required = false, MaxLength = 14 },
                new ApplicationIdentifier() { AI="02", DataTitle = "CONTENT", FNC1Required = false, MaxLength = 14 },
                new ApplicationIdentifier() { AI="10", DataTitle = "BATCH/LOT", FNC1Required = true, MaxLength = 20, Alias = "3S" },
                new ApplicationIdentifier() { AI="11", DataTitle = "PRODDATE", FNC1Required = false, MaxLength = 6 },
                new ApplicationIdentifier() { AI="13", DataTitle = "PACKAGEDATE", FNC1Required = false, MaxLength = 6 },
                new ApplicationIdentifier() { AI="17", DataTitle = "EXPIRY", FNC1Required = false, MaxLength = 6 },
                new ApplicationIdentifier() { AI="20", DataTitle = "VARIANT", FNC1Required = false, MaxLength = 2 },
                new ApplicationIdentifier() { AI="21", DataTitle = "SERIAL", FNC1Required = true, MaxLength = 20 },
                new ApplicationIdentifier() { AI="30", DataTitle = "VARCOUNT", FNC1Required = true, MaxLength = 8, Alias = "Q" },
                new ApplicationIdentifier() { AI="91", DataTitle = "INTERNAL", FNC1Required = true, MaxLength = 30 },
                new ApplicationIdentifier() { AI="92", DataTitle = "ORDERLINENO", FNC1Required = true, MaxLength = 30, Alias = "4K" },
                new ApplicationIdentifier() { AI="240", DataTitle = "ADDITIONALID", FNC1Required = true, MaxLength = 30 },
                new ApplicationIdentifier() { AI="241", DataTitle = "CUSTPARTNO", FNC1Required = true, MaxLength = 30, Alias = "P" },
                new ApplicationIdentifier() { AI="310", DataTitle="PRODUCTNETWEIGHTKG", FNC1Required=false, MaxLength= 7 },
                new ApplicationIdentifier() { AI="320", DataTitle="PRODUCTNETWEIGHTLB", FNC1Required=false, MaxLength= 7 },
                new ApplicationIdentifier() { AI="400", DataTitle = "ORDERNUMBER", FNC1Required = true, MaxLength = 30, Alias = "K" }
            };

            // Rewriting happens after the table is built because the conversion looks entries up
            // by Alias, and before DoParse so the parser sees plain identifier codes.
            if (_UnparsedValue.StartsWith("[)>"))
                ConvertBarcode2GS1Format(ref _UnparsedValue);

            //Parse the value assigned
            DoParse(_UnparsedValue);
        }

        /// <summary>
        /// Fills 43 entries, values 0 to 42 in order: digits, letters A–Z, then seven symbols; Add
        /// throws on a repeated key, so this can fill ModVars only once per instance.
        /// </summary>
        void BuildCheckModVars()
        {
            ModVars.Add("0", 0);
            ModVars.Add("1", 1);
            ModVars.Add("2", 2);
            ModVars.Add("3", 3);
            ModVars.Add("4", 4);
            ModVars.Add("5", 5);
            ModVars.Add("6", 6);
            ModVars.Add("7", 7);
            ModVars.Add("8", 8);
            ModVars.Add("9", 9);
            ModVars.Add("A", 10);
            ModVars.Add("B", 11);
            ModVars.Add("C", 12);
            ModVars.Add("D", 13);
            ModVars.Add("E", 14);
            ModVars.Add("F", 15);
            ModVars.Add("G", 16);
            ModVars.Add("H", 17);
            ModVars.Add("I", 18);
            ModVars.Add("J", 19);
            ModVars.Add("K", 20);
            ModVars.Add("L", 21);
            ModVars.Add("M", 22);
            ModVars.Add("N", 23);
            ModVars.Add("O", 24);
            ModVars.Add("P", 25);
            ModVars.Add("Q", 26);
            ModVars.Add("R", 27);
            ModVars.Add("S", 28);
            ModVars.Add("T", 29);
            ModVars.Add("U", 30);
            ModVars.Add("V", 31);
            ModVars.Add("W", 32);
            ModVars.Add("X", 33);
            ModVars.Add("Y", 34);
            ModVars.Add("Z", 35);
            ModVars.Add("-", 36);
            ModVars.Add(".", 37);
            ModVars.Add(" ", 38);
            ModVars.Add("$", 39);
            ModVars.Add("/", 40);
            ModVars.Add("+", 41);
            ModVars.Add("%", 42);
        }

        #region Methods
        /// <summary>
        /// Walks the text left to right: at each position it matches an identifier code, then
        /// GetElementString cuts that element's data off the front, until nothing is left, a code
        /// is unknown or an element fails.
        /// </summary>
        public virtual void Parse(string barcode)
        {
            try
            {

                // Input shorter than two characters is left unparsed and every entry keeps an
                // empty value.
                if (barcode.Length < 2) return;

                //Remove all leading FNC1 character
                while (barcode.Substring(0, 1) == FNC1)
                    barcode = barcode.Remove(0, 1);

                //Parse the barcode by processing each of the application Ids it can find until there is no data left to parse
                bool retVal = false;
                while (!barcode.Equals(string.Empty))
                {
                    string strAI = barcode;

                    //-- Find out if the currently processed part of the barcode matches an AI in the Application Identifier List
                    if (barcode.Length >= 2) strAI = barcode.Substring(0, 2);
                    // Two-character codes are tried first; the table has no two-character code
                    // that starts a three-character one, so "310", "240" and "400" fall through to
                    // the next lookup.
                    ApplicationIdentifier tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals(strAI); });
                    if (tmpAI != null)
                    {
                        retVal = GetElementString(ref tmpAI, ref barcode);
                    }
                    else
                    {
                        //-- 2-character AI wasn't found so look for a 3-character AI ... if 4 characters, 
                        if (barcode.Length >= 3) strAI = barcode.Substring(0, 3);
                        // If fewer than three characters remain, strAI keeps the two-character
                        // text that already failed, so this lookup fails too.
                        tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals(strAI); });
                        if (tmpAI != null)
                        {
                            retVal = GetElementString(ref tmpAI, ref barcode);
                        }
                        else
                        {
                            //-- If we got to here, the previous two attempts failed, so try for a 4-character AI
                            if (barcode.Length >= 4) strAI = barcode.Substring(0, 4);
                            // None of the constructor's entries has a four-character code, so with
                            // that table this lookup ends in the break below.
                            tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals(strAI); });

                            if (tmpAI != null)
                            {
                                retVal = GetElementString(ref tmpAI, ref barcode);
                            }
                            else
                            {
                                //If we got here, then one the 3 attempts above to detect an Application Identifier failed, so break out, and
                                //return the barcode as-is, so that it can be displayed in the text field.
                                break;
                            }
                        }
                    }
                    //-- If the processing of the last-designated Application Identifier failed, then wipe out all the parameters, and 
                    //-- return the barcode as-is so that the user can see it
                    if (retVal == false)
                    {
                        // A failed element blanks every entry, including ones parsed earlier in
                        // the loop; an unknown code only breaks and keeps what was parsed so far.
                        _AIList.ForEach(delegate (ApplicationIdentifier a) { a.Value = string.Empty; });
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and any values parsed before the exception
                // remain set.
                LogWriterClass.WriteErrorLog("GS1Barcode.Parse", ex, "None");
            }
        }

        /// <summary>
        /// Extracts the data value corresponding the the Application Identifier identified for parsing from the GS1 Barcode
        /// </summary>
        /// <param name="appIdent">Application Identifier to identify where to start parsing from in the barcode; the value successfully
        /// parsed is stored in the Value field of the Application Identifier</param>
        /// <param name="processedBarcode">The processed portion of the barcode</param>
        /// <returns> true if data value found, false otherwise</returns>
        public virtual bool GetElementString(ref ApplicationIdentifier appIdent, ref string processedBarcode)
        {
            bool retVal = false;
            try
            {
                //Remove the Application Identifier from the barcode
                processedBarcode = processedBarcode.Remove(0, appIdent.AI.Length);

                //Get the index of the first instance of a FNC1 character
                int fnc1Pos = processedBarcode.IndexOf(FNC1, 0);

                // Separator-ended identifiers always take the variable path; AI 01 also does when
                // a '~' lies within its 14 characters, e.g. "12345~10ABC" gives "12345" and leaves
                // "10ABC".
                if (appIdent.FNC1Required || (appIdent.AI == "01" && ((fnc1Pos > -1) && (fnc1Pos <= appIdent.MaxLength))))
                {
                    //-- If an FNC1 character was found, then the data corresponding to the Application Identifier 
                    //-- would extend till the FNC1 character
                    int elementLength = processedBarcode.IndexOf(FNC1, 0);
                    // No separator in the remaining text: the whole remainder becomes the value if
                    // it fits MaxLength, otherwise the element fails.
                    if (elementLength <= 0)
                    {
                        //-- If the barcode data corresponding to the Application Identifier doesn't have a FNC1 character,
                        //-- then it should be within the legal number of characters for that Application Identifier
                        if (processedBarcode.Length <= appIdent.MaxLength)
                            appIdent.Value = processedBarcode;
                        else return false;
                    }
                    else
                    {
                        //Length of the Data corresponding to the Application Identifier is from the first character onwards till 
                        //the position of the FNC1 character
                        appIdent.Value = processedBarcode.Substring(0, elementLength);
                    }
                    //-- Remove this portion of the barcode from the Barcode Data String
                    processedBarcode = processedBarcode.Remove(0,
                        ((elementLength <= 0) ? appIdent.Value.Length : appIdent.Value.Length + 1));

                }
                else
                {
                    //-- No FNC1 character in this Barcode Data String, so take data upto the max length for this Application Identifier
                    appIdent.Value = processedBarcode.Substring(0, appIdent.MaxLength);
                    //-- Remove this portion of the barcode from the Barcode Data String
                    processedBarcode = processedBarcode.Remove(0, appIdent.Value.Length);
                    // Drops a separator that follows a fixed-length field so the next code starts
                    // at position 0.
                    if (processedBarcode.StartsWith(FNC1)) processedBarcode = processedBarcode.Remove(0, FNC1.Length);
                }

                // Only the separator path can exceed MaxLength, e.g. a 25-character lot before '~'
                // under AI 10 (limit 20) returns false.
                retVal = appIdent.Value.Length > appIdent.MaxLength ? false : true;
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("GS1Barcode.GetElementString", ex, "None");
            }
            return retVal;
        }

        /// <summary>
        /// Hands the text to HibcBarcode and, when its parse reports OK, copies each non-empty HIBC
        /// field into the matching GS1 entry so the same properties serve both formats.
        /// </summary>
        public virtual void ParseHIBC(string barcode)
        {
            barcode = barcode.NullToEmptyString().Trim();
            try
            {
                // Called on each ParseHIBC run; a second call on the same instance throws on
                // duplicate keys, and the empty catch then skips all field copying.
                BuildCheckModVars();
                HibcBarcode tmpHIBC = new HibcBarcode(barcode);
                if (tmpHIBC.parse() == HibcBarcode.ParseResult.OK)
                {
                    // The last character is the check character; the Mod 43 value is computed over
                    // every character before it.
                    var blnCCM = tmpHIBC.CheckCharacter == ComputeMod43(barcode.Remove(barcode.Length - 1)) ? true : false;

                    ApplicationIdentifier tmpAI;
                    if (!tmpHIBC.ProductNumber.IsNullOrEmpty())
                    {
                        tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("01"); });
                        if (tmpAI != null) tmpAI.Value = tmpHIBC.ProductNumber;
                    }
                    if (!tmpHIBC.Lot.IsNullOrEmpty())
                    {
                        tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("10"); });
                        if (tmpAI != null) tmpAI.Value = tmpHIBC.Lot;
                    }
                    if (!tmpHIBC.Serial.IsNullOrEmpty())
                    {
                        tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("21"); });
                        if (tmpAI != null) tmpAI.Value = tmpHIBC.Serial;
                    }
                    if (tmpHIBC.ExpirationDate.HasValue)
                    {
                        tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("17"); });
                        // Stored as yyMMdd so ExpDate and ExpDateAsDate read HIBC dates exactly as
                        // they read six-digit GS1 dates.
                        if (tmpAI != null) tmpAI.Value = tmpHIBC.ExpirationDate.Value.ToString("yyMMdd");
                    }
                    if (!tmpHIBC.Quantity.IsNullOrEmpty())
                    {
                        tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("30"); });
                        if (tmpAI != null) tmpAI.Value = tmpHIBC.Quantity.ToString();
                    }
                    if (tmpHIBC.ManufactureDate.HasValue)
                    {
                        tmpAI = _AIList.Find(delegate (ApplicationIdentifier a) { return a.AI.Equals("11"); });
                        if (tmpAI != null) tmpAI.Value = tmpHIBC.ManufactureDate.Value.ToString("yyMMdd");
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Determines the type of barcode whether GS1 or HIBC and Parses accordingly
        /// </summary>
        /// <param name="barcode">Barcode to be Parsed</param>
        protected void DoParse(string barcode)
        {
            // HIBC text is recognised by a leading '+', or by '*+' at the start with '*' at the
            // end; everything else goes to the GS1 parser.
            if (barcode.StartsWith("+") ||
                    (barcode.StartsWith("*+") && barcode.EndsWith("*")))
            {
                if (barcode.StartsWith("*") && barcode.EndsWith("*"))
                {
                    // Strips the surrounding asterisks so "*+ABC*" reaches ParseHIBC as "+ABC".
                    barcode = barcode.Substring(1, barcode.Length - 2);
                }
                ParseHIBC(barcode);
            }
            else
                Parse(barcode);
        }

        /// <summary>
        /// Convert the barcode from [) to format understandable by GS1 parser
        /// </summary>
        /// <param name="barcode">Barcode value to be converted</param>
        protected void ConvertBarcode2GS1Format(ref string barcode)
        {
            try
            {
                // Steps run in order: "[)>" is removed before other '[' become '~', and each data
                // identifier ending in ']' becomes its code, e.g. "[)>[P]ABC123[Q]5" becomes
                // "~241ABC123~305".
                barcode = barcode.Replace("[)>", "");
                barcode = barcode.Replace("[", FNC1);
                // "4K]" must be replaced before "K]", or "4K]" would turn into "4" followed by the
                // 400 code instead of 92.
                barcode = barcode.Replace("4K]", _AIList.Find(delegate (ApplicationIdentifier a) { return a.Alias.Equals("4K"); }).AI);
                barcode = barcode.Replace("K]", _AIList.Find(delegate (ApplicationIdentifier a) { return a.Alias.Equals("K"); }).AI);
                barcode = barcode.Replace("P]", _AIList.Find(delegate (ApplicationIdentifier a) { return a.Alias.Equals("P"); }).AI);
                barcode = barcode.Replace("Q]", _AIList.Find(delegate (ApplicationIdentifier a) { return a.Alias.Equals("Q"); }).AI);
                barcode = barcode.Replace("3S]", _AIList.Find(delegate (ApplicationIdentifier a) { return a.Alias.Equals("3S"); }).AI);
            }
            catch (Exception ex)
            {
                // If an alias lookup returns null the replacement throws; the replacements already
                // made stay in the ref string and the rest are skipped.
                LogWriterClass.WriteErrorLog("GS1Barcode.ConvertBarcode2GS1Format", ex, "None");
            }
        }

        /// <summary>
        /// Adds the table value of every character, takes the sum modulo 43 and maps it back to its
        /// character, e.g. "+A1" gives 41 + 10 + 1 = 52, 52 % 43 = 9, so "9".
        /// </summary>
        string ComputeMod43(string barcode)
        {
            var total = 0;
            for (int i = 0; i < barcode.Length; i++)
            {
                // A character not in ModVars makes the indexer throw; inside ParseHIBC that
                // exception is swallowed before any field is copied.
                total = total + ModVars[barcode.Substring(i, 1)].NullToZeroInt();
            }
            var mod = total % 43;
            return this.ModVars.FirstOrDefault(d => d.Value == mod).Key ?? "";
        }
        #endregion
    }
}
