using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class Company : ISyncEntity, IBusinessStringEntity
    {
        public Company() {}

        /// <summary>
        /// Id is Sql DAO key
        /// </summary>
        [PrimaryKey]
        public string ID { get; set; }

        /// <summary>
        /// Company code of the company.
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// Company ERPCode.
        /// </summary>
        public string ERPCode { get; set; }

        /// <summary>
        /// Company Name.
        /// </summary>
        public string Name { get; set; }

        public string MultiBinType { get; set; }
        /// <summary>
        /// [Ignore] keeps PalletSetup and BOMSetup out of the Company table, so they are null after
        /// a load unless set separately.
        /// </summary>
        [Ignore]
        public PalletSetup PalletSetup { get; set; }
        [Ignore]
        public BOMSetup BOMSetup { get; set; }

        /// <summary>
        /// Quantity decimal places are stored as an int; this class enforces no range.
        /// </summary>
        public int NumberOfDecimalPlacesInQty { get; set; }

        public bool ExternalAccessDenied { get; set; }

		private bool _enableSOSyncForWarehouse;
		/// <summary>
		/// Virtual with explicit backing fields, so a subclass can override each per-warehouse sync
		/// switch.
		/// </summary>
		public virtual bool EnableSOSyncForWarehouse { get { return _enableSOSyncForWarehouse; } set { _enableSOSyncForWarehouse = value; } }

		private bool _enablePOSyncForWarehouse;
		public virtual bool EnablePOSyncForWarehouse { get { return _enablePOSyncForWarehouse; } set { _enablePOSyncForWarehouse = value; } }
        
		private bool _enableBinSyncForWarehouse;
        public virtual bool EnableBinSyncForWarehouse { get { return _enableBinSyncForWarehouse; } set { _enableBinSyncForWarehouse = value; } }

		private bool _enableItemSyncForWarehouse;
        public virtual bool EnableItemSyncForWarehouse { get { return _enableItemSyncForWarehouse; } set { _enableItemSyncForWarehouse = value; } }


		public long RowID { get; set; }

        /// <summary>
        /// True - this is a row record that must be deleted from local tables of like type
        /// for what local table type a json entity is synchronized to (per local sync design).
        /// </summary>
        public bool IsDeleteRow { get; set; }
    }
}
