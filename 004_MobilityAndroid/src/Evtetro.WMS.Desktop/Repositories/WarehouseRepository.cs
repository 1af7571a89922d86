/*
 * Shares one static warehouse list across all callers; Items returns that list itself, and
 * assigning Items replaces it.
 */
namespace Evtetro.WMS.Desktop.Repositories
{
	using System.Collections.Generic;
	using Evtetro.WMS.Desktop.DataAccess;

	public static class WarehouseRepository
	{
		private static List<Warehouse> _warehouses = new List<Warehouse>();
		public static List<Warehouse> Items
		{
			get { return _warehouses; }
			set { _warehouses = value; }
		}
	}
}
