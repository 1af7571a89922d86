namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        public enum KitProcessMethod
        {
            None, ProcessKitParent, ProcessAllKitComponents, ProcessKitParentComplete
        }

        public enum BOMScanEachOptions
        {
            None, BillOnly, ComponentsOnly, Both
        }

        public enum GS1QtyPromptType
        {
            AlwaysUse, PrefillPromptAndStop, DoNotUse
        }

        public enum PrintLabelType
        {
            Pallet, Item, Both
        }

        public enum PalletPickingOptions
        {
            PickItemsFromPallet, PickItemsOntoNewPallet
        }
    }
}
