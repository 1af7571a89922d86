/*
 * Holds wave batch line items in one static list and builds a per-wave summary from it on each
 * read of WaveBatchList; Clear empties whatever list Items currently holds.
 */
namespace Evtetro.WMS.Desktop.Repositories
{
	using System.Collections.Generic;
	using System.Linq;
	using DataAccess;

	public static class WaveBatchLineItemRepository
	{
		private static IList<WaveBatchLineItem> _items = new List<WaveBatchLineItem>();
		public static IList<WaveBatchLineItem> Items
		{
			get { return _items; }
			set { _items = value; }
		}
		
		public static IList<WaveBatchLineItem> WaveBatchList
		{
			get
			{
				// One row per MasterWavePickNo and WavePickNo pair: lines ordered 2, 3 and 5 give
				// QuantityOrdered 10 and LineCount 3. Each read builds a new list.
				return _items.GroupBy(i => new {i.MasterWavePickNo, i.WavePickNo})
				             .Select(g => new WaveBatchLineItem
				                          {
				                          	QuantityOrdered = g.Sum(s => s.QuantityOrdered),
				                          	QuantityPicked = g.Sum(s => s.QuantityPicked),
				                          	WavePickNo = g.Key.WavePickNo,
				                          	MasterWavePickNo = g.Key.MasterWavePickNo,
				                          	LineCount = g.Count(),
				                          }).ToList();
			}
		}

		public static void Clear()
		{
			Items.Clear();
		}
	}
}
