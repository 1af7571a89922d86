/*
 * Holds inventory-management settings for a company, mostly as string flags, and renders all of
 * them as text through ToString.
 */
using System;
using System.Reflection;
using System.Text;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class IMSetting : IBusinessStringEntity
    {
        public string ID { get; set; }
        public bool UseMultiBin { get; set; }
        public string CompanyCode { get; set; }
        public string IntACSMultiBin { get; set; }
        public string IMScanEach { get; set; }
        public string IMAccumulateQuantity { get; set; }
        public string IMPromptUnitOfMeasure { get; set; }
        public string IMJobGLAcct { get; set; }
        public string IMAllowTransferOut { get; set; }
        public string IMAllowTransferIn { get; set; }
        public string IMAllowIssues { get; set; }
        public string IMAllowReceipts { get; set; }
        public string IMAllowSales { get; set; }
        public string IMPromptBatch { get; set; }
        public string IMUseSerialRanges { get; set; }
        
        #region To String

        /// <summary>
        /// Filled on the first ToString call and reused afterwards, so the property lookup runs
        /// once per instance.
        /// </summary>
        private PropertyInfo[] _PropertyInfos = null;
        
        /// <summary>
        /// Appends every public property as "  Name: value  " and writes "(null)" for a null value.
        /// For example, UseMultiBin set to true adds "  UseMultiBin: True  ". The order follows
        /// GetProperties, which does not guarantee any order.
        /// </summary>
        public override string ToString()
        {
            if (_PropertyInfos == null)
                _PropertyInfos = this.GetType().GetProperties();

            var sb = new StringBuilder();

            foreach (var info in _PropertyInfos)
            {
                var value = info.GetValue(this, null) ?? "(null)";
                sb.Append("  " + info.Name + ": " + value.ToString() + "  ");
            }
            return sb.ToString();
        }
        #endregion

    }
}
