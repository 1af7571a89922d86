using System;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Interface for GS1 Barcode
	/// </summary>
	public interface IGS1Barcode
	{
        /// <summary>
        /// Determines if this is a CatchWeight item.
        /// </summary>
        bool IsCatchWeightItem { get; set; }

		/// <summary>
		/// Gets the fNC1.
		/// </summary>
		/// <value>The get f nc1.</value>
		string FNC1 { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Evtetro.WMS.Desktop.IGS1Barcode"/> parse item status OK.
		/// </summary>
		/// <value><c>true</c> if parse item status OK; otherwise, <c>false</c>.</value>
		bool ParseItemStatusOK { get; }

		/// <summary>
		/// Gets the unparsed value.
		/// </summary>
		/// <value>The unparsed value.</value>
		string UnParsedValue { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Evtetro.WMS.Desktop.IGS1Barcode"/> parse status OK.
		/// </summary>
		/// <value><c>true</c> if parse status OK; otherwise, <c>false</c>.</value>
		bool ParseStatusOK { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Evtetro.WMS.Desktop.IGS1Barcode"/> is HIBCC.
		/// </summary>
		/// <value><c>true</c> if is HIBCC; otherwise, <c>false</c>.</value>
		bool IsHIBCC { get; }

		/// <summary>
		/// Gets the additional id.
		/// </summary>
		/// <value>The additional id.</value>
		string AdditionalId { get; }

		/// <summary>
		/// Gets the customer part id.
		/// </summary>
		/// <value>The customer part id.</value>
		string CustomerPartId { get; }

		/// <summary>
		/// Gets the lot.
		/// </summary>
		/// <value>The lot code.</value>
		string LotCode { get; }

		/// <summary>
		/// Gets the serial no.
		/// </summary>
		/// <value>The serial no.</value>
		string SerialNo { get; }

		/// <summary>
		/// Gets the qty.
		/// </summary>
		/// <value>The qty.</value>
		decimal Quantity { get; }

		/// <summary>
		/// Gets the item code.
		/// </summary>
		/// <value>The item code.</value>
		string ItemCode { get; }

		/// <summary>
		/// Gets the shipper id.
		/// </summary>
		/// <value>The serial shipping container code.</value>
		string SerialShippingContainerCode { get; }

		/// <summary>
		/// Gets the content.
		/// </summary>
		/// <value>The content.</value>
		string Content { get; }

        /// <summary>
        /// Gets the GTIN.
        /// </summary>
        /// <value>The GTIN.</value>
		string GTIN { get; }

		/// <summary>
		/// Gets the prod date.
		/// </summary>
		/// <value>The prod date.</value>
		string ProdDate { get; }

		/// <summary>
		/// Gets the package date.
		/// </summary>
		/// <value>The package date.</value>
		string PackageDate { get; }

		/// <summary>
		/// Gets the expiration date.
		/// </summary>
		/// <value>The exp date.</value>
		string ExpDate { get; }

		/// <summary>
		/// Gets the expiration date as date.
		/// </summary>
		/// <value>The exp date as date.</value>
		DateTime? ExpDateAsDate { get; }

		/// <summary>
		/// Gets the re-label date.
		/// </summary>
		/// <value>The re-label date.</value>
		string RelabelDate { get; }

		/// <summary>
		/// Gets the variant.
		/// </summary>
		/// <value>The variant.</value>
		string Variant { get; }

		/// <summary>
		/// Gets the weight kg.
		/// </summary>
		/// <value>The weight kg.</value>
		decimal WeightKg { get; }

		/// <summary>
		/// Gets the weight lb.
		/// </summary>
		/// <value>The weight lb.</value>
		decimal WeightLb { get; }

		/// <summary>
		/// Gets the order no.
		/// </summary>
		/// <value>The order no.</value>
		string OrderNo { get; }

		/// <summary>
		/// Gets the line no.
		/// </summary>
		/// <value>The order line no.</value>
		string OrderLineNo { get; }

        /// <summary>
        /// Gets the lbs if the Catch Weight is in Lbs.
        /// </summary>
        decimal WeightInLbs { get; }

        /// <summary>
        /// Gets the Kgs if the Catch Weight is in Kgs.
        /// </summary>
        decimal WeightInKgs { get; }

        /// <summary>
        /// Parse the specified barcode.
        /// </summary>
        /// <param name="barcode">Barcode.</param>
        void Parse(string barcode);
	}
}
