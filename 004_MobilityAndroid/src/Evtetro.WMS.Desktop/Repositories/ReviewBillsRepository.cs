/*
 * Keeps one shared list of delivery item lookups and offers a merged view of it, where lines with
 * the same item, lot, warehouse, pallet, bill and other attributes become a single line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Evtetro.WMS.Desktop.DataAccess;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Controls;

namespace Evtetro.WMS.Desktop.Repositories
{
    public static class ReviewBillsRepository
    {
        /// <summary>
        /// Starts empty, so ItemsGrouped yields an empty list until Items is assigned.
        /// </summary>
        static IList<DelItemLookupFull> _items = new List<DelItemLookupFull>();

        /// <summary>
        /// Assigning replaces the whole shared list; a null list would make ItemsGrouped throw.
        /// </summary>
        public static IList<DelItemLookupFull> Items { get => _items; set => _items = value; }
        /// <summary>
        /// The grouping reruns on every read and assigns fresh GUID IDs, so IDs change between
        /// reads. Two matching lines of quantity 3 and 5 give quantity 8 and LineCount 2.
        /// </summary>
        public static IList<DelItemLookupFull> ItemsGrouped => _items.GroupBy(i => new
        {
            i.ItemCode,
            i.CompanyCode,
            i.ItemDescription,
            i.LotSerialNo,
            i.TransactionUnitOfMeasure,
            i.Valuation,
            i.WarehouseCode,
            i.PalletID,
            i.BillNo,
            i.Revision,
            i.Options
        }).Select(g => new DelItemLookupFull
        {
            ItemCode = g.Key.ItemCode,
            ItemDescription = g.Key.ItemDescription,
            TransactionQuantity = g.Sum(s => s.TransactionQuantity),
            CompanyCode = g.Key.CompanyCode,
            LotSerialNo = g.Key.LotSerialNo,
            TransactionUnitOfMeasure = g.Key.TransactionUnitOfMeasure,
            Valuation = g.Key.Valuation,
            WarehouseCode = g.Key.WarehouseCode,
            PalletID = g.Key.PalletID,
            BillNo = g.Key.BillNo,
            Revision = g.Key.Revision,
            Options = g.Key.Options,
            ID = Guid.NewGuid().ToString(),
            LineCount = g.Count()
        })
        .ToList();
    }
}
