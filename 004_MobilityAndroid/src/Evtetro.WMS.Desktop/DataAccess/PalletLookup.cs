/*
 * Defines a pallet lookup with its item rows, a compact row with details, line count and index,
 * and an inquiry entity keyed by a string ID. The item list reuses PalletItemLookup, so lookups
 * and pallet details share one item shape.
 */
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PalletLookup
    {
        private List<PalletItemLookup> _items = null;
        /// <summary>
        /// Creating the list here means a new lookup's Items is empty, not null, unless a caller
        /// later assigns null.
        /// </summary>
        public PalletLookup()
        {
            this._items = new List<PalletItemLookup>();
        }

        public string PalletID { get; set; }
        public string PalletType { get; set; }
        public virtual bool AllocatedOnSO { get; set; }
        public string PalletDescription { get; set; }
        public virtual bool IsTopLevel { get; set; }
        
        public string BinLocation { get; set; }
        public string WarehouseCode { get; set; }
        public List<PalletItemLookup> Items
        {
            get 
            { 
                return _items; 
            }
            set 
            { 
                _items = value;
            }
        }
    }
    public class PalletLookupMicro
    {
        public string PalletID { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// LineCount is a string, so it must be parsed before any arithmetic.
        /// </summary>
        public string LineCount { get; set; }
        public long Index { get; set; }
    }
    /// <summary>
    /// Implements IBusinessStringEntity with only a company code, an ID and a pallet ID.
    /// </summary>
    public class PalletInquiryLine : IBusinessStringEntity
    {
       public string CompanyCode { get; set; }
       public string ID { get; set; }
       public string PalletID { get; set; }
    }
}
