/*
 * Sends delete requests for scanned warehouse lines to a REST backend and returns the server's
 * ResponseSet. Each DeleteService method picks one URL-builder class from the item's fields, the
 * transaction code and the device context in DeviceSettings. It then sends the request through the
 * inherited GetResponseAsync with GZip and deserializes the JSON body. Every builder derives from
 * DeleteBase, which checks the shared company, user and warehouse inputs and fills the company
 * code into its path pattern. The service sets the inherited TIMEOUT_MS field before each request,
 * and that value stays on the instance for any later call.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Serialization.Json;
using Evtetro.ScannerService.Services;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public class DeleteService : RestSharpServiceBase
    {
        public DeleteService() : base() { }

        /// <summary>
        /// Deletes using the current company, user and warehouse from DeviceSettings rather than
        /// codes on the item. If the request does not complete or the body deserializes to null, an
        /// empty ResponseSet is returned, and unlike DeleteReviewItem no ErrorDescription is copied
        /// from the response.
        /// </summary>
        public async Task<ResponseSet> DeleteItemEach(DelItemLookupFull item, ExtensionMethod.TransactionCode code)
        {
            ResponseSet result = new ResponseSet();

            DeleteItemEachUrlBuilder urlBuilder = new DeleteItemEachUrlBuilder(
                BaseAddress, DeviceSettings.CurrentCompany.ERPCode, DeviceSettings.CurrentUser.ERPCode, DeviceSettings.CurrentWarehouseCode, item, code);

            // Written to the shared base field, so every request made later by this instance also
            // uses 50000 unless another method changes it.
            this.TIMEOUT_MS = 50000;
            IRestResponse response = await this.GetResponseAsync(urlBuilder, CompressionRequestMode.GZip);

            // In RestSharp, Completed means a response arrived, whatever its HTTP status code, so
            // an error status body also reaches the deserializer here.
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                ResponseSet resultParsed = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (resultParsed != null)
                {
                    result = resultParsed;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes a reviewed line through the first endpoint that matches, in this order:
        /// lot/serial, per-piece detail key, bin in a multi-bin warehouse, shipping pallet, then a
        /// plain item delete. For example, an item with both LotSerialNo and DetailKey set goes to
        /// DeleteLotSerial. Company and user come from the item, and the user falls back to the
        /// current user only when item.UserId is null, not when it is empty.
        /// </summary>
        public async Task<ResponseSet> DeleteReviewItem(
            DelItemLookupFull item,
            ExtensionMethod.TransactionCode code,
            string order = "",
            Warehouse whse = null,
            string palletID = "")
        {
            UriBuilderBase urlBuilder = null;

            // Warehouse resolution runs in this order: the explicit whse argument, then the first
            // user warehouse whose ERPCode equals item.WarehouseCode, then the device's current
            // warehouse.
            Warehouse currentwarehouse = whse ?? DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == item.WarehouseCode) ?? DeviceSettings.CurrentWarehouse;
            if (code == ExtensionMethod.TransactionCode.InventoryTransfers)
            {
                // Inventory transfers always replace the earlier choice with the destination
                // warehouse. The fallback chain ends in a new Warehouse that carries only
                // item.ToWarehouseCode, so the multi-bin check below reads that object's default
                // IsMultiBin.
                currentwarehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == item.ToWarehouseCode) ?? DeviceSettings.CurrentWarehouseTo ?? new Warehouse { ERPCode = item.ToWarehouseCode };
            }
            ResponseSet result = new ResponseSet();
            if (!string.IsNullOrEmpty(item.LotSerialNo))
            {
                urlBuilder = new DeleteLotSerialUrlBuilder(BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code, order);
            }
            else if (!string.IsNullOrEmpty(item.DetailKey))
            {

                urlBuilder = new DeleteItemEachUrlBuilder(BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code);
            }
            else if (!string.IsNullOrEmpty(item.BinLocation) && currentwarehouse.IsMultiBin)
            {
                // Reached only when the item has neither a lot/serial number nor a detail key, has
                // a bin, and the resolved warehouse is multi-bin; otherwise a bin alone does not
                // select this endpoint.
                urlBuilder = new DeleteItemInBinUrlBuilder(BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code);
            }
            else if (code == ExtensionMethod.TransactionCode.Shipping && !string.IsNullOrEmpty(order) && !string.IsNullOrEmpty(palletID))
            {
                // Needs all three conditions: the transaction code is Shipping and both order and
                // palletID are non-empty. With the default empty arguments, shipping lines fall
                // through to DeleteItemUrlBuilder.
                urlBuilder = new DeleteShippingPalletUrlBuilder(BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code, order, palletID);
            }
            else
            {
                urlBuilder = new DeleteItemUrlBuilder(BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code, order);
            }

            this.TIMEOUT_MS = 50000;
            IRestResponse response = await this.GetResponseAsync(urlBuilder, CompressionRequestMode.GZip);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                ResponseSet resultParsed = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (resultParsed != null)
                { result = resultParsed; }
            }
            else
            {
                // Puts the transport-level error message on an otherwise empty ResponseSet so
                // callers still get a reason when no usable response came back.
                result.ErrorDescription = response.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Put-away deletes use the item's own WarehouseCode with no lookup in DeviceSettings, and
        /// pass the destination warehouse, both bins and the pallet values to every builder. Unlike
        /// DeleteReviewItem, there is no multi-bin check: any item without a lot/serial number or
        /// detail key goes to the bin endpoint.
        /// </summary>
        public async Task<ResponseSet> DeletePutAwayReviewItem(
            DelItemLookupFull item,
            ExtensionMethod.TransactionCode code,
            string listNo,
            string palletID = "",
            string palletType = "")
        {
            UriBuilderBase urlBuilder = null;

            ResponseSet result = new ResponseSet();

            if (!string.IsNullOrEmpty(item.LotSerialNo))
            {
                urlBuilder = new DeletePutAwayLotSerialUrlBuilder(
                    BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, item.WarehouseCode, item, code,
                    listNo, item.ToWarehouseCode, item.BinLocation, item.AlternateBinLocation, palletID, palletType);
            }
            else if (!string.IsNullOrEmpty(item.DetailKey))
            {
                urlBuilder = new DeletePutAwayItemEachUrlBuilder(
                    BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, item.WarehouseCode, item, code,
                    listNo, item.ToWarehouseCode, item.BinLocation, item.AlternateBinLocation, palletID, palletType);
            }
            else
            {
                urlBuilder = new DeletePutAwayItemInBinUrlBuilder(
                    BaseAddress, item.CompanyCode, item.UserId ?? DeviceSettings.CurrentUser.ERPCode, item.WarehouseCode, item, code,
                    listNo, item.ToWarehouseCode, item.BinLocation, item.AlternateBinLocation, palletID, palletType);
            }

            this.TIMEOUT_MS = 50000;
            IRestResponse response = await this.GetResponseAsync(urlBuilder, CompressionRequestMode.GZip);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                ResponseSet resultParsed = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (resultParsed != null)
                { result = resultParsed; }
            }
            else
            {
                result.ErrorDescription = response.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Component deletes always use the current company and user from DeviceSettings, and the
        /// warehouse is whse or else the current warehouse. The detail key is checked before the
        /// lot/serial number here, which is the reverse of DeleteReviewItem. An item carrying both
        /// therefore goes to DeleteItemEach in this method.
        /// </summary>
        public async Task<ResponseSet> DeleteReviewComponent(DelItemLookupFull item, ExtensionMethod.TransactionCode code, string billNo, string revision, Warehouse whse = null)
        {
            UriBuilderBase urlBuilder = null;

            Warehouse currentwarehouse = whse ?? DeviceSettings.CurrentWarehouse;
            ResponseSet result = new ResponseSet();

            if (!string.IsNullOrEmpty(item.DetailKey))
            {

                urlBuilder = new DeleteItemEachUrlBuilder(BaseAddress, DeviceSettings.CurrentCompany.ERPCode, DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code);
            }
            else if (!string.IsNullOrEmpty(item.LotSerialNo))
            {
                // billNo is passed to the lot/serial builder in the position the other callers
                // fill with an order number.
                urlBuilder = new DeleteLotSerialUrlBuilder(BaseAddress, DeviceSettings.CurrentCompany.ERPCode, DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code, billNo);
            }
            else if (!string.IsNullOrEmpty(item.BinLocation) && currentwarehouse.IsMultiBin)
            {
                urlBuilder = new DeleteItemInBinUrlBuilder(BaseAddress, DeviceSettings.CurrentCompany.ERPCode, DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code);
            }
            else
            {
                // The fallback component delete is the only branch that carries both the bill
                // number and the revision.
                urlBuilder = new DeleteComponentUrlBuilder(BaseAddress, DeviceSettings.CurrentCompany.ERPCode, DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code, billNo, revision);
            }

            this.TIMEOUT_MS = 50000;
            IRestResponse response = await this.GetResponseAsync(urlBuilder, CompressionRequestMode.GZip);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                ResponseSet resultParsed = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (resultParsed != null)
                { result = resultParsed; }
            }
            else
            {
                result.ErrorDescription = response.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Deletes a disassembly pallet record for the current company, user and warehouse. The
        /// server identifies the record by the item's HeaderKey, as built in
        /// DeleteDisAsmPalletUrlBuilder.GetParameters. On failure an empty ResponseSet comes back
        /// with no error text.
        /// </summary>
        public async Task<ResponseSet> DeleteDisAsmPallet(DelItemLookupFull item, ExtensionMethod.TransactionCode code)
        {
            ResponseSet result = new ResponseSet();

            DeleteDisAsmPalletUrlBuilder urlBuilder = new DeleteDisAsmPalletUrlBuilder(
                BaseAddress, DeviceSettings.CurrentCompany.ERPCode, DeviceSettings.CurrentUser.ERPCode, DeviceSettings.CurrentWarehouseCode, item, code);

            this.TIMEOUT_MS = 50000;
            IRestResponse response = await this.GetResponseAsync(urlBuilder, CompressionRequestMode.GZip);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                ResponseSet resultParsed = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (resultParsed != null)
                {
                    result = resultParsed;
                }
            }

            return result;
        }

        #region [MIDWAY]
        /// <summary>
        /// Always targets the device's current company, user and warehouse, and sends the order and
        /// serial number through the Midway builder with no branching on the item's fields.
        /// </summary>
        public async Task<ResponseSet> MIDWAY_DeleteReviewItem(DelItemLookupFull item, ExtensionMethod.TransactionCode code, string order, string serialNo)
        {
            UriBuilderBase urlBuilder = null;

            Warehouse currentwarehouse = DeviceSettings.CurrentWarehouse;
            ResponseSet result = new ResponseSet();
            // Uses the same DeleteItem path pattern as DeleteItemUrlBuilder, but also carries a
            // serial number.
            urlBuilder = new MidwayDeleteItemUrlBuilder(BaseAddress, DeviceSettings.CurrentCompany.ERPCode, DeviceSettings.CurrentUser.ERPCode, currentwarehouse.ERPCode, item, code, order, serialNo);

            this.TIMEOUT_MS = 50000;
            IRestResponse response = await this.GetResponseAsync(urlBuilder, CompressionRequestMode.GZip);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                ResponseSet resultParsed = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (resultParsed != null)
                { result = resultParsed; }
            }
            else
            {
                result.ErrorDescription = response.ErrorMessage;
            }
            return result;
        }
        #endregion

    } // end of class DeleteService


    #region Action_URLs

    public partial class MidwayDeleteItemUrlBuilder : DeleteBase
    {
        /// <summary>
        /// {0} is replaced with the company code by DeleteBase, giving for example
        /// "api/Delete/C01/DeleteItem" for company "C01".
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteItem";
        /// <summary>
        /// Initialised to empty, but the constructor always overwrites it with the argument, which
        /// may be null.
        /// </summary>
        private readonly string _orderNo = "";
        private readonly string _serialNo = "";


        public MidwayDeleteItemUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code, string order, string serialNo)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            _orderNo = order;
            _serialNo = serialNo;
        }
    }

    public abstract partial class DeleteBase : UriBuilderBase
    {
        /// <summary>
        /// Shared request context for all delete builders. The fields are set once in the
        /// constructor and read by subclasses when they build their parameters.
        /// </summary>
        protected readonly string _companyCode;
        protected readonly string _erpCode;
        protected readonly string _warehouse;
        protected readonly ExtensionMethod.TransactionCode _code;
        protected readonly DelItemLookupFull _item;

        /// <summary>
        /// Base constructor for every delete URL builder. Callers must supply non-blank company,
        /// user and warehouse codes, a non-null item and a non-blank path pattern. Because the
        /// service passes currentwarehouse.ERPCode and item.UserId through unchanged, a blank code
        /// coming from the device settings or the item reaches these checks.
        /// </summary>
        public DeleteBase(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item,
                              string pathPattern, ExtensionMethod.TransactionCode code)
            : base(webAddres)
        {
            // The Assert calls run before any field is stored, so a builder is only constructed
            // after these inputs pass.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), nameof(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(erpCode), nameof(erpCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouse), nameof(warehouse));
            Assert.NotNull(item, nameof(item));
            Assert.True(!string.IsNullOrWhiteSpace(pathPattern), nameof(pathPattern));

            _companyCode = companyCode;
            _erpCode = erpCode;
            _warehouse = warehouse;
            _item = item;
            _code = code;
            // The path pattern's only placeholder is the company code, so each endpoint path is
            // scoped to one company.
            _path = string.Format(pathPattern, _companyCode);
        }
    }

    public partial class DeleteComponentUrlBuilder : DeleteBase
    {
        /// <summary>
        /// The bill number and revision stored below identify which bill of materials the component
        /// belongs to.
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteComponentItem";
        private readonly string _billNo;
        private readonly string _revision;

        public DeleteComponentUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code, string billNo, string revision)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            _billNo = billNo;
            _revision = revision;
        }
    }

    public class DeleteDisAsmPalletUrlBuilder : DeleteBase
    {
        /// <summary>
        /// Unlike the other builders, this one supplies its query parameters directly through
        /// GetParameters.
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteDisAsmPalletRecord";

        public DeleteDisAsmPalletUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        { }

        /// <summary>
        /// Builds the query string from the warehouse, the user code and the item's HeaderKey. For
        /// example, warehouse "W1", user "U7" and header "H42" give warehouseCode=W1, userId=U7,
        /// headerKey=H42.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("warehouseCode", _warehouse);
            parameters.Add("userId", _erpCode);
            parameters.Add("headerKey", _item.HeaderKey);

            return parameters;
        }
    }

    public partial class DeletePutAwayItemEachUrlBuilder : DeleteBase
    {
        const string PATH_PATT = "api/Delete/{0}/DeletePutAwayItemEachRecord";

        private readonly string _listNo;
        private readonly string _whseTo;
        private readonly string _binFrom;
        private readonly string _binTo;
        private readonly string _palletID;
        private readonly string _palletType;

        public DeletePutAwayItemEachUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code,
                                        string listNo, string whsTo, string binFrom, string binTo, string palletID, string palletType)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            _listNo = listNo;
            // Each optional value except listNo goes through NullToEmptyString here, whereas the
            // InBin and LotSerial put-away builders store the same arguments exactly as given.
            _whseTo = whsTo.NullToEmptyString();
            _binFrom = binFrom.NullToEmptyString();
            _binTo = binTo.NullToEmptyString();
            _palletID = palletID.NullToEmptyString();
            _palletType = palletType.NullToEmptyString();
        }
    }

    public class DeleteItemEachUrlBuilder : DeleteBase
    {
        /// <summary>
        /// Selected when the item has a DetailKey, or for DeleteItemEach calls regardless of the
        /// item's fields.
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteItemEach";

        public DeleteItemEachUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
        }
    }

    public partial class DeletePutAwayItemInBinUrlBuilder : DeleteBase
    {
        const string PATH_PATT = "api/Delete/{0}/DeletePutAwayItemBinRecord";

        private readonly string _listNo;
        private readonly string _whseTo;
        private readonly string _binFrom;
        private readonly string _binTo;
        private readonly string _palletID;
        private readonly string _palletType;

        public DeletePutAwayItemInBinUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code,
                                        string listNo, string whsTo, string binFrom, string binTo, string palletID, string palletType)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            // These values are stored without NullToEmptyString, so a null palletID or palletType
            // from the caller stays null.
            _listNo = listNo;
            _whseTo = whsTo;
            _binFrom = binFrom;
            _binTo = binTo;

            _palletID = palletID;
            _palletType = palletType;
        }
    }

    public class DeleteItemInBinUrlBuilder : DeleteBase
    {
        /// <summary>
        /// Selected by the service only for multi-bin warehouses when the item has a BinLocation.
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteItemInBin";

        public DeleteItemInBinUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
        }
    }

    public partial class DeleteItemUrlBuilder : DeleteBase
    {
        /// <summary>
        /// This is the general fallback endpoint when no lot/serial number, detail key, multi-bin
        /// bin or shipping pallet applies.
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteItem";

        private readonly string _orderNo = "";

        public DeleteItemUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code, string order = "")
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            // The optional order defaults to empty; DeleteReviewItem passes its own order argument
            // through unchanged.
            _orderNo = order;
        }
    }

    public partial class DeletePutAwayLotSerialUrlBuilder : DeleteBase
    {
        /// <summary>
        /// Chosen by DeletePutAwayReviewItem whenever the item has a LotSerialNo, before the detail
        /// key is considered.
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeletePutAwayLotSerial";

        private readonly string _listNo;
        private readonly string _whseTo;
        private readonly string _binFrom;
        private readonly string _binTo;
        private readonly string _palletID;
        private readonly string _palletType;

        public DeletePutAwayLotSerialUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code,
                                        string listNo, string whsTo, string binFrom, string binTo, string palletID, string palletType)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            _listNo = listNo;
            _whseTo = whsTo;
            _binFrom = binFrom;
            _binTo = binTo;

            _palletID = palletID;
            _palletType = palletType;
        }
    }

    public partial class DeleteLotSerialUrlBuilder : DeleteBase
    {
        /// <summary>
        /// Shared by DeleteReviewItem and DeleteReviewComponent; the latter passes its bill number
        /// as orderNo.
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteLotSerial";

        private readonly string _orderNo;

        public DeleteLotSerialUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code, string orderNo)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            _orderNo = orderNo;
        }
    }

    public partial class DeleteShippingPalletUrlBuilder : DeleteBase
    {
        /// <summary>
        /// This is the only path outside the api/Delete route; it is still formatted with the
        /// company code by DeleteBase.
        /// </summary>
        const string PATH_PATT = "api/Shipping/{0}/DeletePallet";

        private readonly string _orderNo;
        private readonly string _palletId;

        public DeleteShippingPalletUrlBuilder(string webAddres, string companyCode, string erpCode, string warehouse, DelItemLookupFull item, ExtensionMethod.TransactionCode code, string order, string palletID)
            : base(webAddres, companyCode, erpCode, warehouse, item, PATH_PATT, code)
        {
            // Stores the pallet and order that DeleteReviewItem has already checked are non-empty
            // before choosing this builder.
            _palletId = palletID;
            _orderNo = order;
        }
    }
    #endregion
}
