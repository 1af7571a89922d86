/*
 * Holds one production validation record with produced and validated quantities, user, company,
 * date and line key; it does not derive from PopulateItem, so it carries its own ItemCode.
 */
using System;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateValidateProductionItem
    {
        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string UserId { get; set; }
        public string Companycode { get; set; }
        public decimal ProductionQty { get; set; }
        public decimal ValidatedQty { get; set; }
        public DateTime Date { get; set; }
        public string LineKey { get; set; }
    }
}
