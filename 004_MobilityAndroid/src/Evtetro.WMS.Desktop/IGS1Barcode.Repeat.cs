using System;
using System.Linq;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Parse is the only member that is not a getter, so through this interface the values can
    /// change only by calling Parse.
    /// </summary>
    public interface IGS1Barcode
    {
        string UnParsedValue { get; }
        /// <summary>
        /// In GS1 barcodes, FNC1 marks the end of a variable-length AI's value so the next AI can
        /// follow; fixed-length AIs need no separator.
        /// </summary>
        string FNC1 { get; }
        void Parse(string barcode);

        bool ParseItemStatusOK { get; }
        bool ParseStatusOK { get; }

        /// <summary>
        /// Determines whether the unparsed value is in HIBCC format or not
        /// </summary>
        bool IsHIBCC { get; }

        /// <summary>
        /// Value assigned to AI 240
        /// </summary>
        string AdditionalId { get; }

        /// <summary>
        /// Value assigned to AI 241
        /// </summary>
        string CustomerPartId { get; }

        /// <summary>
        /// Value assigned to AI 91
        /// </summary>
        string RelabelDate { get; }

        /// <summary>
        /// Value assigned to AI 400
        /// </summary>
        string OrderNo { get; }

        /// <summary>
        /// Value assigned to AI 92
        /// </summary>
        string OrderLineNo { get; }

        /// <summary>
        /// Value assigned to AI 01
        /// </summary>
        string ItemCode { get; }

        /// <summary>
        /// Value assigned to AI 00
        /// </summary>
        string SerialShippingContainerCode { get; }

        /// <summary>
        /// Value assigned to AI 02
        /// </summary>
        string Content { get; }

        /// <summary>
        /// Value assigned to AI 01
        /// </summary>
        string GTIN { get; }

        /// <summary>
        /// Value assigned to AI 10
        /// </summary>
        string LotCode { get; }

        /// <summary>
        /// Value assigned to AI 11
        /// </summary>
        string ProdDate { get; }

        /// <summary>
        /// Value assigned to AI 13
        /// </summary>
        string PackageDate { get; }

        /// <summary>
        /// Value assigned to AI 17
        /// </summary>
        string ExpDate { get; }
        /// <summary>
        /// Nullable, so a missing expiry can be null rather than a default DateTime. Per GS1, AI 17
        /// is YYMMDD, and day 00 stands for the last day of the month.
        /// </summary>
        System.Nullable<DateTime> ExpDateAsDate { get; }

        /// <summary>
        /// Value assigned to AI 20
        /// </summary>
        string Variant { get; }

        /// <summary>
        /// Value assigned to AI 21
        /// </summary>
        string SerialNo { get; }

        /// <summary>
        /// Value assigned to AI 30
        /// </summary>
        decimal Quantity { get; }

        /// <summary>
        /// Value assigned to AI 310
        /// </summary>
        decimal WeightKg { get; }

        /// <summary>
        /// Value assigned to AI 320
        /// </summary>
        decimal WeightLb { get; }

        /// <summary>
        /// Weight can be gotten from either AI310 or AI320 so parse string will determine which is valid
        /// </summary>
        decimal WeightInLbs { get; }

        /// <summary>
        /// Weight can be gotten from either AI310 or AI320 so parse string will determine which is valid
        /// </summary>
        decimal WeightInKgs { get; }
    }
}
