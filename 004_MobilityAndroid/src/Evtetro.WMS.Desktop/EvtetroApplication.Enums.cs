/*
 * Nested enums of the partial application class name numeric profile settings for kit posting,
 * bill-of-material scan-each, GS1 quantity prompting, label printing and pallet picking. Several
 * members are aliases that share one underlying value, so any of those names compares equal to the
 * others.
 */
namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        public enum KitProcessMethod
        {
            None, ProcessKitParent, ProcessAllKitComponents, ProcessKitParentComplete,
            Ignore = None // the profile's 0: kit lines are posted as plain lines
        }

        public enum BOMScanEachOptions
        {
            None, BillOnly, ComponentsOnly, Both
        }

        public enum GS1QtyPromptType
        {
            /// <summary>
            /// PrefillPromptAndStop is 1 and DoNotUse is 2, while every alias below is 0. Casting 0
            /// or parsing any alias gives the same value, and ToString on 0 may print any of these
            /// names.
            /// </summary>
            AlwaysUse, PrefillPromptAndStop, DoNotUse,
            // The screens' names for the profile's 0: take the barcode's quantity without a prompt.
            UseInQty = AlwaysUse, UseQtyInBarcode = AlwaysUse, Use = AlwaysUse, NoPromptAndSkip = AlwaysUse, NoPromptAndGo = AlwaysUse,
            DoNotPrompt = AlwaysUse, DoNotPromptForQty = AlwaysUse, DontPrompOrStop = AlwaysUse, AutoConfirmNoDialog = AlwaysUse,
            PromptOnly = AlwaysUse, PrefillPromptAndAdvance = AlwaysUse, PrefillPromptAndAccept = AlwaysUse, Disable = AlwaysUse
        }

        public enum PrintLabelType
        {
            Pallet, Item, Both, PRINTER_BUTTON_MENU
        }

        public enum PalletPickingOptions
        {
            PickItemsFromPallet, PickItemsOntoNewPallet
        }
    }
}
