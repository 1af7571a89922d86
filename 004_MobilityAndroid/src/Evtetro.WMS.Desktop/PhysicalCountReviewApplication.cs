namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Review of the collected, unsent physical count lines (TranCode 15): look them up and delete them.
	/// </summary>
	public class PhysicalCountReviewApplication : InventoryReceiptReviewApplication
	{
		/// <summary>
		/// Reuses the receipt review unchanged, only with the physical count transaction code.
		/// </summary>
		public PhysicalCountReviewApplication()
			: base("Physical Count Review", "PhysicalCountReview", ApplicationMode.OneByOne, ExtensionMethod.TransactionCode.PhysicalCount)
		{
		}
	}
}
