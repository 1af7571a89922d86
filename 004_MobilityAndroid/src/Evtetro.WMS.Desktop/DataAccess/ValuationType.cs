namespace Evtetro.WMS.Desktop.DataAccess
{
	/// <summary>
	/// Valuation method of an item.
	/// </summary>
	public enum ValuationType
	{
		/// <summary>
		/// Values are fixed explicitly; None = 0 is also default(ValuationType).
		/// </summary>
		None = 0,
		Standard = 1,
		Average = 2,
		Fifo = 3,
		Lifo = 4,
		Lot = 5,
		Serial = 6,
	}
}
