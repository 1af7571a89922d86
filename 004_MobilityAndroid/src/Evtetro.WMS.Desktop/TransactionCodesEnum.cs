/*
 * Exposes three transaction codes as int constants taken from the sync library's TransactionCode
 * enum. Receipts map to PurchaseOrder, Picking maps to Picking and Packing maps to Shipping.
 */
using Evtetro.WMS.Sync.Helpers;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Transaction codes of the enterprise queues (EnterpriseQueue.TransactionCode).
    /// </summary>
    public static class TransactionCodesEnum
    {
        public const int Receipts = (int)ExtensionMethods.TransactionCode.PurchaseOrder;
        public const int Picking = (int)ExtensionMethods.TransactionCode.Picking;
        public const int Packing = (int)ExtensionMethods.TransactionCode.Shipping;
    }
}
