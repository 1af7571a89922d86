/*
 * Holds label-printing configuration as a tree: print directors contain printers, and each printer
 * carries settings and labels. The tree sits beside the last-used labels, a default print method
 * and a list that pairs transaction codes with print methods. The four Allow*Print properties
 * search the whole tree and return true when at least one label is tagged with their transaction
 * type or with the wildcard "ANY" or "ALL". Any exception during that search is caught, so a
 * missing list or a null label type reads as false and is not raised.
 */
using Evtetro.WMS.Desktop.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PrintConfig
    {
        /// <summary>
        /// NotDefined is 0, so it is also the value of an unset field of this enum.
        /// </summary>
        public enum LabelPrintMethod { NotDefined = 0, Auto = 1, Prompt = 2, Manual = 3 }

        private LabelPrintMethod printMethod;
        /// <summary>
        /// Adds up, across every printer of every director, the labels whose TranType is "INV",
        /// "ANY" or "ALL". It returns true when that sum is above zero.
        /// </summary>
        public bool AllowINVPrint
        {
            get
            {
                bool result = false;
                int iINVLabelsCount = 0;
                try
                {
                    // A null PrintDirectors makes Any() throw. The catch below turns that into
                    // false.
                    if (!this.PrintDirectors.Any())
                        return result;
                    // result is set only after the full walk. So a null Printers or Labels list,
                    // or a label with a null TranType, anywhere in the tree gives false, even if
                    // matching labels were already counted.
                    this.PrintDirectors.ForEach(pd => pd.Printers.ForEach((prn) =>
                    {
                        // string.Equals is ordinal and case-sensitive here. A label typed "inv" or
                        // "Any" adds nothing to the count.
                        iINVLabelsCount += prn.Labels.Where<PrintLabel>(lbl => lbl.TranType.Equals("INV") || lbl.TranType.Equals("ANY") || lbl.TranType.Equals("ALL")).Count();
                    }));
                    result = iINVLabelsCount > 0;
                }
                catch (Exception) { }
                return result;
            }
        }
        /// <summary>
        /// Same search as AllowINVPrint, but it matches "PO" along with the "ANY" and "ALL"
        /// wildcards.
        /// </summary>
        public bool AllowPOPrint
        {
            get
            {
                bool result = false;
                int iPOLabelsCount = 0;
                try
                {
                    if (!this.PrintDirectors.Any())
                        return result;
                    this.PrintDirectors.ForEach(pd => pd.Printers.ForEach((prn) =>
                    {
                        iPOLabelsCount += prn.Labels.Where<PrintLabel>(lbl => lbl.TranType.Equals("PO") || lbl.TranType.Equals("ANY") || lbl.TranType.Equals("ALL")).Count();
                    }));
                    result = iPOLabelsCount > 0;
                }
                catch (Exception) { }
                return result;
            }
        }
        /// <summary>
        /// Same search as AllowINVPrint, but it matches "SO" along with the "ANY" and "ALL"
        /// wildcards.
        /// </summary>
        public bool AllowSOPrint
        {
            get
            {
                bool result = false;
                int iSOLabelsCount = 0;
                try
                {
                    if (!this.PrintDirectors.Any())
                        return result;
                    this.PrintDirectors.ForEach(pd => pd.Printers.ForEach((prn) =>
                    {
                        iSOLabelsCount += prn.Labels.Where<PrintLabel>(lbl => lbl.TranType.Equals("SO") || lbl.TranType.Equals("ANY") || lbl.TranType.Equals("ALL")).Count();
                    }));
                    result = iSOLabelsCount > 0;
                }
                catch (Exception) { }
                return result;
            }
        }
        /// <summary>
        /// Same search as AllowINVPrint, but it matches "PLT" along with the "ANY" and "ALL"
        /// wildcards.
        /// </summary>
        public bool AllowPLTPrint
        {
            get
            {
                bool result = false;
                int iPLTLabelsCount = 0;
                try
                {
                    if (!this.PrintDirectors.Any())
                        return result;
                    this.PrintDirectors.ForEach(pd => pd.Printers.ForEach((prn) =>
                    {
                        iPLTLabelsCount += prn.Labels.Where<PrintLabel>(lbl => lbl.TranType.Equals("PLT") || lbl.TranType.Equals("ANY") || lbl.TranType.Equals("ALL")).Count();
                    }));
                    result = iPLTLabelsCount > 0;
                }
                catch (Exception) { }
                return result;
            }
        }
        public bool SelectServer { get; set; }
        public bool SelectPrinter { get; set; }
        public bool SelectLabel { get; set; }
        public bool RememberLastUsed { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned. While it is null, every Allow*Print
        /// property returns false.
        /// </summary>
        public List<PrintDirector> PrintDirectors { get; set; }
        /// <summary>
        /// Also has no initializer, so it is null until assigned.
        /// </summary>
        public List<LastUsedLabel> LastUsedLabels { get; set; }
        public LabelPrintMethod PrintMethod
        {
            get
            {
                return printMethod;
            }
            set
            {
                printMethod = value;
            }
        }
        /// <summary>
        /// Backed by a field that starts as an empty list. The setter still accepts null.
        /// </summary>
        public List<TranPrintMethod> TranPrintMethodList
        {
            get { return tranPrintMethodList; }
            set { tranPrintMethodList = value; }
        }
        private List<TranPrintMethod> tranPrintMethodList = new List<TranPrintMethod>();

        /// <summary>
        /// Sets the print method to NotDefined explicitly. This is the same value the field would
        /// hold by default.
        /// </summary>
        public PrintConfig()
        {
            this.PrintMethod = LabelPrintMethod.NotDefined;
        }
    }
    /// <summary>
    /// Pairs an integer transaction code with one of the PrintConfig.LabelPrintMethod values.
    /// </summary>
    public class TranPrintMethod
    {
        public int TransactionCode { get; set; }
        public PrintConfig.LabelPrintMethod PrintMethod { get; set; }
    }
    /// <summary>
    /// The ID is a string, unlike Printer.ID. Printers is null unless assigned, and a null Printers
    /// makes the Allow*Print properties return false.
    /// </summary>
    public class PrintDirector
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public List<Printer> Printers { get; set; }
    }
    /// <summary>
    /// Settings and Labels are both null unless assigned. A null Labels on any printer makes every
    /// Allow*Print property return false.
    /// </summary>
    public class Printer
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<PrinterSetting> Settings { get; set; }
        public List<PrintLabel> Labels { get; set; }
    }
    public class PrinterSetting
    {
        public string TranType { get; set; }
        public string LabelPattern { get; set; }
    }
    /// <summary>
    /// The Allow*Print properties compare TranType against fixed codes. PromptSubstitutions starts
    /// as an empty list rather than null.
    /// </summary>
    public class PrintLabel
    {
        public int ID { get; set; }
        public string UserID { get; set; }
        public string WarehouseCode { get; set; }
        public string TranType { get; set; }
        public string LabelPattern { get; set; }
        public bool IsDefault { get; set; }
        public bool IsBoxLabel { get; set; }

        private List<PrintPromptSubstitution> _promptSubstitutions = new List<PrintPromptSubstitution>();
        public List<PrintPromptSubstitution> PromptSubstitutions
        {
            get
            {
                return _promptSubstitutions;
            }
            set
            {
                _promptSubstitutions = value;
            }
        }
    }
    /// <summary>
    /// Refers to a director by a string ID and to a printer by an int ID. These are the same types
    /// as PrintDirector.ID and Printer.ID.
    /// </summary>
    public class LastUsedLabel
    {
        public int ID { get; set; }
        public string PrintDirectorID { get; set; }
        public int PrinterID { get; set; }
        public string TranType { get; set; }
        public string LastUseLabelPattern { get; set; }
    }
    public class PrintPromptSubstitution
    {
        public string ID { get; set; }
        public string PromptMessage { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string ReplacementText { get; set; }
        public string Formatting { get; set; }
    }
    /// <summary>
    /// Holds a director ID, an integer printer key and the label object itself, not just the
    /// label's ID.
    /// </summary>
    public class DirectorPrinterLabel
    {
        public string PrintDirectorID { get; set; }
        public int PrinterKey { get; set; }
        public PrintLabel Label { get; set; }
    }
}
