/*
 * Works out, from the local database reached through _dataService, which parts of a sales order
 * line are still waiting to be scanned for shipping. It reads the line's tier distribution rows
 * from OrderTierDist, adds up the quantities recorded in PopulateMaster for each row, and drops
 * rows that have nothing left to scan. It also reads a work ticket class from a SalesOrder UDF
 * column and checks whether a tub/tainer barcode scan would repeat an existing PopulateMaster
 * record. The sales order key is built as salesOrderNo + "||" + companyCode, and most failures are
 * swallowed so callers get empty or default results instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Sync.Helpers;
using Evtetro.WMS.Sync.Services;

namespace Evtetro.WMS.Sync.Services
{
    public partial class Offline100Mapper : IOffline100Mapper
    {
        #region Private Fields

        #endregion

        #region Sales List and Detail
        /// <summary>
        /// Returns the distribution rows of one allocated line that still have quantity to scan,
        /// each keyed by bin, lot and pallet, with warehouse, item and line key taken from
        /// allocatedLine.
        /// </summary>
        private async Task<List<ShippedAllocation>> GetDist4ShipAllocatedLine(string companyCode, SOItemLines allocatedLine, string salesOrderNo)
        {
            var allocDist = new List<ShippedAllocation>();
            var sql = string.Empty;
            var stopWatch = Stopwatch.StartNew();

            try
            {

                //get all allocated line tier dist rows
                sql = @"SELECT BinLocation, LotSerialNo, QuantityOrdered AS QtyAllocated, PalletID
                                                   FROM OrderTierDist 
                                                   WHERE SalesOrderNo = ? AND LineKey = ? AND ItemCode = ? ";

                // OrderTierDist stores SalesOrderNo with the company appended, so order "0001234"
                // in company "01" is queried as "0001234||01".
                var allocLineDist = await _dataService.QueryString<ShippedAllocation>(sql, salesOrderNo + "||" + companyCode, allocatedLine.LineKey, allocatedLine.ItemCode);

                if (allocLineDist.Any())
                {
                    // Null strings become empty here so the lot test below and the bin parameter
                    // never see null.
                    allocLineDist.ForEach(lineRow => allocDist.Add(new ShippedAllocation
                    {
                        BinLocation = lineRow.BinLocation.NullToEmptyString(),
                        LotSerialNo = lineRow.LotSerialNo.NullToEmptyString(),
                        QtyAllocated = lineRow.QtyAllocated,
                        ItemCode = allocatedLine.ItemCode,
                        LineKey = allocatedLine.LineKey,
                        PalletID = lineRow.PalletID.NullToEmptyString(),
                        WarehouseCode = allocatedLine.WarehouseCode
                    }));

                }

                // Each row is matched by bin and, only when it has a lot, by lot as well; a row
                // without a lot sums every lot scanned in that bin.
                await allocDist.ForEachAsync(async allocLine =>
                {
                    var hasLot = !allocLine.LotSerialNo.NullToEmptyString().IsNullOrEmpty();
                    var args = new List<object> { allocLine.WarehouseCode, allocLine.ItemCode, salesOrderNo, allocLine.LineKey, allocLine.BinLocation };
                    if (hasLot) args.Add(allocLine.LotSerialNo);

                    sql = String.Format(@"SELECT SUM(Qty) AS QtyScanned FROM PopulateMaster
                                                    WHERE  WarehouseCode = ? AND ItemCode = ? AND SalesOrderNo = ? AND LineKey = ? AND BinLocation = ? {0}",
                                                        hasLot ? " AND LotSerialNo = ?" : "");

                    // This overwrites QtyScanned, and the rows removed afterwards are those with
                    // allocated minus scanned at or below zero: allocated 10 and scanned 4 stays
                    // with 6 left, while scanned 10 or 12 is dropped.
                    allocLine.QtyScanned = await _dataService.ExecuteDecimalAsync(sql, args.ToArray());

                });

                //remove lines that were fully scanned
                allocDist.RemoveAll(l => l.QtyAllocated - l.QtyScanned <= 0);

            }
            catch (Exception ex)
            {
                //ignore any problem here and just return the blank set
            }

            // Any exception above is swallowed, and the list is returned as it stood when the
            // failure happened.
            stopWatch.Stop();
            return allocDist;
        }

        /// <summary>
        /// Returns the JT158_WTClass value of the order, looked up by the composite ID, only when
        /// that UDF column exists on SalesOrder; otherwise, or on any exception, returns an empty
        /// string.
        /// </summary>
        public async Task<string> GetWorkTicketClass(string companyCode, string salesOrderNo)
        {
            var strWorkTicket = string.Empty;
            var sql = string.Empty;

            try
            {
                //Get parent information
                if (await _dataService.UDFFieldExists("JT158_WTClass", "SalesOrder"))
                {
                    sql = @"SELECT DISTINCT JT158_WTClass FROM SalesOrder WHERE ID = ?";
                    strWorkTicket = (await _dataService.ExecuteStringAsync(sql, new object[] { salesOrderNo + "||" + companyCode })).NullToEmptyString();
                }

            }
            catch (Exception ex)
            {
                //ignore any problem here
            }


            return strWorkTicket;
        }

        private void GetWorkTicketDetails(string companyCode, string workTicket, ref SOItemLines line)
        {
        }

        /// <summary>
        /// Same result as GetDist4ShipAllocatedLine, but it also filters OrderTierDist by
        /// warehouse, ignores bin and pallet, and seeds QtyScanned from the row's QuantityShipped.
        /// </summary>
        private async Task<List<ShippedAllocation>> GARRIRIX_GetDist4ShipAllocatedLine(string companyCode, SOItemLines allocatedLine, string salesOrderNo)
        {
            var allocDist = new List<ShippedAllocation>();
            var sql = string.Empty;
            var stopWatch = Stopwatch.StartNew();

            try
            {

                //get all allocated line tier dist rows
                sql = @"SELECT LotSerialNo, QuantityOrdered AS QtyAllocated, QuantityShipped as QtyScanned
                                                   FROM OrderTierDist 
                                                   WHERE SalesOrderNo = ? AND LineKey = ? AND ItemCode = ? AND WarehouseCode = ?";

                var allocLineDist = await _dataService.QueryString<ShippedAllocation>(sql, salesOrderNo + "||" + companyCode, allocatedLine.LineKey, allocatedLine.ItemCode, allocatedLine.WarehouseCode);

                if (allocLineDist.Any())
                {
                    allocLineDist.ForEach(lineRow => allocDist.Add(new ShippedAllocation
                    {
                        LotSerialNo = lineRow.LotSerialNo.NullToEmptyString(),
                        QtyAllocated = lineRow.QtyAllocated,
                        ItemCode = allocatedLine.ItemCode,
                        LineKey = allocatedLine.LineKey,
                        WarehouseCode = allocatedLine.WarehouseCode,
                        QtyScanned = lineRow.QtyScanned
                    }));
                }

                //now find out how much was scanned, since weird behavior on host might cause PopulateMaster to have more
                //qty than actually scanned
                await allocDist.ForEachAsync(async allocLine =>
                {
                    var hasLot = !allocLine.LotSerialNo.NullToEmptyString().IsNullOrEmpty();
                    // No bin filter here, so the sum covers every bin used for this line, and for
                    // a lotted row only that lot.
                    var args = new List<object> { allocLine.WarehouseCode, allocLine.ItemCode, salesOrderNo, allocLine.LineKey };
                    if (hasLot) args.Add(allocLine.LotSerialNo);

                    sql = String.Format(@"SELECT SUM(Qty) AS QtyScanned FROM PopulateMaster
                                                    WHERE  WarehouseCode = ? AND ItemCode = ? AND SalesOrderNo = ? AND LineKey = ? {0}",
                                                        hasLot ? " AND LotSerialNo = ?" : "");

                    // Adds to the shipped quantity instead of replacing it: ordered 10, shipped 3
                    // and scanned 5 gives 8, so the row stays with 2 left.
                    allocLine.QtyScanned += await _dataService.ExecuteDecimalAsync(sql, args.ToArray());

                });


                //remove lines that were fully scanned
                allocDist.RemoveAll(l => l.QtyAllocated - l.QtyScanned <= 0);

            }
            catch (Exception ex)
            {
                //ignore any problem here and just return the blank set
            }

            stopWatch.Stop();
            return allocDist;
        }

        #region TubTainerScanning

        /// <summary>
        /// Reports through BooleanValue whether a scan is new: it counts PopulateMaster rows with
        /// Processing at or above zero that match item, company, lot, transaction code, quantity
        /// and warehouse.
        /// </summary>
        public async Task<ResponseSet> TubeTainerValidateBarcode4Duplicates(string companyCode, string itemCode, string lotNo,
            int tranCode, string warehouseCode, decimal qty)
        {
            var response = new ResponseSet();

            try
            {
                var recordCount = await _dataService.ExecuteIntAsync(@"select count(*) from PopulateMaster where Processing >= 0 and ItemCode = ? and CompanyCode = ? and LotSN = ? and BCTransactionCode = ? and Qty = ? and WarehouseCode = ?",
                    itemCode, companyCode, lotNo, tranCode, qty, warehouseCode);

                // A count of zero means no matching record, so true; one or more matches gives
                // false.
                response.BooleanValue = recordCount == 0;
            }
            catch(Exception ex)
            {
                // On failure BooleanValue is never assigned, so callers must check
                // ErrorDescription before trusting it.
                response.ErrorDescription = ex.Message;
            }

            return response;

        }

        #endregion
        #endregion
    }
}
