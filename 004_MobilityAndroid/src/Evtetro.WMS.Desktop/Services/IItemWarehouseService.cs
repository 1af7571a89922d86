using Evtetro.WMS.Desktop.DataAccess;
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.Services
{
	/// <summary>
	/// Interface for Item warehouse service
	/// </summary>
	public interface IItemWarehouseService
	{
		/// <summary>
		/// Starts the get item warehouse async.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="success">Success.</param>
		/// <param name="error">Error.</param>
		void StartGetItemWarehouseAsync(Item item, Action<Evtetro.WMS.Desktop.DataAccess.Lookup<ItemWarehouse>> success, Action<Exception> error);

		/// <summary>
		/// Starts the get items warehouses async.
		/// </summary>
		/// <param name="syncDate">Sync date.</param>
		/// <param name="success">Success.</param>
		/// <param name="error">Error.</param>
		void StartGetItemsWarehousesAsync(DateTime syncDate, Action<List<ItemWarehouse>> success, Action<Exception> error);
	}
}
