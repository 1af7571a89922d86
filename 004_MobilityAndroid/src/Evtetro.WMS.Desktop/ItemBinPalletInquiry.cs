/*
 * Runs a handheld item inquiry screen. The user first picks a warehouse, then reaches an item
 * directly, through a bin, or through a pallet. The screen then fills read-only fields with
 * on-hand, allocated, available, lot or serial, and extended item figures, fetched from server
 * endpoints through DesktopClient.GetJsonAsync. Each Field built in CreateInputFields carries
 * actions that call the proceed and lookup methods, and these chain into one another, for example
 * BinInqProceedAsync, then ItemProceedAsync, then SetInputAfterItemAsync, then BinProceedAsync or
 * LotSerialProceedAsync. State shared along the chain lives in CurrentItem, CurrentBinCode,
 * CurrentLotCode, CurrentPallet, GS1Barcode, _resetPallet and the Values of the BinInq and
 * PalletInq fields. Init must run first, and the warehouse must be accepted before any item step,
 * because many requests carry _currentWarehouseCode and most steps dereference CurrentItem.
 */
namespace Evtetro.WMS.Desktop {
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Threading.Tasks;
  using Evtetro.Common;
  using Evtetro.WMS.Desktop.DataAccess;
  using Evtetro.WMS.Desktop.Properties;
  using Evtetro.WMS.Desktop.Services;
  using Xamarin.Forms;

  /// <summary>
  /// Activity Name : ItemBinPalletInquiry<br/>
  /// Description : For Item inqury based on bin and pallets.<br/>
  /// </summary>
  public class ItemBinPalletInquiry : EvtetroApplication {
    /// <summary>
    /// Warehouse ERP code accepted by WarehouseProceedAsync; it stays null until then. Many request
    /// URLs below read it, while others read DeviceSettings.CurrentWarehouseCode, and both are set
    /// to the same code in WarehouseProceedAsync.
    /// </summary>
    internal string _currentWarehouseCode;
    /// <summary>
    /// Item returned by the last successful ItemProceedAsync. Bin, lot, serial, pallet and print
    /// steps dereference it without a null check, so they may only run after an item has been
    /// validated.
    /// </summary>
    public ItemInfoSet CurrentItem;
    /// <summary>
    /// Set and cleared by ToggleForGS1, and cleared again at the start of ItemInqLookupAsync. While
    /// it is set, a barcode that parses fully makes ItemProceedAsync show the GS1 component fields
    /// and stop without validating the item.
    /// </summary>
    protected bool _gs1Mode;
    /// <summary>
    /// Set by BinInqProceedAsync from the picked row. It is read by SetInputAfterItemAsync when
    /// BinInq holds a value: true makes the Bin field editable and drops the pallet, false makes
    /// the pallet's bin read-only and keeps the pallet.
    /// </summary>
    protected bool _resetPallet;
    /// <summary>
    /// Guards the PalletInq branch of the field-change handler so that SetInputToPallet runs only
    /// on the first move into PalletInq. The other branches clear it so the next entry into
    /// PalletInq resets the screen again.
    /// </summary>
    protected bool _PalletFieldActivated;
    /// <summary>
    /// Re-entry guards for the Item and BinInq TextGotFocus handlers. Each handler activates its
    /// own prompt, so if that activation raises TextGotFocus again within 200 ms, the repeated call
    /// is skipped until the background task clears the flag.
    /// </summary>
    private bool isResetingItemPrompt;
    private bool isResettingBinPrompt;
    private List<ItemLookupMicro> _items = new List<ItemLookupMicro>();
    private string _warehouseLookup = string.Empty;
    private string _companyLookup = string.Empty;
    /// <summary>
    /// Pallets holding the current item, filled by ItemPalletLookupAsync and read by
    /// DoShowItemPalletLookupAsync. The latter matches a picked row back to its entry here by both
    /// PalletID and BinLocation.
    /// </summary>
    protected List<PalletInfoSet> _Pallets = new List<PalletInfoSet>();


    #region Constructors
    /// <summary>
    /// Default inquiry setup with title and key "Inquiry" in OneByOne mode. The scan-each option is
    /// hidden and the activity-level action list starts empty. The other constructor leaves Actions
    /// as the base class sets it.
    /// </summary>
    public ItemBinPalletInquiry()
      : base("Inquiry", "Inquiry", ApplicationMode.OneByOne) {
      ShowsScanEach = false;
      Actions = new List<FieldAction>();
    }

    public ItemBinPalletInquiry(string title, string key, ApplicationMode mode)
      : base(title, key, mode) {
      this.ShowsScanEach = false;
    }
    #endregion Constructors

    #region Methods
    #region Abstract Implementations

    /// <summary>
    /// Called when the activity is first created.
    /// </summary>
    public override async Task Init(string firstField = null, string firstFieldValue = null) {
      // Order matters here: base initialisation, then the transaction code, then the field list.
      // Only after that are current item, bin, lot, serial, quantity and UOM cleared, the print
      // method forced, the handlers attached and the default warehouse applied, so each later step
      // can find fields by name.
      await base.Init(firstField, firstFieldValue);
      this.TranCode = ExtensionMethod.TransactionCode.ItemInquiry;
      this.CreateInputFields();
      // Fixed half-second pause after the fields are built and before the state reset. It does not
      // wait on any result.
      await Task.Delay(500);

      this.CurrentItem = null;
      this.SetCurrentItem(this.CurrentItem);
      this.CurrentBinCode = "";
      this.CurrentLotCode = "";
      this.CurrentSerial = "";
      this.CurrentQuantity = "";
      this.CurrentUOM = "";
      // Each time the inquiry starts, the device print method is forced to Manual. DoPrintAsync
      // then always goes through the print-prepare screen.
      DeviceSettings.PrinterConfig.PrintMethod = Evtetro.WMS.Desktop.DataAccess.PrintConfig.LabelPrintMethod.Manual;
      // Both handlers are detached in EvtetroApplicationClosing. Every subscription added here
      // needs a matching removal there, or a second Init would deliver each event twice.
      this.OnEvtetroApplicationClosing += new CancelEventHandler(this.EvtetroApplicationClosing);
      this.OnInputFieldChanged += new EventHandler<FieldChangedEventArgs>(this.ItemInquiryLite_OnInputFieldChanged);

      await this.SetDefaultWarehouseValue();
    }

    /// <summary>
    /// Accepts the warehouse, records it in this class and in DeviceSettings, and reveals the
    /// inquiry entry prompts. An unknown code shows an error and changes nothing.
    /// </summary>
    public override async Task WarehouseProceedAsync() {
      DesktopClient.Announce(true);
      bool bPopMsg = false;
      string strMsg = string.Empty;
      try {
        // Matching is an exact, case-sensitive comparison of the trimmed input against ERPCode,
        // searched only among the user's own warehouses. The active text box's raw text is tried
        // as a second source when the input text does not match.
        Warehouse cWhse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == DesktopClient.GetInputText().Trim());
        if (cWhse == null) {
          cWhse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == DesktopClient.activeTextBox.Text.Trim());
        }
        if (cWhse != null) {
          // The code is stored in _currentWarehouseCode, the field Value and DeviceSettings.
          // Request builders below read either the class copy or the DeviceSettings copy.
          _currentWarehouseCode = this.CurrentField.Value = cWhse.ERPCode;
          DesktopClient.PlaySuccess();

          DeviceSettings.CurrentWarehouse = cWhse;
          DeviceSettings.CurrentWarehouseCode = this.CurrentField.Value = cWhse.ERPCode;
          // Display text joins code, an "(MB) " marker for multi-bin warehouses, and the
          // description. For example, code "001", multi-bin, description "Main" gives "001 | (MB)
          // Main". A warehouse that is not multi-bin gives "001 | Main".
          this.CurrentField.Text = string.Format("{0} | {1}{2}", cWhse.ERPCode, cWhse.IsMultiBin
                                                                                ? "(MB) "
                                                                                : "", cWhse.Description);
          DesktopClient.SetInputText(CurrentField.Text);
          this.UseMultiBin = cWhse.IsMultiBin;

          // Bin entry is offered only in multi-bin warehouses. Pallet entry additionally needs
          // pallets switched on for the company and the header in live mode.
          this.CurrentField = this.GetField("Item");
          if (this.UseMultiBin) {
            GetField("BinInq").Visible = true;
            if (DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DesktopClient.AppHeaderModel.IsLiveMode) {
              this.GetField("PalletInq").Visible = true;
            }
          }

          DesktopClient.ActivateInputFor(this.CurrentField.Name);

          DesktopClient.PlaySuccess();
        } else {
          // The early return leaves the Warehouse prompt active so the user can retype or use the
          // lookup.
          await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid warehouse that you have access to.", false);
          return;
        }

        CurrentField = GetField("Item");
        DesktopClient.ActivateInputFor(CurrentField.Name);
      } catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - WarehouseProceed", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    }

    /// <summary>
    /// Print data
    /// </summary>
    /// <returns></returns>
    public override async Task DoPrintAsync() {
      // Builds a fresh ITPrintData from the user's printer profile and the current item, bin, lot
      // and pallet. It reads CurrentItem directly, so printing assumes an item has already been
      // validated.
      this.AddPrintDataToCache();

      if (this.ITPrintData == null) {
        await DesktopClient.ShowMessageBoxAsync("Print", "There is no data to print.", false);
        return;
      }

      // Subscribes once per print request. DesktopClient_OnPrintApplicationClosing removes itself
      // and clears ITPrintData, so each print run starts from a new cache.
      DesktopClient.OnPrintApplicationClosing += new EventHandler(this.DesktopClient_OnPrintApplicationClosing);
      DesktopClient.ShowPrintPrepare();
    }
    #endregion Abstract Implementations
    #region Virtual Section
    #region Input Fields
    /// <summary>
    /// Creates the input fields for this activity
    /// </summary>
    public virtual void CreateInputFields() {
      // The field list is rebuilt from scratch, so any field state from a previous run is
      // discarded.
      this.Fields.Clear();

      try {
        // The order of this list is significant. The field-change handler compares list indexes to
        // tell moving back from moving forward, and Fields[0] becomes the first prompt. Only
        // Warehouse starts visible; the proceed methods reveal the rest. An action built as null,
        // such as the GS1 entry when the device has no GS1 barcode setting, is stripped once the
        // list exists.
        this.Fields = new List<Field> {
          new Field{
            Name = "Warehouse",
            ReadOnly = false,
            Visible = true,
            Label = "Warehouse",
            MaxLength = 3,
            NeedPadding0 = true,
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, WarehouseProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, WarehouseLookup),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)}
          },
          new Field(ShowImage){
            Name = "Item",
            Visible = false,
            Label = "Item",
            ReadOnly = false,
            AllowsEmpty = true,
            IsWidePrompt = true,
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, ItemProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, ItemInqLookup),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields),
              DeviceSettings.HasGS1Barcode ? new FieldAction("GS1 Parse", Resources.Tool_GS1, ToggleForGS1) : null}
            },
          new Field{
            Name = "BinInq",
            Visible = false,
            ReadOnly = false,
            Label = "Bin",
            AllowsEmpty = true,
            IsWidePrompt = true,
            MaxLength = 15,
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, BinInqProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, BinLookup),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields),
            }
          },
          new Field{
            Name = "PalletInq",
            Visible = false,
            ReadOnly = false,
            Label = "Pallet No",
            AllowsEmpty = true,
            IsWidePrompt = true,
            MaxLength = DeviceSettings.CurrentCompany.PalletSetup.PalletLength,
            ReadString = "pallet number",
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, PalletInqProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, PalletLookupPaged),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields),
            }
          },
          new Field{
            Name = "PalletDesc",
            ReadOnly = false,
            Visible = false,
            Label = "Description",
            MaxLength = 50,
            AllowsEmpty = true,
            ReadString = "pallet description",
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, PalletDescProceed),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
            }
          },
          new Field(ShowImage) {
            Name = "ItemDescription",
            Visible = false,
            Label = "",
            ReadOnly = true,
            Value = "This is the Description for this Item",
            Actions = new List<FieldAction>()
          },
          new Field {
            Name = "UOM",
            Label = "UOM",
            Visible = false,
            ReadOnly = true,
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "Primary",
            Label = "Primary",
            Visible = false,
            ReadOnly = false,
            AllowsEmpty = true,
            Actions = new List<FieldAction>() {
              new FieldAction("Enter", Resources.Tool_Enter, PrimaryBinProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, PrimaryBinLookup),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields)}
          },
          new Field{
            Name = "Bin",
            Visible = false,
            ReadOnly = false,
            Label = "Bin",
            AllowsEmpty = true,
            MaxLength = 15,
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, BinProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, BinInqLookup),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields),
              DesktopClient.CreatePalletAction(ItemPalletLookup) }
          },
          new Field{
            Name = "QuantityWarehouse",
            Visible = false,
            ReadOnly = true,
            Label = "Qty In Whse",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "QtyInProcess",
            Visible = false,
            ReadOnly = true,
            Label = "In Process",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "Quantity",
            Visible = false,
            ReadOnly = true,
            Label = "Qty On Hand",
            Actions = new List<FieldAction> {
              DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields)}
          },
          new Field{
            Name = "Lot",
            Visible = false,
            ReadOnly = false,
            Label = "Lot",
            AllowsEmpty = true,
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, LotSerialProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, LotSerialLookup),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields),
              DesktopClient.CreatePalletAction(ItemPalletLookup)
            }
          },
          new Field{
            Name = "Serial",
            Visible = false,
            ReadOnly = false,
            Label = "Serial",
            AllowsEmpty = true,
            Actions = new List<FieldAction> {
              new FieldAction("Enter", Resources.Tool_Enter, LotSerialProceed),
              new FieldAction("Lookup", Resources.Tool_Lookup, LotSerialLookup),
              new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields),
              DesktopClient.CreatePalletAction(ItemPalletLookup)
            }
          },
          new Field{
            Name = "QtyLotSer",
            Visible = false,
            ReadOnly = true,
            Label = "Ser/Lot Qty",
            Actions = new List<FieldAction>() {
              DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
              new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields)
           }
          },
          new Field{
            Name = "QuantityAlloc",
            Visible = false,
            ReadOnly = true,
            Label = "Qty Allocated",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "QuantityScanned",
            Visible = false,
            ReadOnly = true,
            Label = "In Transaction",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "QuantityAvail",
            Visible = false,
            ReadOnly = true,
            Label = "Qty Available",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "LastPhysCountDate",
            Visible = false,
            ReadOnly = true,
            Label = "Last Phys Cnt",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "ReorderPointQty",
            Visible = false,
            ReadOnly = true,
            Label = "Reorder Point Qty",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "QtyOnPO",
            Visible = false,
            ReadOnly = true,
            Label = "Qty On PO",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "QtyOnSO",
            Visible = false,
            ReadOnly = true,
            Label = "Qty On SO",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "QtyOnBO",
            Visible = false,
            ReadOnly = true,
            Label = "Qty On Back Ord",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "AverageCost",
            Visible = false,
            ReadOnly = true,
            Label = "Average Cost",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "QtyInShipping",
            Visible = false,
            ReadOnly = true,
            Label = "Qty Shipping",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "SalesUOM",
            Visible = false,
            ReadOnly = true,
            Label = "Sales UOM",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "PurchaseUOM",
            Visible = false,
            ReadOnly = true,
            Label = "Purchase UOM",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "StdUnitPrice",
            Visible = false,
            ReadOnly = true,
            Label = "Std Unit Price",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "StdUnitCost",
            Visible = false,
            ReadOnly = true,
            Label = "Std Unit Cost",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "VendorLotSn",
            Visible = false,
            ReadOnly = true,
            Label = "Vendor Lot",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "ExpDate",
            Visible = false,
            ReadOnly = true,
            Label = "Exp. Date",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "LastSoldDate",
            Visible = false,
            ReadOnly = true,
            Label = "Last Sold Date",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "LastReceiptDate",
            Visible = false,
            ReadOnly = true,
            Label = "Last Rcpt Date",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1SSCC",
            Visible = false,
            ReadOnly = true,
            Label = "SSCC",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1GTIN",
            Visible = false,
            ReadOnly = true,
            Label = "GTIN",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1VARIANT",
            Visible = false,
            ReadOnly = true,
            Label = "VARIANT",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1CONTENT",
            Visible = false,
            ReadOnly = true,
            Label = "CONTENT",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1LOT",
            Visible = false,
            ReadOnly = true,
            Label = "BATCH/LOT",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1PRODDATE",
            Visible = false,
            ReadOnly = true,
            Label = "PRODUCTION DATE",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1PACKDATE",
            Visible = false,
            ReadOnly = true,
            Label = "PACKAGE DATE",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1EXPDATE",
            Visible = false,
            ReadOnly = true,
            Label = "EXPIRE DATE",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1SERIAL",
            Visible = false,
            ReadOnly = true,
            Label = "SERIAL",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1QTY",
            Visible = false,
            ReadOnly = true,
            Label = "QUANTITY",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1INTERNAL",
            Visible = false,
            ReadOnly = true,
            Label = "INTERNAL",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1ADDID",
            Visible = false,
            ReadOnly = true,
            Label = "ADDITIONAL ID",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1CUSTPARTNO",
            Visible = false,
            ReadOnly = true,
            Label = "CUST PART NO",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1WEIGHTKG",
            Visible = false,
            ReadOnly = true,
            Label = "WEIGHT KG",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "GS1WEIGHTLB",
            Visible = false,
            ReadOnly = true,
            Label = "WEIGHT LB",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "LOTSERIALNO",
            Visible = false,
            ReadOnly = true,
            Label = "LOT/SERIAL NO",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "PURCHASEORDERNO",
            Visible = false,
            ReadOnly = true,
            Label = "PO #",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "SALESORDERNO",
            Visible = false,
            ReadOnly = true,
            Label = "SO #",
            Actions = new List<FieldAction>()
          },
          new Field{
            Name = "MYEXTRADATA",
            Visible = false,
            ReadOnly = true,
            Label = "EXTRA",
            Actions = new List<FieldAction>()
          }
        };
      }
      catch (Exception ex) {
        // A failure while building the list is only logged, and Fields then stays as the list
        // cleared above.
        LogWriterClass.WriteErrorLog("ItemBinPalletInq.CreateFields", ex, "None");
      }

      // These three are looked up by name so their focus handlers can toggle each other's
      // visibility.
      var itemP = this.Fields.FirstOrDefault(f => f.Name == "Item");
      var binP = this.Fields.FirstOrDefault(f => f.Name == "BinInq");
      var palletP = this.Fields.FirstOrDefault(f => f.Name == "PalletInq");
      if (itemP != null) {
        // Refocusing Item in a multi-bin warehouse brings back the BinInq and PalletInq prompts
        // that ItemProceedAsync hides. PalletInq here depends on PalletOn only, not on live mode.
        // The prompt is reactivated once, with the guard released 200 ms later on a background
        // task.
        itemP.TextGotFocus += (o, e) => {
          if (this.UseMultiBin) {
            // For Bin
            binP.Visible = true; 
            palletP.Visible = DeviceSettings.CurrentCompany.PalletSetup.PalletOn;
            if (!this.isResetingItemPrompt) {
              this.isResetingItemPrompt = true;
              DesktopClient.ActivateInputFor("Item");
              Task.Run(async () => {
                await Task.Delay(200);
                this.isResetingItemPrompt = false;
              }).LogExceptions();
            }
          }
        };
      }
      if (binP != null) {
        // Refocusing BinInq with pallets on shows PalletInq again and reactivates BinInq. The same
        // 200 ms guard is used as for Item.
        binP.TextGotFocus += (o, e) => {
          if (this.UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn) {
            // For Pallet
            palletP.Visible = true;
            if (!this.isResettingBinPrompt) {
              this.isResettingBinPrompt = true;
              DesktopClient.ActivateInputFor("BinInq");
              Task.Run(async () => {
                await Task.Delay(200);
                this.isResettingBinPrompt = false;
              }).LogExceptions();
            }
          }
        };
      }

      // Remove all NULL actions
      this.Fields.ForEach(f => f.Actions.RemoveAll(a => a == null));

      // Warehouse is first in the list, so the screen always opens on the warehouse prompt.
      this.CurrentField = this.Fields[0];
    }

    /// <summary>
    /// Resets all fields
    /// </summary>
    public virtual void ResetAllFields() {
      // Reset action used by most fields; it returns the user to the Item prompt with the
      // warehouse kept.
      ResetAllFields("Item");
    }
    /// <summary>
    /// Resets all fields
    /// </summary>
    public virtual void ResetAllFields(string prompt) {
      // Clears both Value and Text and hides every field except Warehouse, so figures from the
      // previous item or lot cannot stay on screen.
      Fields.ForEach(f => {
        if (!f.Name.Equals("Warehouse")) {
          f.Value = f.Text = string.Empty;
          f.Visible = false;
        }
      });
      // Dropping the pallet here means the next item validation runs without any pallet context.
      CurrentPallet = null;
      // The prompt must name an existing field; a null result from GetField makes the next line
      // throw.
      CurrentField = GetField(prompt);
      DesktopClient.ActivateInputFor(CurrentField.Name);
      // The entry prompts are shown again after the blanket hide, following the same multi-bin and
      // pallet rules as the Item focus handler. The prompt is reactivated after these changes and
      // after its value is cleared.
      GetField("BinInq").Visible = UseMultiBin;
      GetField("PalletInq").Visible = UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn;
      CurrentField.Value = string.Empty;
      DesktopClient.ActivateInputFor(CurrentField.Name);
    }

  #endregion Input Fields

    #region ItemInqLookup
    /// <summary>
    /// Action-compatible wrapper. It starts the async lookup without awaiting it, so the toolbar
    /// handler returns at once. Errors are caught and shown inside the async method. The same
    /// wrapper pattern is used for the bin, pallet, primary-bin and after-item actions below.
    /// </summary>
    public void ItemInqLookup() {
      this.ItemInqLookupAsync();
    }

    /// <summary>
    /// Handles Item Lookup
    /// </summary>
    public virtual async Task ItemInqLookupAsync() {
      bool bPopMsg = false;
      // A value chosen from the lookup is a plain item code, so GS1 mode is switched off before it
      // is validated.
      _gs1Mode = false;
      string strMsg = string.Empty;

      try {
        // The screen stays locked while ItemBindingService loads its queued pages for the typed
        // text and warehouse. It is unlocked before the lookup dialog opens.
        DesktopClient.LockScreen("Loading... Please wait");

        var stopwatch = Stopwatch.StartNew();

        var searchText = DesktopClient.GetInputText().TrimEnd();
        var _service = new ItemBindingService(searchText, _currentWarehouseCode);
        
        await _service.LoadQueuedPages();

        stopwatch.Stop();
        // Load time is logged in milliseconds to help trace slow lookups.
        LogWriterClass.WriteLog("ItemInquiry-ItemLookup", $"Time to load items: {stopwatch.ElapsedMilliseconds}ms");

        DesktopClient.UnlockScreen();
        var response = await DesktopClient.ShowBoundItemLookupAsync("Item Lookup", _service);
        
        // A null result means the dialog was cancelled. The typed text and field value are cleared
        // and the Item prompt is reactivated.
        if (response == null) {
          //no option was selected, reset the text box
          DesktopClient.activeTextBox.Text = string.Empty;
          this.CurrentField.Value = string.Empty;
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }

        // The chosen code is put into the input and validated exactly as if it had been typed.
        DesktopClient.SetInputText(response.ItemCode.TrimEnd());
        await ItemProceedAsync();
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - ItemInqLookup", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    }
    #endregion ItemInqLookup
    #region ItemProceed
    /// <summary>
    /// Only one validation runs at a time. A second caller polls every 500 ms until the flag drops,
    /// then claims it. Every return path below clears the flag, including the catch path after the
    /// message box.
    /// </summary>
    public override async Task ItemProceedAsync() {
      if (bIsValidating) {
        while (bIsValidating) {
          await Task.Delay(500);
        }
      }
      bIsValidating = true;
      DesktopClient.Announce(true);

      bool bPopMsg = false;
      string strMsg = string.Empty;

      try {
        // The raw text is stored first and replaced after any GS1 parsing, so the field ends up
        // holding the code actually validated.
        CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

        var barcode = DesktopClient.activeTextBox.Text.Trim();
        // An empty item is allowed because the field has AllowsEmpty set. It sends the user to the
        // BinInq prompt to search by bin instead.
        if (barcode.Equals(string.Empty)) {
          CurrentField = GetField("BinInq");
          DesktopClient.ActivateInputFor(CurrentField);
          bIsValidating = false;
          return;
        }

        // GS1Barcode is cleared on every scan so that lot or serial data from an earlier barcode
        // cannot feed the bin validation, bin lookup or lot/serial steps, which all read it.
        GS1Barcode = null;
        if (DeviceSettings.HasGS1Barcode) {
          GS1Barcode = new GS1Barcode(barcode);
          // A barcode is accepted as GS1 when its item part parses, or in GS1 mode when the whole
          // barcode parses. The extracted item code then replaces both the working barcode and the
          // text box. In GS1 mode the method only displays the parsed components and returns.
          if (GS1Barcode.ParseItemStatusOK ||(_gs1Mode && GS1Barcode.ParseStatusOK)) {
            barcode = DesktopClient.activeTextBox.Text = GS1Barcode.ItemCode;
            if (_gs1Mode) {
              bIsValidating = false;
              this.ShowGS1Fields();
              return;
            }
          } else {
            // A barcode that does not parse is kept as typed and treated as a plain item code or
            // alias.
            GS1Barcode = null;
          }
        }
        
        CurrentField.Value = barcode;
               
        if (DeviceSettings.HasAliasListMultiItems) {
          // Alias resolution. A null result aborts, with the prompt reactivated. An empty string
          // keeps the scanned barcode. Any other value replaces the input with the resolved item
          // code.
          var retVal = await GetAvailItems4Alias(barcode);
          if (retVal == null) {
            DesktopClient.UnlockScreen();
            DesktopClient.ActivateInputFor(CurrentField.Name);
            bIsValidating = false;
            return;
          } else {
            if (!retVal.Equals(string.Empty)){
              DesktopClient.SetInputText(retVal);
            } else {
              DesktopClient.SetInputText(barcode);
            }

          }
        }

        // The input text is sent as the item code and the original scan as the alias, so the
        // server can resolve either form.
        var response = await GetValidateItemResponseAsync(DesktopClient.GetInputText().TrimEnd(), barcode);

        if (response == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.", false);
          DesktopClient.UnlockScreen();
          DesktopClient.ActivateInputFor(CurrentField.Name);
          bIsValidating = false;
          return;
        }
        // A server-side error text takes priority over the record list and is shown as is.
        if (response.ErrorDescription != null && !string.IsNullOrEmpty(response.ErrorDescription)) {
          await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false);
          DesktopClient.UnlockScreen();
          DesktopClient.ActivateInputFor(CurrentField.Name);
          bIsValidating = false;
          return;
        }

        // The first record is taken as the item. An empty record list makes the index throw, and
        // the catch below reports the exception message.
        CurrentItem = response.RecordList[0];
        if (CurrentItem == null) {
          await DesktopClient.ShowMessageBoxAsync("Error", "Invalid item.",false);
          DesktopClient.UnlockScreen();
          DesktopClient.ActivateInputFor(CurrentField.Name);
          bIsValidating = false;
          return;
        }

        SetCurrentItem(CurrentItem);

        DesktopClient.PlaySuccess();
        
        // When the scan differs from the canonical code it is kept as CurrentAliasCode. For
        // example, scanning "UPC123" that validates to item "WIDGET" stores "UPC123"; scanning
        // "WIDGET" stores an empty alias.
        if (!barcode.Equals(CurrentItem.ItemCode))
          CurrentAliasCode = barcode;
        else
          CurrentAliasCode = string.Empty;
        
        // The Item field is normalised to the canonical code, whatever alias or GS1 string was
        // scanned.
        GetField("Item").Value = CurrentItem.ItemCode;

        // Update the UserActivityModel
        if (DesktopClient.Hub != null)
          DesktopClient.Hub.UpdateUserActiveTarget(CurrentItem.ItemCode);

        // Logs code, description, standard UOM, valuation and warehouse on-hand, formatted with
        // the device digit pattern.
        LogWriterClass.WriteLog("ItemInquiryLite - GetWarehouseLookupAsync", string.Format("{0}, {1}, {2}, {3}, {4}", CurrentItem.ItemCode, CurrentItem.ItemCodeDesc, CurrentItem.StandardUnitOfMeasure, CurrentItem.Valuation, CurrentItem.QuantityOnHand.ToString(DeviceSettings.DigitPattern)), string.Empty);

        // The current UOM is settled here, before any quantity is divided by its conversion factor
        // below.
        SetAliasUOM(CurrentItem);

        // When the inquiry-in-purchase-UOM setting is on, the purchase UOM is preferred and the
        // standard UOM is the fallback. If neither type is in UOMList, First throws and the catch
        // reports it. PopulateConversion is copied from the chosen UOM's factor.
        if (DeviceSettings.HasDM2InquiryInPurchUOM) {
          if (CurrentItem.UOMList.Any(uom => uom.UOMType == UnitOfMeasure.Type.Purchase))
            _CurrentUOM = CurrentItem.UOMList.First(uom => uom.UOMType == UnitOfMeasure.Type.Purchase);
          else
            _CurrentUOM = CurrentItem.UOMList.First(uom => uom.UOMType == UnitOfMeasure.Type.Standard);
          this.CurrentField.Value = CurrentUOM = _CurrentUOM.UOM;
          _CurrentUOM.PopulateConversion = _CurrentUOM.ConversionFactor;
        }
        // Quantities are shown in the current UOM by dividing by its conversion factor. For
        // example, 240 on hand with a factor of 12 shows 20, formatted with DigitPattern. The
        // warehouse total is shown only in multi-bin warehouses.
        this.GetField("QuantityWarehouse").Value = (CurrentItem.QuantityOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
        this.GetField("QuantityWarehouse").Visible = UseMultiBin;
        
        this.GetField("QtyInProcess").Value = (CurrentItem.QtyInScanning / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
        // Quantity already in scanning transactions is shown only when above zero.
        this.GetField("QtyInProcess").Visible = (CurrentItem.QtyInScanning > 0);
        // Once an item is chosen, the bin and pallet search prompts are hidden; refocusing Item or
        // a reset brings them back.
        GetField("BinInq").Visible = false;
        GetField("PalletInq").Visible = false;

        GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
        GetField("ItemDescription").Visible = true;
        GetField("UOM").Visible = true;
        
        // The flag is cleared before the bin and lot steps that follow. Those steps therefore run
        // without holding it, and a later ItemProceedAsync call does not wait on them.
        bIsValidating = false;
        
        // The Bin field's actions are rebuilt for the current warehouse mode before
        // SetInputAfterItem moves the user there.
        SetupLookupForBin();

        // The primary bin is editable only in a multi-bin warehouse with the change-primary
        // setting. It is shown only when the item uses bins and actually has a primary bin.
        GetField("Primary").Value = CurrentItem.PrimaryBin.NullToEmptyString();
        GetField("Primary").ReadOnly = !UseMultiBin || !DeviceSettings.HasChangePrimary;
        GetField("Primary").Visible = UseMultiBin && !CurrentItem.MultiBinDisabled && !CurrentItem.PrimaryBin.IsNullOrEmpty();

        // Shows the profile-selected extras. No lot or serial values are passed, so vendor lot and
        // expiry stay unset at this point.
        DisplayExtendedItemInfo();

        // Moves on to the bin or lot/serial step chosen by warehouse mode and item valuation.
        SetInputAfterItem();
      } catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - ItemProceed", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
        bIsValidating = false;
      }
    }
    #endregion ItemProceed

    protected void PrepareBinField() {
      // Used when bins are not tracked per location. The Bin field shows the item's single
      // warehouse bin location and stays editable, and BinProceedAsync treats an edit as a request
      // to change that location.
      this.GetField("Bin").Text = this.GetField("Bin").Value = this.CurrentBinCode = this.CurrentItem.WhseBinLocation;
      this.GetField("Bin").ReadOnly = false;
      this.GetField("Bin").Visible = true;
    }

    protected virtual void SetupLookupForBin() {
      Field binField = this.GetField("Bin");
      // Actions are cleared first so that repeated item validations do not add duplicate buttons.
      // Multi-bin warehouses get a bin lookup and a pallet action; others get only Enter,
      // keyboard, print and reset.
      binField.Actions.Clear();
      if (this.UseMultiBin) {
        binField.Actions.AddRange(new List<FieldAction> {
          new FieldAction("Enter", Resources.Tool_Enter, BinProceed),
          new FieldAction("Lookup", Resources.Tool_Lookup, BinInqLookup),
          new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
          DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
          new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields),
          DesktopClient.CreatePalletAction(ItemPalletLookup)});
      }
      else {
        binField.Actions.AddRange(new List<FieldAction> {
          new FieldAction("Enter", Resources.Tool_Enter, BinProceed),
          new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
          DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
          new FieldAction("Reset", Resources.Tool_Reset, ResetAllFields)
        });
      }
    }

    #region BinInqLookup
    public void BinInqLookup() {
      this.BinInqLookupAsync();
    }

    /// <summary>
    /// Handles Bin Lookup
    /// </summary>
    public virtual async Task BinInqLookupAsync() {
      bool bPopMsg = false;
      string strMsg = string.Empty;
      
      try {
        // The typed filter narrows the item's bins with a case-sensitive Contains on BinID.
        var strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
        // Each row's text shows the pallet, when there is one, then on-hand and allocated in the
        // current UOM, then last receipt date and in-transaction quantity when present. For
        // example, pallet "P1", 24 on hand, 12 allocated, factor 12 gives "Pallet: P1\nQtyOnHand:
        // 2\nQtyAllocated: 1". The HIDEME_ columns keep raw, unconverted figures for later use,
        // and pallet rows are coloured purple.
        var filtered = (await GetBinLookupAsync()).RecordList.Select(s => 
                                                                      new { s.BinID,
                                                                            DispMemberText=  string.Format("{0}QtyOnHand: {1}\nQtyAllocated: {2}{3}{4}",s.PalletID.IsNullOrEmpty() ? "" : string.Format("Pallet: {0}\n",s.PalletID), (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern), (s.QtyAllocated / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern), s.LastReceivedDate.IsNullOrEmpty()? "" : string.Format("\nLast Recv'd Date: {0}",s.LastReceivedDate),s.QtyInScanning > 0 ? string.Format("\nIn Transactions: {0}",(s.QtyInScanning / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)) : ""),
                                                                            HIDEME_QtyOnHand = s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                                                                            HIDEME_QtyAllocated = s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                                                                            HIDEME_QtyInScanning = s.QtyInScanning.ToString(DeviceSettings.DigitPattern),
                                                                            HIDEME_PalletID = s.PalletID.NullToEmptyString(),
                                                                            RowColor = s.PalletID.IsNullOrEmpty() ? null : "Purple"
                                                                      })
                                                   .Where(b => b.BinID.Contains(strFilter)).ToSortedBindingList();
        // A null result means cancel, and only the current prompt is reactivated.
        var response = await DesktopClient.ShowLookupAsync("Bin Lookup", null, filtered);

        if (response == null) {
          DesktopClient.ActivateInputFor(CurrentField.Name);
          return;
        }

        this.CurrentBinCode = this.CurrentField.Value = response.BinID.TrimEnd();

        // A row that belongs to a pallet switches to the PalletInq field and validates that
        // pallet, so the pallet path takes over from the bin path.
        if (!response.HIDEME_PalletID.ToString().IsNullOrEmpty()) {
          this.CurrentField = GetField("PalletInq");
          DesktopClient.SetInputText(response.HIDEME_PalletID);
          await PalletInqProceedAsync();
          return;
        } else {
          DesktopClient.SetInputText(this.CurrentBinCode);
          // Without a pallet, the next prompt follows the item's valuation. Only the Quantity path
          // fills figures straight from the row; lot and serial items wait for their own entry.
          this.CurrentField = FindNextInputField();
          if (this.CurrentField.Name.Equals("Quantity")) {
            // The hidden on-hand string is parsed back with Convert.ToDecimal, which uses the
            // current culture, so DigitPattern output must be parseable in that culture.
            this.CurrentField.ValueAsDecimal = Convert.ToDecimal(response.HIDEME_QtyOnHand);

            this.DisplayQtyAllocated(Convert.ToDecimal(response.HIDEME_QtyAllocated), Convert.ToDecimal(response.HIDEME_QtyOnHand), Convert.ToDecimal(response.HIDEME_QtyInScanning));
            
            this.DisplayExtendedItemInfo();
          }
        }

        DesktopClient.PlaySuccess();
        DesktopClient.ActivateInputFor(CurrentField.Name);
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - BinInqLookup", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }

    }
    #endregion BinInqLookup

    #region BinProceed
    /// <summary>
    /// Validates the entered bin, or updates the item's bin location in a non multi-bin warehouse
    /// </summary>
    public override async Task BinProceedAsync() {
      // Behaviour splits on whether the current warehouse is multi-bin. Otherwise the entry edits
      // the item's single bin location; in a multi-bin warehouse it validates the bin for the
      // item.
      DesktopClient.Announce(true);

      if (!DeviceSettings.CurrentWarehouse.IsMultiBin) {
        // NON MULTI-BIN WAREHOUSES
        if (DesktopClient.GetInputText().Trim().Equals(string.Empty)) {
          if (!this.CurrentBinCode.IsNullOrEmpty()) {
            await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Bin.",false);
          }
          else {
            DesktopClient.activeTextBox.Text = this.CurrentItem.ItemCode;
            await ItemProceedAsync();
          }
          return;
        }

        string newBinLocation = DesktopClient.GetInputText().Trim();

        // Changing the location needs confirmation, for example: change bin location for item A100
        // from 'B1' to 'B2'. Any answer other than Yes re-validates the item and so restores the
        // previous display.
        if (await DesktopClient.ShowMessageBoxAsync("Update Bin Location", string.Format("Are you sure you wish to change bin location for item {0} from '{1}' to '{2}'?", CurrentItem.ItemCode, CurrentBinCode, newBinLocation), true) != DialogResult.Yes) {
          DesktopClient.activeTextBox.Text =this.CurrentItem.ItemCode;
          await ItemProceedAsync();
          return;
        }

        // UpdateBinLocationAsync returns an empty ResponseSet when it catches an exception. The
        // null check here covers GetJsonAsync itself returning null.
        var response = await UpdateBinLocationAsync(newBinLocation);

        if (response == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while updating Bin location.", false);
          return;
        }
        if (response.ErrorDescription != null && !string.IsNullOrEmpty(response.ErrorDescription)) {
          await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription,false);
          return;
        }

        SetInputToItem();
      } else {
        bool bPopMsg = false;
        string strMsg = string.Empty;
        try {
          // Validation also sends the current pallet and any GS1 lot or serial, so the returned
          // quantities are narrowed to those.
          var tempResponse = await this.GetValidateBinResponseAsync(DesktopClient.GetInputText().TrimEnd());

          if (tempResponse == null) {
            //item was null, for some reason
            await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating Bin location.", false);
            return;
          }

          if (tempResponse.ErrorDescription != null && !string.IsNullOrEmpty(tempResponse.ErrorDescription)) {
            await DesktopClient.ShowMessageBoxAsync("Error", tempResponse.ErrorDescription,false);
            return;
          }

          // No record for the bin is treated as an invalid bin, and the screen is unlocked before
          // returning.
          if (tempResponse.RecordList.Count == 0) {
            await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Bin.",false);
            DesktopClient.UnlockScreen();
            return;
          }

          LogWriterClass.WriteLog("ItemInquiryLite - BinProceed", string.Format("Bin : {0}, QtyOnHand : {1}", DesktopClient.GetInputText().TrimEnd(), tempResponse.RecordList[0].QtyOnHand.ToString(DeviceSettings.DigitPattern)), string.Empty);

          // The accepted bin is recorded as CurrentBinCode and echoed back into the input.
          this.CurrentBinCode = this.CurrentField.Value = DesktopClient.GetInputText().TrimEnd();
          DesktopClient.SetInputText(this.CurrentBinCode);

          // With a pallet selected, the item's on-hand is replaced by the bin's figure.
          // AddPrintDataToCache later prints this as the pallet quantity.
          if (this.CurrentPallet != null && !this.CurrentPallet.PalletID.IsNullOrEmpty()) {
            this.CurrentItem.QuantityOnHand = tempResponse.RecordList[0].QtyOnHand;
          }
          this.CurrentField = FindNextInputField();

          // Only items that have neither lots nor serials get figures here; lot and serial items
          // get theirs from LotSerialProceedAsync.
          if (this.CurrentField.Name.Equals("Quantity")) {
            CurrentField.Value = tempResponse.RecordList[0].QtyOnHand.ToString(DeviceSettings.DigitPattern);
            this.DisplayQtyAllocated(tempResponse.RecordList[0].QtyAllocated, tempResponse.RecordList[0].QtyOnHand, tempResponse.RecordList[0].QtyInScanning);

            this.DisplayExtendedItemInfo();
          }

          DesktopClient.PlaySuccess();

          // When the scanned GS1 barcode carried a lot or serial, it is filled in and validated
          // automatically, so the user does not retype it.
          if (CurrentField.Name == "Lot" && GS1Barcode != null && !GS1Barcode.LotCode.IsNullOrEmpty()) {
            GetField("Lot").Value = DesktopClient.activeTextBox.Text = CurrentLotCode = GS1Barcode.LotCode;
            DesktopClient.SetInputText(CurrentLotCode);
            DesktopClient.ActivateInputFor(CurrentField);
            await LotSerialProceedAsync();
          } else if (CurrentField.Name == "Serial" && GS1Barcode != null && !GS1Barcode.SerialNo.IsNullOrEmpty()) {
            GetField("Serial").Value = DesktopClient.activeTextBox.Text = CurrentSerial = GS1Barcode.SerialNo;
            DesktopClient.SetInputText(CurrentSerial);
            DesktopClient.ActivateInputFor(CurrentField);
            await LotSerialProceedAsync();
          } else {
            DesktopClient.ActivateInputFor(CurrentField.Name);
          }


        } catch (Exception ex) {
          LogWriterClass.WriteLog("ItemInquiryLite - BinProceed", string.Format("Error raised: {0}", ex.Message), string.Empty);
          bPopMsg = true;
          strMsg = ex.Message;
        }

        if (bPopMsg) {
          await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
        }
      }
    }
    #endregion BinProceed

    /// <summary>
    /// Updates the bin location of the current item
    /// </summary>
    protected async Task<ResponseSet> UpdateBinLocationAsync(string binCode) {
      // Sends the location change as a GET with the warehouse, item, new bin and company code. On
      // an exception it logs and returns the empty ResponseSet created above.
      var oResponse = new ResponseSet();

      try {
        oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("ItemInquiry/UpdateBinLocation?warehouseCode={0}&itemCode={1}&binCode={2}&companyCode1={3}", this._currentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(), binCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()), "Please wait. Updating Bin...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - UpdateBinLocationAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of UpdateBinLocationAsync()

    #region BinLookup
    /// <summary>
    /// Handles Bin Lookup
    /// </summary>
    public override async Task BinLookupAsync() {
      // Lists every bin in the warehouse, not just the item's bins, filtered by
      // ContainsOrStartsWith on the typed text. A pick is passed on to BinInqProceedAsync.
      // Failures, including a null lookup result, are only logged.
      try {
        var strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
        var filtered = (await DesktopClient.GetJsonAsync<Lookup<BinLookupMicro>>(string.Format("IMRcptBin/InquiryBinLookup?warehouseCode={0}&companyCode={1}", DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()), "")).RecordList.Select(s => new { Bin = s.BinID })
                                                   .Where(b => b.Bin.ContainsOrStartsWith(strFilter)).ToSortedBindingList();
        var response = await DesktopClient.ShowLookupAsync("Bin Lookup", null, filtered);

        if (response != null) {
          DesktopClient.SetInputText(response.Bin);
          await this.BinInqProceedAsync();
        }
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - BinLookup", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }
    } // end of BinLookupAsync()
    #endregion BinLookup

    #region BinInqProceed
    public void BinInqProceed() {
      this.BinInqProceedAsync();
    }
    /// <summary>
    /// Proceeds to the item once the bin has been scanned
    /// </summary>
    public virtual async Task BinInqProceedAsync() {
      try {
        DesktopClient.Announce(true);

        // Save some typing and set the bin location ID text (if any)
        this.CurrentBinCode = this.CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();
        // An empty bin in a multi-bin warehouse with pallets moves the user on to the pallet
        // prompt. Without pallets, the empty value goes on to be validated as a bin.
        if (CurrentBinCode.IsNullOrEmpty() && UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn) {
          CurrentField = GetField("PalletInq");
          DesktopClient.ActivateInputFor(CurrentField);
          return;
        }
        // Validate the input
        var tempResponse = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("IMRcptBin/ValidateInquiryBin?warehouseCode={0}&binID={1}&companyCode={2}", DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), this.CurrentBinCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()), "");
        // Three checks in order: no response, a server error text, then a false BooleanValue
        // meaning the bin does not exist. Each shows a message and keeps the prompt.
        if (tempResponse == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }
        if (!string.IsNullOrEmpty(tempResponse.ErrorDescription)) {
          await DesktopClient.ShowMessageBoxAsync("Error", tempResponse.ErrorDescription, false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }
        if (tempResponse.BooleanValue == false) {
          // Invalid bin_ID
          await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Bin.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }

        // Proceed to get all the items
        Lookup<ItemInfoSet> response = await DesktopClient.GetJsonAsync<Lookup<ItemInfoSet>>(string.Format("ItemInquiry/BinItemLookup?binCode={0}&warehouseCode={1}&companyCode={2}", this.CurrentBinCode.ToUrlFriendly(), DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()), "");

        if (response == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }
        if (!string.IsNullOrEmpty(response.ErrorDescription)) {
          await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }
        
        DesktopClient.PlaySuccess();

        // Each item row shows description and on-hand, plus the pallet when there is one; pallet
        // rows are purple. For example, "Widget\nQty On Hand: 5\nPallet: P9".
        var filtered = response.RecordList.Select(s => new { s.ItemCode,
                                                             DispMemberText = string.Format("{0}\nQty On Hand: {1}{2}",s.ItemCodeDesc,s.QuantityOnHand.ToString(DeviceSettings.DigitPattern),s.Pallet != null ? string.Format("\nPallet: {0}",s.Pallet.PalletID) : string.Empty),
                                                                HIDEME_PalletID = s.Pallet != null ? s.Pallet.PalletID : string.Empty,
                                                                RowColor = s.Pallet != null ? "Purple" : null});

        var item = await DesktopClient.ShowLookupAsync("Item Lookup", null, filtered.ToSortedBindingList());

        // Picking an item fills the Item prompt and records whether it came from a pallet. A
        // pallet pick builds CurrentPallet in the scanned bin and sets _resetPallet false. A loose
        // pick clears the pallet and sets _resetPallet true. SetInputAfterItemAsync reads both
        // after validation.
        if (item != null) {

          CurrentField = GetField("Item");
          DesktopClient.SetInputText(item.ItemCode);
          CurrentField.Value = item.ItemCode;
          
          if (!string.IsNullOrEmpty(item.HIDEME_PalletID)) {
            CurrentPallet = new PalletInfoSet { PalletID = item.HIDEME_PalletID, BinLocation = CurrentBinCode };
            _resetPallet = false;
          } else {
            CurrentPallet = null;
            _resetPallet = true;
          }

          await this.ItemProceedAsync();
        }
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - BinInqProceed", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }
    } // end of BinInqProceedAsync
    #endregion BinInqProceed

    public void SetInputAfterItem() {
      this.SetInputAfterItemAsync();
    }

    public virtual async Task SetInputAfterItemAsync() {
      // Three cases for items tracked by bin. With BinInq and PalletInq both empty, the user
      // enters a bin. With only PalletInq set, the pallet's bin is filled in read-only and
      // validated. With BinInq set, _resetPallet decides between the scanned bin and the pallet's
      // bin.
      if (UseMultiBin && !CurrentItem.MultiBinDisabled) {
        this.CurrentField = GetField("Bin");
        if (GetField("BinInq").Value.Equals(string.Empty)) {
          if (GetField("PalletInq").Value.Equals(string.Empty)) {
            GetField("Bin").ReadOnly = false;
            DesktopClient.ActivateInputFor(CurrentField.Name);
          } else {
            this.CurrentField.Visible = true;
            this.CurrentField.ReadOnly = true;
            // CurrentPallet must already be set on this path. It is filled by
            // PalletInqProceedAsync, PalletItemLookupAsync or DoShowItemPalletLookupAsync before
            // the item is validated.
            CurrentField.Value = CurrentBinCode = CurrentPallet.BinLocation;
            CurrentField = GetField("PalletInq");
            CurrentField.Visible = true;
            CurrentField = GetField("Bin");
            DesktopClient.ActivateInputFor(CurrentField);
            DesktopClient.SetInputText(CurrentPallet.BinLocation);
            await this.BinProceedAsync();
          }
        } else {
          // A loose item from the bin search: the Bin field is editable and prefilled with the
          // scanned bin, and any pallet is dropped.
          if (_resetPallet) {
            this.CurrentField.Visible = true;
            this.CurrentField.ReadOnly = false;
            DesktopClient.SetInputText(this.CurrentBinCode);
            CurrentPallet = null;
            GetField("PalletInq").Visible = false;
          } else {
            // A pallet item from the bin search: the pallet stays shown and the Bin field is
            // locked to the pallet's bin.
            CurrentField = GetField("PalletInq");
            CurrentField.Value = CurrentPallet.PalletID;
            CurrentField.Visible = true;
            CurrentField = GetField("Bin");
            CurrentField.ReadOnly = true;
            DesktopClient.ActivateInputFor(CurrentField);
            CurrentBinCode = CurrentPallet.BinLocation;
            DesktopClient.SetInputText(CurrentPallet.BinLocation);
          }
          // Either way the bin now in the input is validated, which fills the quantity or moves on
          // to lot/serial.
          await this.BinProceedAsync();
        }
      } else {
        // Warehouses without bins, or items with bins disabled, show the single-location bin and
        // the total on-hand in the current UOM. For example, 50 on hand with factor 5 shows 10.
        PrepareBinField();
        GetField("Quantity").Value = (CurrentItem.QuantityOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);

        GetField("Quantity").Visible = true;

        this.CurrentField = FindNextInputField();

        if (this.CurrentField.Name.Equals("Quantity")) {
          this.CurrentField.Value = (CurrentItem.QuantityOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);

          this.DisplayExtendedItemInfo();
        }

        // As in BinProceedAsync, a lot or serial from the GS1 scan is filled in and validated
        // without further input.
        if (CurrentField.Name == "Lot" && GS1Barcode != null && !GS1Barcode.LotCode.IsNullOrEmpty()) {
          GetField("Lot").Value = DesktopClient.activeTextBox.Text = CurrentLotCode = GS1Barcode.LotCode;
          DesktopClient.SetInputText(CurrentLotCode);
          DesktopClient.ActivateInputFor(CurrentField);
          await LotSerialProceedAsync();
        } else if (CurrentField.Name == "Serial" && GS1Barcode != null && !GS1Barcode.SerialNo.IsNullOrEmpty()) {
          GetField("Serial").Value = DesktopClient.activeTextBox.Text = CurrentSerial = GS1Barcode.SerialNo;
          DesktopClient.SetInputText(CurrentSerial);
          DesktopClient.ActivateInputFor(CurrentField);
          await LotSerialProceedAsync();
        } else {
          DesktopClient.ActivateInputFor(CurrentField.Name);
        }
      }
    }

    public void PrimaryBinProceed() {
      this.PrimaryBinProceedAsync();
    }

    public virtual async Task PrimaryBinProceedAsync() {
      try {
        DesktopClient.Announce(true);

        // The entered primary bin, possibly empty, is sent to the server as the item's new primary
        // bin for this warehouse.
        this.CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();


        // Validate the input
        var tempResponse = await 
          DesktopClient.GetJsonAsync<ResponseSet>(
                                                    string.Format(
                                                    "ItemInquiry/UpdatePrimaryBin?itemCode={0}&primaryBinID={1}&warehouseCode={2}&companyCode={3}",
                                                    CurrentItem.ItemCode.ToUrlFriendly(),
                                                    this.CurrentField.Value.ToUrlFriendly(),
                                                    DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()), "");
        // The same three checks as the bin search apply. Only a true BooleanValue continues to the
        // bin or lot step.
        if (tempResponse == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }
        if (!string.IsNullOrEmpty(tempResponse.ErrorDescription)) {
          await DesktopClient.ShowMessageBoxAsync("Error", tempResponse.ErrorDescription, false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }
        if (tempResponse.BooleanValue == false) {
          // Invalid bin_ID
          await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Bin.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          return;
        }

        DesktopClient.PlaySuccess();
        SetInputAfterItem();
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - PrimaryBinProceed", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }
    } // end of public async Task PrimaryBinProceedAsync()

    #region PrimaryBinLookup
    public void PrimaryBinLookup() {
      this.PrimaryBinLookupAsync();
    }

    /// <summary>
    /// Handles Bin Lookup
    /// </summary>
    public virtual async Task PrimaryBinLookupAsync() {
      bool bPopMsg = false;
      string strMsg = string.Empty;

      try {
        var strFilter = DesktopClient.activeTextBox.FilterText.Trim();

        // Primary-bin choices come from the general bin endpoint, filtered by ContainsOrStartsWith
        // on the trimmed text. A pick is sent straight to PrimaryBinProceedAsync.
        var filtered = (await DesktopClient.GetJsonAsync<Lookup<BinLookupMicro>>(string.Format("IMRcptBin/BinLookup?warehouseCode={0}&companyCode={1}", DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()), "")).RecordList.Select(s => new { Bin = s.BinID })
                                                   .Where(b => b.Bin.ContainsOrStartsWith(strFilter)).ToSortedBindingList();
        var response = await DesktopClient.ShowLookupAsync("Bin Lookup", null, filtered);

        if (response != null) {
          DesktopClient.SetInputText(response.Bin);
          await this.PrimaryBinProceedAsync();
        }
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - PrimaryBinLookup", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    } // end of PrimaryBinLookupAsync()
    #endregion PrimaryBinLookup

    public void PalletInqProceed() {
      this.PalletInqProceedAsync();
    }

    public void ItemPalletLookup() {
      ItemPalletLookupAsync();
    }

    public virtual async Task ItemPalletLookupAsync() {
      try {
        // Fetches every pallet that holds the current item in this warehouse.
        var itemPallets = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(string.Format("ItemInquiry/PalletItemLookup?itemCode={0}&warehouseCode={1}&companyCode={2}", CurrentItem.ItemCode.ToUrlFriendly(), DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), "");

        if (itemPallets == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          // On failure the prompt is reactivated and its value cleared.
          CurrentField.Value = string.Empty;
          return;
        }
        if (!itemPallets.ErrorDescription.IsNullOrEmpty()) {
          await DesktopClient.ShowMessageBoxAsync("Error", itemPallets.ErrorDescription,false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          CurrentField.Value = string.Empty;
          return;
        }

        // The pallets are kept in _Pallets so the dialog can match the picked row back to its
        // entry and its item list.
        _Pallets = itemPallets.RecordList;

        // WARNING: SHOULD NEVER HAVE TO USE THIS
        Device.BeginInvokeOnMainThread(async () => {
          // The dialog runs on the main thread through Xamarin.Forms. This method returns before
          // the user answers, and errors inside the dialog flow are handled by
          // DoShowItemPalletLookupAsync.
          await DoShowItemPalletLookupAsync();
        });
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - ItemPalletLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
        
      }
    }

    public virtual async Task PalletInqProceedAsync() {
      try {
        DesktopClient.Announce(true);

        // The typed pallet ID is stored on the current field before validation, and failures below
        // clear it again.
        var strInputValue = CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();

        // Validate the input
        var tempResponse = await this.ValidatePalletAsync(strInputValue);
        if (tempResponse == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          CurrentField.Value = string.Empty;
          return;
        }
        if (!string.IsNullOrEmpty(tempResponse.ErrorDescription)) {
          // An error text containing "NOITEMS" is not shown. Instead, the nested pallets under
          // this ID are listed, so a pallet that only holds other pallets can be drilled into.
          if (tempResponse.ErrorDescription.Contains("NOITEMS")) {
            // PALLET HAS NO ITEMS
            await NestedPalletLookupPaged(strInputValue);
            return;
          }
          await DesktopClient.ShowMessageBoxAsync("Error", tempResponse.ErrorDescription, false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          CurrentField.Value = string.Empty;
          return;
        }
        if (tempResponse.RecordList.Count == 0) {
          // Invalid pallet
          await DesktopClient.ShowMessageBoxAsync("Error", "Pallet is not valid!", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          CurrentField.Value = string.Empty;
          return;
        }

        DesktopClient.PlaySuccess();

        // The first record becomes the current pallet, and its bin becomes CurrentBinCode for the
        // item and lot/serial requests that follow.
        CurrentPallet = tempResponse.RecordList[0];
        CurrentBinCode = CurrentPallet.BinLocation;
        
        // Handle Pallet Description
        if (DeviceSettings.HasPalletDescriptions) {
          CurrentField = GetField("PalletDesc");
          CurrentField.ReadOnly = false;
          CurrentField.Visible = true;
          CurrentField.Value = CurrentPallet.PalletDesc.NullToEmptyString();
          DesktopClient.ActivateInputFor(this.CurrentField);
        } else {
          await PalletItemLookupAsync();
        }
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - BinInqProceed", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }
    }

    public override async Task PalletDescProceedAsync()
    {
      try
      {

        // The trimmed input becomes the pallet description. CurrentPallet must already be set, as
        // PalletInqProceedAsync does before moving here.
        CurrentPallet.PalletDesc = CurrentField.Value = DesktopClient.GetInputText().Trim();

        // An empty description is refused and the prompt stays active.
        if (CurrentPallet.PalletDesc.IsNullOrEmpty())
        {
          await DesktopClient.ShowMessageBoxAsync("Error", "You must enter a pallet description before proceeeding.",false);
          DesktopClient.ActivateInputFor(CurrentField);
          return;
        }

        var result = await UpdatePalletDescription();
        // A false BooleanValue shows the server's error text and clears the prompt. Success goes
        // on to list the pallet's items.
        if (!result.BooleanValue)
        {
          await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription,false);
          CurrentField.Value = string.Empty;
          DesktopClient.ActivateInputFor(CurrentField);
        } else
        {
          // Update final fields
          await PalletItemLookupAsync();
        }
      }
      catch (Exception ex)
      {
        LogWriterClass.WriteLog("ItemInquiryLite - PalletDescProceedAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }
    }

    protected async Task PalletItemLookupAsync() {
      try {
        // Lists the items on the current pallet in CurrentBinCode.
        var itemPallets = await DesktopClient.GetJsonAsync<Lookup<ItemInfoSet>>(string.Format("ItemInquiry/PalletItemLookup?binCode={0}&warehouseCode={1}&palletID={2}&companyCode={3}", CurrentBinCode.ToUrlFriendly(), DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), CurrentPallet.PalletID.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), "");

        if (itemPallets == null) {
          //item was null, for some reason
          await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          CurrentField.Value = string.Empty;
          return;
        }
        if (!itemPallets.ErrorDescription.IsNullOrEmpty()) {
          await DesktopClient.ShowMessageBoxAsync("Error", itemPallets.ErrorDescription,false);
          DesktopClient.ActivateInputFor(this.CurrentField.Name);
          CurrentField.Value = string.Empty;
          return;
        }

        // The format places the arguments as description, quantity, pallet, bin, lot/serial, then
        // last receipt. For example, "Bolt\nQty On Hand: 10\nPallet: P7\nBin: A1\nLot/Ser: L5".
        // Each record is expected to carry Pallet; a null Pallet makes this projection throw, and
        // that is only logged.
        var items = itemPallets.RecordList.Select(s => new {ItemCode = s.ItemCode.NullToEmptyString(),
                                                            DispMemberText = string.Format("{0}\nQty On Hand: {1}\nPallet: {2}\nBin: {4}{5}{3}", s.ItemCodeDesc.NullToEmptyString(),
                                                            s.QuantityOnHand.ToString(DeviceSettings.DigitPattern), s.Pallet.PalletID.NullToEmptyString(), 
                                                            s.LastReceiptDate.IsNullOrEmpty() ? "" : string.Format("\nLast Rcpt Date:{0}",s.LastReceiptDate),
                                                            s.WhseBinLocation, s.LotSerialNo.IsNullOrEmpty() ? "" : "\nLot/Ser: "+s.LotSerialNo),
                                                            HIDEME_PalletID = s.Pallet.PalletID.NullToEmptyString(),
                                                            HIDEME_PalletBin = s.Pallet.BinLocation.NullToEmptyString(),
                                                            HIDEME_LST_RCPT_D = s.LastReceiptDate.NullToEmptyString()
                                                  }).ToList();
        
        // WARNING: SHOULD NEVER HAVE TO USE THIS
        Device.BeginInvokeOnMainThread(async () => {
          // The item dialog runs on the main thread and the method returns before the user
          // answers.
          var selected = await DesktopClient.ShowLookupAsync("Item Lookup", null, items.ToSortedBindingList());

          if (selected != null) {
            // The pick rebuilds CurrentPallet with a single PalletItems entry carrying that item's
            // last receipt date, which DisplayExtendedItemInfo shows. PalletInq keeps the ID, so
            // after validation SetInputAfterItemAsync locks the Bin field to the pallet's bin.
            CurrentField = GetField("Item");
            DesktopClient.SetInputText(selected.ItemCode);
            CurrentField.Value = CurrentField.Text = selected.ItemCode;
            GetField("PalletInq").Value = selected.HIDEME_PalletID;
            CurrentPallet = new PalletInfoSet { PalletID = selected.HIDEME_PalletID, BinLocation = selected.HIDEME_PalletBin,
                                                PalletItems = new List<PalletItemLookup> {
                                                  new PalletItemLookup { ItemCode = selected.ItemCode,
                                                                         LastReceiptDate = selected.HIDEME_LST_RCPT_D}
                                                }
            };

            await ItemProceedAsync();
          } else {
            // A cancel keeps the current prompt and clears its value.
            DesktopClient.ActivateInputFor(CurrentField.Name);
            CurrentField.Value = string.Empty;
          }
        });
      } catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - PalletItemLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }
    }

    /// <summary>
    /// Toggle the interface dependent on if data was scanned/typed
    /// </summary>
    public virtual void ToggleForGS1() {
      // GS1 mode hides the bin and pallet search prompts while it is on; switching it off restores
      // them under the usual multi-bin and pallet rules.
      _gs1Mode = !_gs1Mode;
      GetField("BinInq").Visible = !_gs1Mode && UseMultiBin;
      GetField("PalletInq").Visible = !_gs1Mode && UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn;

      // The button is looked up only among the current field's actions, so the image and view
      // update only when that field carries the GS1 action. The mode flips regardless.
      var button = CurrentField.Actions.FirstOrDefault(a => a.Name.Contains("GS1 Parse"));
      if (button != null) {
        button.Background = _gs1Mode ? Resources.Tool_GS1_enabled : Resources.Tool_GS1;
        DesktopClient.UpdateView(button.Name, true);
        DesktopClient.ActivateInputFor(CurrentField);
      }
    }

    public virtual void ShowGS1Fields() {
      // Runs only for a fully parsed barcode. Each non-empty component is put into its own
      // read-only field; quantity and weights are shown only when above zero. When the device flag
      // tested first is set, no component field is shown.
      if (GS1Barcode.ParseStatusOK) {

        if (!DeviceSettings.HasJackRabbit) {
          if (!GS1Barcode.SerialShippingContainerCode.IsNullOrEmpty()) {
            CurrentField = GetField("GS1SSCC");
            CurrentField.Value = GS1Barcode.SerialShippingContainerCode;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.ItemCode.IsNullOrEmpty()) {
            CurrentField = GetField("GS1GTIN");
            CurrentField.Value = GS1Barcode.ItemCode;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.Variant.IsNullOrEmpty()) {
            CurrentField = GetField("GS1VARIANT");
            CurrentField.Value = GS1Barcode.Variant;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.Content.IsNullOrEmpty()) {
            CurrentField = GetField("GS1CONTENT");
            CurrentField.Value = GS1Barcode.Content;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.LotCode.IsNullOrEmpty()) {
            CurrentField = GetField("GS1LOT");
            CurrentField.Value = GS1Barcode.LotCode;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.ProdDate.IsNullOrEmpty()) {
            CurrentField = GetField("GS1PRODDATE");
            CurrentField.Value = GS1Barcode.ProdDate;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.PackageDate.IsNullOrEmpty()) {
            CurrentField = GetField("GS1PACKDATE");
            CurrentField.Value = GS1Barcode.PackageDate;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.ExpDate.IsNullOrEmpty()) {
            CurrentField = GetField("GS1EXPDATE");
            CurrentField.Value = GS1Barcode.ExpDate;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.SerialNo.IsNullOrEmpty()) {
            CurrentField = GetField("GS1SERIAL");
            CurrentField.Value = GS1Barcode.SerialNo;
            CurrentField.Visible = true;
          }
          if (GS1Barcode.Quantity > 0) {
            CurrentField = GetField("GS1QTY");
            CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.RelabelDate.IsNullOrEmpty()) {
            CurrentField = GetField("GS1INTERNAL");
            CurrentField.Value = GS1Barcode.RelabelDate;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.AdditionalId.IsNullOrEmpty()) {
            CurrentField = GetField("GS1ADDID");
            CurrentField.Value = GS1Barcode.AdditionalId;
            CurrentField.Visible = true;
          }
          if (!GS1Barcode.CustomerPartId.IsNullOrEmpty()) {
            CurrentField = GetField("GS1CUSTPARTNO");
            CurrentField.Value = GS1Barcode.CustomerPartId;
            CurrentField.Visible = true;
          }
          if (GS1Barcode.WeightLb > 0) {
            CurrentField = GetField("GS1WEIGHTLB");
            CurrentField.ValueAsDecimal = GS1Barcode.WeightLb;
            CurrentField.Visible = true;
          }
          if (GS1Barcode.WeightKg > 0) {
            CurrentField = GetField("GS1WEIGHTKG");
            CurrentField.ValueAsDecimal = GS1Barcode.WeightKg;
            CurrentField.Visible = true;
          }
        }

        // Focus lands on the last component field shown. If none was shown, CurrentField is
        // unchanged.
        DesktopClient.ActivateInputFor(CurrentField);
      }
    }

    #region PalletLookupPaged
    /// <summary>
    /// Handles Pallet Lookup
    /// </summary>
    public override async Task PalletLookupPagedAsync() {
      bool bPopMsg = false;
      string strMsg = string.Empty;

      try {
        // Same pattern as the item lookup: the screen is locked while PalletBindingService loads
        // pages for the typed text, then unlocked before the dialog.
        DesktopClient.LockScreen("Loading... Please wait");

        var stopwatch = Stopwatch.StartNew();

        var searchText = DesktopClient.GetInputText().TrimEnd();

        var service = new PalletBindingService(searchText, _currentWarehouseCode);

        await service.LoadQueuedPages();

        stopwatch.Stop();
        LogWriterClass.WriteLog("ItemInquiry-PalletLookupPaged", $"Time to load items: {stopwatch.ElapsedMilliseconds}ms");

        DesktopClient.UnlockScreen();
        var result = await DesktopClient.ShowBoundPalletLookupAsync("Pallet Lookup", service, "");

        // A cancel only clears the input text.
        if (result == null) {
          DesktopClient.SetInputText(string.Empty);
          return;
        }

        // The chosen pallet goes through the same validation as a typed pallet ID.
        DesktopClient.SetInputText(result.PalletID);
        await this.PalletInqProceedAsync();
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - PalletLookupPaged", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    } // end of PalletLookupPagedAsync()

    /// <summary>
    /// Handles Nested Pallet Lookup
    /// </summary>
    public virtual async Task NestedPalletLookupPaged(string parentPalletID) {
      bool bPopMsg = false;
      string strMsg = string.Empty;

      try {
        DesktopClient.LockScreen("Loading... Please wait");

        var stopwatch = Stopwatch.StartNew();
        // Loads the child pallets of the given parent, with no search text. The dialog is given
        // the parent ID.
        var _service = new PalletBindingService(string.Empty, _currentWarehouseCode);
        await _service.LoadNestedPallets(parentPalletID);

        stopwatch.Stop();
        LogWriterClass.WriteLog("ItemInquiry-NestedPalletLookupPaged", $"Time to load items: {stopwatch.ElapsedMilliseconds}ms");

        DesktopClient.UnlockScreen();
        var result = await DesktopClient.ShowBoundPalletLookupAsync("Pallet Lookup", _service, parentPalletID);

        if (result == null) {
          DesktopClient.SetInputText(string.Empty);
          return;
        }

        // The chosen child is validated as a pallet. If it also has no items, the "NOITEMS" branch
        // opens another nested list one level deeper.
        DesktopClient.SetInputText(result.PalletID);
        await this.PalletInqProceedAsync();
      } catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - NestedPalletLookupPaged", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    } // end of NestedPalletLookupPaged()
    #endregion PalletLookup

    #region LotSerialLookup
    /// <summary>
    /// Handles Lot/Serial Lookup
    /// </summary>
    public override async Task LotSerialLookupAsync() {
      bool bPopMsg = false;
      string strMsg = string.Empty;

      try {
        // The lookup lists lots or serials for the current item, bin and the PalletInq value.
        var strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
        var response = await GetLotSerialLookupAsync();
        // A valuation containing "5" uses the lot list; any other valuation uses the serial list.
        if (CurrentItem.Valuation.Contains("5")) {
          // Rows show on-hand in the current UOM, allocated only in multi-bin warehouses,
          // in-transaction when above zero, and expiry when present. For example, 36 on hand and
          // 12 allocated with factor 12 gives "QtyOnHand: 3\nQtyAllocated: 1". The HIDEME_ columns
          // keep raw figures and the vendor lot and expiry for display after the pick.
          var lots = response.RecordList.Select(s => new {LotNo = s.LotSerialNo,
                                                          DispMemberText = string.Format("QtyOnHand: {0}{1}{2}{3}",
                                                                                  (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
                                                                                  this.UseMultiBin ? string.Format("\nQtyAllocated: {0}",(s.QtyAllocated / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)) : "",
                                                                                  s.QtyInScanning > 0 ? string.Format("\nIn Transactions: {0}",(s.QtyInScanning / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)) : "",
                                                                                  s.ExpDate.IsNullOrEmpty() ? "" : "\nExpiration Date: " + s.ExpDate),
                                                          HIDEME_QtyOnHand = s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                                                          HIDEME_QtyAllocated = s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                                                          HIDEME_QtyInScanning = s.QtyInScanning.ToString(DeviceSettings.DigitPattern),
                                                          HIDEME_VendorLotSn = s.VendorLotSerialNo,
                                                          HIDEME_Expiration = s.ExpDate
                          })
                                                   .Where(l => l.LotNo.ContainsOrStartsWith(strFilter)).ToSortedBindingList();
          
          var selected = await DesktopClient.ShowLookupAsync("Lot Lookup", null, lots);

          if (selected == null) {
            //no option was selected, reset the text box
            DesktopClient.ActivateInputFor(CurrentField.Name);
            return;
          }

          // The lot branch takes its figures straight from the row and does not call
          // LotSerialProceedAsync.
          CurrentLotCode = selected.LotNo.TrimEnd();
          CurrentField.Text = CurrentLotCode;

          this.CurrentField = this.GetField("QtyLotSer");
          this.GetField("QtyLotSer").Label = "Lot Qty";
          // The raw hidden on-hand is divided by the UOM factor for display in the lot quantity
          // field.
          this.CurrentField.Value = (Convert.ToDecimal(selected.HIDEME_QtyOnHand) / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);

          if (this.CurrentPallet != null && !this.CurrentPallet.PalletID.IsNullOrEmpty()) {
            // With a pallet selected, the displayed lot quantity becomes the item's on-hand that
            // printing reports for the pallet.
            this.CurrentItem.QuantityOnHand = this.CurrentField.ValueAsDecimal;
          }
          DisplayQtyAllocated(Convert.ToDecimal(selected.HIDEME_QtyAllocated), Convert.ToDecimal(selected.HIDEME_QtyOnHand), Convert.ToDecimal(selected.HIDEME_QtyInScanning));
          DisplayExtendedItemInfo(selected.HIDEME_VendorLotSn, selected.HIDEME_Expiration);
        } else {
          var serials = response.RecordList.Select(s => new {
                                                              SerialNo = s.LotSerialNo,
                                                              DispMemberText = string.Format("QtyOnHand: {0}{1}{2}{3}",
                                                                                      (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
                                                                                      this.UseMultiBin ? string.Format("\nQtyAllocated: {0}",(s.QtyAllocated / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)) : "",
                                                                                      s.QtyInScanning > 0 ? string.Format("\nIn Transactions: {0}",(s.QtyInScanning / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)) : "",
                                                                                      s.ExpDate.IsNullOrEmpty() ? "" : "\nExpiration Date: " + s.ExpDate),
                                                              HIDEME_QtyOnHand = s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                                                              HIDEME_QtyAllocated = s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                                                              HIDEME_QtyInScanning = s.QtyInScanning.ToString(DeviceSettings.DigitPattern),
                                                              HIDEME_VendorLotSn = s.VendorLotSerialNo,
                                                              HIDEME_Expiration = s.ExpDate
                                                              })
                              .Where(l => l.SerialNo.ContainsOrStartsWith(strFilter)).ToSortedBindingList();
          var oSelectedValue = await DesktopClient.ShowLookupAsync("Serial Lookup", null, serials);

          if (oSelectedValue == null) {
            //no option was selected, reset the text box
            DesktopClient.ActivateInputFor(CurrentField.Name);
            return;
          }

          // A serial pick is stored in CurrentLotCode, which holds either a lot or a serial, and
          // is validated through LotSerialProceedAsync.
          CurrentLotCode = this.CurrentField.Value = oSelectedValue.SerialNo.TrimEnd();
          DesktopClient.SetInputText(CurrentLotCode);
          await LotSerialProceedAsync();
          
          // The label, quantity, allocation and extras are then set again from the picked row,
          // replacing what LotSerialProceedAsync displayed.
          this.GetField("QtyLotSer").Label = "Serial Qty";
          this.GetField("QtyLotSer").Value = (Convert.ToDecimal(oSelectedValue.HIDEME_QtyOnHand) / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
          
          DisplayQtyAllocated(Convert.ToDecimal(oSelectedValue.HIDEME_QtyAllocated), Convert.ToDecimal(oSelectedValue.HIDEME_QtyOnHand), Convert.ToDecimal(oSelectedValue.HIDEME_QtyInScanning));
          DisplayExtendedItemInfo(oSelectedValue.HIDEME_VendorLotSn, oSelectedValue.HIDEME_Expiration);
        }
        
        DesktopClient.PlaySuccess();
        DesktopClient.ActivateInputFor(CurrentField.Name);
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - LotSerialLookup", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    }
    #endregion LotSerialLookup

    /// <summary>
    /// Validates the entered lot or serial number
    /// </summary>
    public override async Task LotSerialProceedAsync() {
      DesktopClient.Announce(true);

      bool bPopMsg = false;
      string strMsg = string.Empty;
      try {
        // The trimmed input is kept on the field before any shortening below.
        string lotSerialNumber = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim().TrimEnd();

        // With the device flag checked here and a valuation containing "6", only the last 15
        // characters are validated. For example, a 20-character scan keeps characters 6 to 20,
        // while a scan of 15 characters or fewer is left unchanged.
        if (DeviceSettings.HasEvnetro_Calnelix && CurrentItem.Valuation.Contains("6")) {
          int length = lotSerialNumber.Length - 15;
          if (length > 0)
            lotSerialNumber = lotSerialNumber.Substring(length);
        }


        var tempResponse = await GetValidateLotSerialResponseAsync(lotSerialNumber);

        // No response gives a lot or serial message depending on the valuation.
        if (tempResponse == null) {
          //item was null, for some reason
          if (CurrentItem.Valuation.Contains("5")) {
            await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating Lot number.", false);
          } else {
            await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating Serial number.", false);
          }
          return;
        }
        // An empty record list is treated as an unknown lot or serial, and the screen is unlocked
        // before returning.
        if (tempResponse.RecordList.Count == 0) {
          if (CurrentItem.Valuation.Contains("5")) {
            await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Lot number.",false);
          } else {
            await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Serial number.",false);
          }
          DesktopClient.UnlockScreen();
          return;
        }
        if (tempResponse.ErrorDescription != null && !string.IsNullOrEmpty(tempResponse.ErrorDescription)) {
          await DesktopClient.ShowMessageBoxAsync("Error", tempResponse.ErrorDescription,false);
          return;
        }

        DesktopClient.PlaySuccess();

        LogWriterClass.WriteLog("ItemInquiryLite - LotSerialProceed", string.Format("LotSerial : {0}, QtyOnHand : {1}", DesktopClient.GetInputText().TrimEnd(), tempResponse.RecordList[0].QtyOnHand.ToString(DeviceSettings.DigitPattern)), string.Empty);

        // CurrentLotCode takes the full input text, not the shortened number sent for validation.
        this.CurrentLotCode = DesktopClient.GetInputText().TrimEnd();

        // Highlighting is turned off on the lot/serial box before focus moves to the read-only
        // quantity field.
        this.CurrentField.TextBox.KeepHighlight = false;
        this.CurrentField = this.GetField("QtyLotSer");

        // "5" is tested before "6", so a valuation containing both is labelled as a lot.
        if (CurrentItem.Valuation.Contains("5")) {
          this.GetField("QtyLotSer").Label = "Lot Qty";
        } else if (CurrentItem.Valuation.Contains("6")) {
          this.GetField("QtyLotSer").Label = "Serial Qty";
        }

        // With a pallet selected, the item's on-hand becomes this lot's raw quantity, which
        // printing reports as the pallet quantity.
        if (this.CurrentPallet != null && !this.CurrentPallet.PalletID.IsNullOrEmpty()) {
          this.CurrentItem.QuantityOnHand = tempResponse.RecordList[0].QtyOnHand;
        }

        // The lot or serial quantity is shown in the current UOM, and allocation, availability,
        // vendor lot and expiry follow from the same record.
        this.CurrentField.Value = (tempResponse.RecordList[0].QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
        DisplayQtyAllocated(tempResponse.RecordList[0].QtyAllocated, tempResponse.RecordList[0].QtyOnHand, tempResponse.RecordList[0].QtyInScanning);
        DisplayExtendedItemInfo(tempResponse.RecordList[0].VendorLotSerialNo, tempResponse.RecordList[0].ExpDate);

        // With the device flag checked here and a valuation containing "6", the record's three
        // user-defined values are copied onto the current item.
        if (DeviceSettings.HasMibetro && CurrentItem.Valuation.Contains("6")) {
          CurrentItem.UDF_1 = tempResponse.RecordList[0].UDF_1;
          CurrentItem.UDF_2 = tempResponse.RecordList[0].UDF_2;
          CurrentItem.UDF_3 = tempResponse.RecordList[0].UDF_3;
        }
        DesktopClient.ActivateInputFor(CurrentField.Name);

      } catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - LotSerialProceed", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    }

    /// <summary>
    /// Finds the next appropriate field
    /// </summary>
    public virtual Field FindNextInputField() {
      // The valuation string chooses the next prompt: containing "5" gives Lot, otherwise
      // containing "6" gives Serial, and anything else gives Quantity. For example, a valuation of
      // "5" sends the user to Lot.
      if (CurrentItem.Valuation.Contains("5")) {
        return GetField("Lot");
      } else if (CurrentItem.Valuation.Contains("6")) {
        return GetField("Serial");
      } else {
        return GetField("Quantity");
      }
    }

    /// <summary>
    /// Set Print Object
    /// </summary>
    protected virtual void AddPrintDataToCache() {
      // Each call starts a new cache. Printer director, printer name and label file come from the
      // user's WMS profile, trimmed, and LabelsQty starts at zero.
      this.ITPrintData = new ITPrintData();
      this.ITPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.InvPrintDirectorID.NullToEmptyString().TrimEnd(); 
       
      this.ITPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.InvPrinterName.NullToEmptyString().TrimEnd();
      this.ITPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.InvLabelFileName.NullToEmptyString().TrimEnd();
      this.ITPrintData.LabelsQty = 0;

      this.ITPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.TrimEnd();
      this.ITPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();

      this.ITPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
       
      // Item, UOM, bin and lot fall back to empty strings. The quantity comes from the Quantity
      // field, not the lot/serial quantity field.
      this.ITPrintData.ItemCode = this.CurrentItem.ItemCode ?? string.Empty;
      this.ITPrintData.ItemDescription = this.CurrentItem.ItemCodeDesc ?? string.Empty;
      this.ITPrintData.UOM = this.CurrentUOM ?? string.Empty;
      this.ITPrintData.BinLocation = this.CurrentBinCode ?? string.Empty;
      this.ITPrintData.LotSerial = this.CurrentLotCode ?? string.Empty;
      this.ITPrintData.Quantity = GetField("Quantity").ValueAsDecimal;

      // Pallet fields are filled only when a pallet is selected. The pallet quantity is the item's
      // on-hand, which the bin and lot steps override for pallets.
      if (CurrentPallet != null) {
        ITPrintData.PalletNo = CurrentPallet.PalletID;
        if (CurrentItem != null) {
          ITPrintData.PalletItem = CurrentItem.ItemCode.NullToEmptyString();
          ITPrintData.PalletQty = CurrentItem.QuantityOnHand;
        }
      }
    } // end of protected virtual void AddPrintDataToCache()
    /// <summary>
    /// Shows the Quantity Allocated and In Transaction, and displays the Quantity Available
    /// </summary>
    /// <param name="qtyAlloc">Quantity Allocated for the current Item</param>
    protected virtual void DisplayQtyAllocated(decimal qtyAlloc, decimal qtyOnHand, decimal qtyScanned) {
      var allocField = GetField("QuantityAlloc");
      if (allocField != null) {
        // Allocation is shown only in multi-bin warehouses and otherwise cleared to empty text.
        allocField.Text = allocField.Value = (UseMultiBin ? (qtyAlloc / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern) : string.Empty);
        allocField.Visible = UseMultiBin;
      }
      var scannedField = GetField("QuantityScanned");
      // In-transaction quantity is shown only when above zero.
      scannedField.Value = (qtyScanned / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
      scannedField.Visible = (qtyScanned > 0);
      // Availability is computed from raw figures and converted only for display. For example, 100
      // on hand, 30 allocated and 10 in transactions leaves 60, which shows as 12 with a factor of
      // 5.
      DisplayQtyAvailable(qtyOnHand - qtyAlloc - qtyScanned);
    }
    protected virtual void DisplayQtyAvailable(decimal qtyAvail) {
      var allocField = GetField("QuantityAvail");
      // Outside multi-bin warehouses the available field is hidden and its value left unchanged.
      if (UseMultiBin) {
        allocField.Value = (qtyAvail / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
        allocField.Visible = true;
      } else {
        allocField.Visible = false;
      }
    }
    /// <summary>
    /// This displays all the extended Item Information based on user's profile.
    /// </summary>
    protected virtual void DisplayExtendedItemInfo(string vendorLotSn = "", string expDate = "") {
      // Each field is driven by one WMS profile flag, and the date and lot fields also need a
      // non-empty value. Fields are only ever made visible here; ResetAllFields is what hides them
      // again.
      try {
        if (!CurrentItem.LastPhysCountDate.IsNullOrEmpty() && DeviceSettings.CurrentUser.WMSProfile.DisplayLastPhysicalCountDate) {
          GetField("LastPhysCountDate").Value = CurrentItem.LastPhysCountDate;
          GetField("LastPhysCountDate").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayReorderPointQty) {
          // Reorder point and quantity in shipping are shown as stored, not divided by the UOM
          // factor.
          GetField("ReorderPointQty").ValueAsDecimal = CurrentItem.ReorderPointQty;
          GetField("ReorderPointQty").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayQuantityOnPurchaseOrder) {
          // PO, SO and back-order quantities are divided by the current UOM factor like the other
          // quantities.
          GetField("QtyOnPO").Value = (CurrentItem.QuantityOnPO / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
          GetField("QtyOnPO").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayQuantityOnSalesOrder) {
          GetField("QtyOnSO").Value = (CurrentItem.QuantityOnSO / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
          GetField("QtyOnSO").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayQuantityOnBackOrder) {
          GetField("QtyOnBO").Value = (CurrentItem.QuantityOnBO / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
          GetField("QtyOnBO").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayAverageCost) {
          // The "0.#0" format always shows two decimals, so 12.5 shows as 12.50 and 3 as 3.00.
          GetField("AverageCost").Value = CurrentItem.AverageUnitCost.ToString("0.#0");
          GetField("AverageCost").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayQuantityInShipping) {
          GetField("QtyInShipping").ValueAsDecimal = CurrentItem.QuantityInShipping;
          GetField("QtyInShipping").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplaySalesUnitOfMeasure) {
          GetField("SalesUOM").Value = CurrentItem.SalesUnitOfMeasure;
          GetField("SalesUOM").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayPurchaseUnitOfMeasure) {
          GetField("PurchaseUOM").Value = CurrentItem.PurchaseUnitOfMeasure;
          GetField("PurchaseUOM").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayStandardUnitPrice) {
          GetField("StdUnitPrice").Value = CurrentItem.StandardUnitPrice.ToString("0.#0");
          GetField("StdUnitPrice").Visible = true;
        }
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayStandardUnitCost) {
          GetField("StdUnitCost").Value = CurrentItem.StandardUnitCost.ToString("0.#0");
          GetField("StdUnitCost").Visible = true;
        }
        if (!vendorLotSn.IsNullOrEmpty() && DeviceSettings.CurrentUser.WMSProfile.DisplayVendorLotSerialNo) {
          GetField("VendorLotSn").Value = vendorLotSn;
          GetField("VendorLotSn").Visible = true;
        }
        if (!expDate.IsNullOrEmpty() && DeviceSettings.CurrentUser.WMSProfile.DisplayExpirationDate) {
          GetField("ExpDate").Value = expDate;
          GetField("ExpDate").Visible = true;
        }
        if (!CurrentItem.LastSoldDate.IsNullOrEmpty() && DeviceSettings.CurrentUser.WMSProfile.DisplayLastSoldDate) {
          GetField("LastSoldDate").Value = CurrentItem.LastSoldDate;
          GetField("LastSoldDate").Visible = true;
        }
        
        // With a pallet selected, the last receipt date comes from the matching PalletItems entry,
        // such as the one PalletItemLookupAsync builds. Otherwise it comes from the item itself.
        if (DeviceSettings.CurrentUser.WMSProfile.DisplayLastReceiptDate) {
          if (CurrentPallet != null) {
            var item = CurrentPallet.PalletItems.FirstOrDefault(i => i.ItemCode == CurrentItem.ItemCode && !i.LastReceiptDate.IsNullOrEmpty());
            if (item != null) {
              GetField("LastReceiptDate").Value = item.LastReceiptDate;
              GetField("LastReceiptDate").Visible = true;
            }
          } else if (!CurrentItem.LastReceiptDate.IsNullOrEmpty()) {
            GetField("LastReceiptDate").Value = CurrentItem.LastReceiptDate;
            GetField("LastReceiptDate").Visible = true;
          }
        }

        // The view is scrolled back to the top once the extra fields are shown.
        ScrollToTop();
      }
      catch (Exception) {
      }
    }

    protected virtual async Task DoShowItemPalletLookupAsync() {
      bool bPopMsg = false;
      string strMsg = string.Empty;
      try {

        // Rows show bin, total quantity and allocated quantity per pallet. Bin is kept hidden so
        // the same pallet ID in two bins stays distinguishable.
        var pallets = _Pallets.Select(s => new { Pallet = s.PalletID.NullToEmptyString(),
                                                  HIDEME_BinLocation = s.BinLocation.NullToEmptyString(),
                                                  DispMemberText = string.Format("Bin: {0}\nQuantity: {1}\nAllocated: {2}"
                                                                                , s.BinLocation, s.TotalQty.ToString(DeviceSettings.DigitPattern)
                                                                                , s.TotalQtyAllocated.ToString(DeviceSettings.DigitPattern))
                                                })
                              .ToList();
        
        // The dialog offers OK and Cancel buttons.
        var selected = await DesktopClient.ShowLookupAsync("Pallet Lookup", null, pallets.ToSortedBindingList(), null, null, new LookupButtons(LookupButtons.Config.OKCancel));
        if (selected != null) {
          // The pick is matched on both pallet ID and bin. A pallet with no item list is treated
          // as empty.
          var items = _Pallets.First(plt => plt.PalletID.Equals(selected.Pallet) && plt.BinLocation.Equals(selected.HIDEME_BinLocation)).PalletItems ?? new List<PalletItemLookup>();
          // CurrentPallet is rebuilt with only its ID and bin, and PalletInq now holds that ID.
          CurrentPallet = new PalletInfoSet() { PalletID = selected.Pallet, BinLocation = selected.HIDEME_BinLocation };
          GetField("PalletInq").Value = CurrentPallet.PalletID;
          GetField("PalletInq").Visible = true;

          // A pallet holding only the current item goes straight to the bin step. For example, a
          // single entry "A100" while viewing A100 skips the item list; anything else shows the
          // pallet's items.
          if (items.Count == 1 && items[0].ItemCode == this.CurrentItem.ItemCode) {
            SetInputAfterItem();
          } else {
            await this.DoShowNestedPalletItemsLookupAsync(items);
          }
        } else {
          CurrentField.Value = string.Empty;
          DesktopClient.ActivateInputFor(CurrentField.Name);
        }
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - DoShowItemPalletLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    }

    protected virtual async Task DoShowNestedPalletItemsLookupAsync(List<PalletItemLookup> items) {
      bool bPopMsg = false;
      string strMsg = string.Empty;
      try {
        // Rows show each pallet item's quantity and allocation in raw units.
        var palletItems = items.Select(s => new {
          Item = s.ItemCode.NullToEmptyString(),
          DispMemberText = string.Format("Quantity: {0}\nAllocated: {1}",
                                         s.QuantityOnHand.ToString(DeviceSettings.DigitPattern),
                                         s.QuantityAllocated.ToString(DeviceSettings.DigitPattern))
        })
                               .ToList();

        // Back and Cancel both return null here.
        var selectedNested = await DesktopClient.ShowLookupAsync("Item Lookup", null, palletItems.ToSortedBindingList(), null, null, new LookupButtons(LookupButtons.Config.BackCancel));

        if (selectedNested != null) {
          // A different item restarts the inquiry on it. ResetAllFields clears CurrentPallet, so
          // the new item is validated without the pallet picked in the previous list.
          if (selectedNested.Item != CurrentItem?.ItemCode) {
            ResetAllFields();
            CurrentField = GetField("Item");
            DesktopClient.SetInputText(selectedNested.Item);
            CurrentField.Value = selectedNested.Item;
            DesktopClient.SetInputText(selectedNested.Item);
            await this.ItemProceedAsync();
          } else {
            // The same item simply continues to the bin step with the pallet just chosen.
            SetInputAfterItem();
          }
        } else {
          ResetAllFields();
          // Back has been selected
        }
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - DoShowNestedPalletItemsLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
        bPopMsg = true;
        strMsg = ex.Message;
      }

      if (bPopMsg) {
        await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false);
      }
    }
    #region Data Retrieval Methods

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    private async Task<Lookup<UtilWarehouseLookup>> GetWarehouseLookupAsync() {
      // Starts from an empty record list so that, if the request throws, the caller gets an empty
      // lookup rather than an exception.
      Lookup<UtilWarehouseLookup> oResponse = new Lookup<UtilWarehouseLookup> {
        RecordList = new List<UtilWarehouseLookup>()
      };

      try {
        oResponse = await DesktopClient.GetJsonAsync<Lookup<UtilWarehouseLookup>>(string.Format("ItemInquiry/WarehouseLookup?companyCode={0}", DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()), "Please wait. Loading Warehouses...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetWarehouseLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of private Task<Lookup<UtilWarehouseLookup>> GetWarehouseLookupAsync()

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    private async Task<ResponseSet> GetValidateWarehouseResponseAsync() {
      ResponseSet oResponse = new ResponseSet();

      try {
        // Sends the current warehouse and company to the validation endpoint. On an exception the
        // empty ResponseSet created above is returned.
        oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("ItemInquiry/ValidateWarehouse?warehouseCode={0}&companyCode={1}", _currentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), "Please wait. Validating warehouse...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetValidateWarehouseResponseAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of private Task<ResponseSet> GetValidateWarehouseResponseAsync()

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    protected virtual async Task<Lookup<ItemLookup>> GetItemLookupAsync() {
      // This fallback object is created without a RecordList, unlike most of the other request
      // helpers here.
      Lookup<ItemLookup> oResponse = new Lookup<ItemLookup>();

      try {
        oResponse = await DesktopClient.GetJsonAsync<Lookup<ItemLookup>>(string.Format("ItemInquiry/ItemLookup?warehouseCode1={0}&companyCode={1}", _currentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), "Please wait. Loading Items...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetItemLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of protected virtual async Task<Lookup<ItemLookup>> GetItemLookupAsync()

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    protected virtual async Task<Lookup<ItemInfoSet>> GetValidateItemResponseAsync(string itemCode) {
      // Validates without an alias by sending an empty alias code.
      return await this.GetValidateItemResponseAsync(itemCode, "");
    }

    protected virtual async Task<Lookup<ItemInfoSet>> GetValidateItemResponseAsync(string itemCode, string aliasItemCode) {
      Lookup<ItemInfoSet> oResponse = new Lookup<ItemInfoSet> {
        RecordList = new List<ItemInfoSet>()
      };

      try {
        // Sends the item, warehouse, company and alias codes. On an exception the empty record
        // list created above is returned.
        oResponse = await DesktopClient.GetJsonAsync<Lookup<ItemInfoSet>>(string.Format("ItemInquiry/ValidateItem?itemCode={0}&warehouseCode={1}&companyCode={2}&aliasItemCode={3}", itemCode.ToUrlFriendly(), _currentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), aliasItemCode.ToUrlFriendly()), "Please wait. Validating Item...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetValidateItemResponseAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of protected virtual async Task<Lookup<ItemInfoSet>> GetValidateItemResponseAsync()

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    protected virtual async Task<Lookup<BinQtyAllocated>> GetBinLookupAsync() {
      Lookup<BinQtyAllocated> oResponse = new Lookup<BinQtyAllocated> {
        RecordList = new List<BinQtyAllocated>()
      };

      try {
        // Lists the item's bins with their on-hand, allocated and in-scanning quantities.
        string partialUrl = string.Format("ItemInquiry/BinLookup?itemCode={0}&warehouseCode={1}&companyCode1={2}", CurrentItem.ItemCode.ToUrlFriendly(), _currentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString());
        // The GS1 lot or serial filter is added only when the server reports a version above this
        // threshold. The lot code and serial number are encoded and joined into one lotSerialNo
        // parameter.
        if (DesktopClient.ConnectItVersion() > 18.0413) {
          if (this.GS1Barcode != null) {
            if (!this.GS1Barcode.LotCode.IsNullOrEmpty() || !this.GS1Barcode.SerialNo.IsNullOrEmpty()) {
              partialUrl += string.Format("&lotSerialNo={0}", (ExtensionMethod.ToUrlFriendly(this.GS1Barcode.LotCode) + ExtensionMethod.ToUrlFriendly(this.GS1Barcode.SerialNo)));
            }
          }
        }

        // With the profile option set, bins holding zero quantity are also returned. Formatting
        // with an empty argument array leaves the text unchanged.
        if (DeviceSettings.CurrentProfile.HasOptionKey("INQ_ZERO_QUANTITY_BINS")) {
          partialUrl += string.Format("&showZeroQtyBins=true", Array.Empty<object>());
        }

        oResponse = await DesktopClient.GetJsonAsync<Lookup<BinQtyAllocated>>(partialUrl, "Please wait. Loading Bin locations...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetBinLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of protected virtual async Task<Lookup<BinQtyAllocated>> GetBinLookupAsync()

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    protected virtual async Task<Lookup<BinQtyAllocated>> GetValidateBinResponseAsync(string binCode) {
      Lookup<BinQtyAllocated> oResponse = new Lookup<BinQtyAllocated> {
        RecordList = new List<BinQtyAllocated>()
      };

      try {
        // The pallet parameter is empty when no pallet is selected, so the server validates the
        // bin for the loose item.
        string tempURLString = string.Format("ItemInquiry/ValidateBin?binID={0}&warehouseCode={1}&itemCode={2}&palletID={3}&companyCode={4}"
                                            , binCode.ToUrlFriendly(), _currentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(),
                                            CurrentPallet == null ? "" : CurrentPallet.PalletID.ToUrlFriendly(),
                                            DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly());
        // A lot or serial from the last GS1 scan narrows the returned quantity. Null parts become
        // empty strings before encoding.
        if (this.GS1Barcode != null) {
          if (!this.GS1Barcode.LotCode.IsNullOrEmpty() || !this.GS1Barcode.SerialNo.IsNullOrEmpty()) {
            tempURLString += string.Format("&lotSerialNo={0}", (GS1Barcode.LotCode.NullToEmptyString().ToUrlFriendly() + GS1Barcode.SerialNo.NullToEmptyString().ToUrlFriendly()));
          }
        }
        oResponse = await DesktopClient.GetJsonAsync<Lookup<BinQtyAllocated>>(tempURLString, "Please wait. Validating Bin...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetValidateBinResponseAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of protected virtual async Task<Lookup<BinQtyAllocated>> GetValidateBinResponseAsync()

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    protected virtual async Task<Lookup<UtilLotSnLookup>> GetLotSerialLookupAsync() {
      Lookup<UtilLotSnLookup> oResponse = new Lookup<UtilLotSnLookup> {
        RecordList = new List<UtilLotSnLookup>()
      };

      try {
        var message = string.Empty;
        // The pallet filter comes from the PalletInq field's Value rather than CurrentPallet, so
        // it matches what the screen shows.
        var partialUrl = string.Format("ItemInquiry/LotSnLookup?warehouseCode={0}&itemCode={1}&binCode={2}&palletID={3}&companyCode={4}", _currentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(), CurrentBinCode.ToUrlFriendly(), GetField("PalletInq").Value.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());

        // Only the progress message depends on valuation; the request itself is the same for lots
        // and serials.
        if (CurrentItem.Valuation.Contains("5"))
          message = "Please wait. Loading Lot numbers...";
        else
          message = "Please wait. Loading Serial numbers...";

        oResponse = await DesktopClient.GetJsonAsync<Lookup<UtilLotSnLookup>>(partialUrl, message);

      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetLotSerialLookupAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of protected virtual async Task<Lookup<UtilLotSnLookup>> GetLotSerialLookupAsync()

    /// <summary>
    /// Gets the response based off the filters for warehouse
    /// </summary>
    protected virtual async Task<Lookup<LotSerialQty>> GetValidateLotSerialResponseAsync(string lotSerialNo) {
      Lookup<LotSerialQty> oResponse = new Lookup<LotSerialQty>();

      try {
        string message = string.Empty;
        // Sends the current bin, item, lot or serial and the PalletInq value. An empty pallet is
        // sent when that field is missing.
        var partialUrl = string.Format("ItemInquiry/ValidateLotSerial?binCode={0}&warehouseCode={1}&itemCode={2}&lotSerialNo={3}&palletID={4}&companyCode={5}", CurrentBinCode.ToUrlFriendly(), _currentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(), lotSerialNo.ToUrlFriendly(), GetField("PalletInq")==null?"":GetField("PalletInq").Value.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());

        if (CurrentItem.Valuation.Contains("5")) {
          message = "Please wait. Validating Lot numbers...";
        }
        else {
          message = "Please wait. Validating Serial numbers...";
        }

        oResponse = await DesktopClient.GetJsonAsync<Lookup<LotSerialQty>>(partialUrl, message);


      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - GetValidateLotSerialResponseAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of protected virtual async Task<Lookup<LotSerialQty>> GetValidateLotSerialResponseAsync()

    protected virtual async Task<Lookup<PalletInfoSet>> ValidatePalletAsync(string palletID) {
      Lookup<PalletInfoSet> oResponse = new Lookup<PalletInfoSet> {
        RecordList = new List<PalletInfoSet>()
      };

      try {
        // Sends the warehouse, pallet ID and company. On an exception the empty record list
        // created above is returned, and PalletInqProceedAsync reports that as an invalid pallet.
        oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(string.Format("ItemInquiry/ValidatePallet?warehouseCode={0}&palletID={1}&companyCode={2}", _currentWarehouseCode.ToUrlFriendly(), palletID.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), "Please wait. Validating Pallet...");
      }
      catch (Exception ex) {
        LogWriterClass.WriteLog("ItemInquiryLite - ValidatePalletAsync", string.Format("Error raised: {0}", ex.Message), string.Empty);
      }

      return oResponse;
    } // end of protected virtual Task<Lookup<PalletInfoSet>> ValidatePalletAsync(string palletID)

    #endregion Data Retrieval Methods

    protected void SetInputToPallet() {
      // Starts a pallet-first search. Every field except Warehouse is emptied and hidden, though
      // Text is left as it was.
      Fields.ForEach(f => {
        if (!f.Name.Equals("Warehouse")) {
          f.Value = string.Empty;
          f.Visible = false;
        }
      });
      // Item and BinInq are left visible and empty so the user can still switch search mode.
      // PalletInq becomes the current, empty prompt.
      GetField("Item").Value = GetField("BinInq").Value = string.Empty;
      GetField("Item").Visible = GetField("BinInq").Visible = true;
      CurrentField = GetField("PalletInq");
      CurrentField.Value = string.Empty;
      CurrentField.Visible = true;
      CurrentPallet = null;
    }
  protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e) {
    // The handler detaches itself so each print request handles exactly one closing. It then drops
    // the print cache and returns focus to the current field.
    DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
    ITPrintData = null;
    DesktopClient.ActivateInputFor(CurrentField);
  }
  #endregion Virtual Section
  public override void EvtetroApplicationClosing(object sender, CancelEventArgs e) {
  // Detaches from the running application's closing event as well as this instance's events,
  // matching the subscriptions made in Init.
  DesktopClient.CurrentApplication.OnEvtetroApplicationClosing -= EvtetroApplicationClosing;
  OnEvtetroApplicationClosing -= EvtetroApplicationClosing;
  OnInputFieldChanged -= ItemInquiryLite_OnInputFieldChanged;
}

  protected virtual void ItemInquiryLite_OnInputFieldChanged(object sender, FieldChangedEventArgs e) {
    // Compares list positions. A requested field at or before the current one means the user moved
    // back, and the first switch resets state. A later field means moving forward, where only
    // visibility and the pallet flag change. For example, moving from Bin back to Item takes the
    // first switch's Item case.
    if (Fields.IndexOf(e.CurrentField) >= Fields.IndexOf(e.RequestedField)) {
      switch (e.RequestedField.Name) {
        // Moving back to BinInq drops the pallet. In multi-bin warehouses the visible fields are
        // adjusted in OneByOne mode, then the mode is set to All and an empty BinInq prompt is
        // offered.
        case "BinInq":
          _PalletFieldActivated = false;
          CurrentPallet = null;
          if (UseMultiBin) {
            CurrentField = GetField("BinInq");
            DesktopClient.CurrentApplication.Mode = ApplicationMode.OneByOne;
            if (DeviceSettings.CurrentCompany.PalletSetup.PalletOn) {
              AdjustVisibleFields("PalletInq");
            }
            else {
              AdjustVisibleFields("BinInq");
            }
            DesktopClient.CurrentApplication.Mode = ApplicationMode.All;
            GetField("BinInq").Visible = true;
            GetField("PalletInq").ReadOnly = false;
            this.CurrentField.Value = string.Empty;
          }
          break;
        case "PalletInq":
          // Only the first move into PalletInq resets the screen for a pallet search; the flag
          // stops a repeat while the user is still on it.
          if (UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn && !_PalletFieldActivated) {
            SetInputToPallet();
            _PalletFieldActivated = true;
            DesktopClient.ActivateInputFor(this.CurrentField);
            return;
          }
          break;
        case "Item":
          // Moving back to Item drops the pallet and restores the search prompts under the usual
          // multi-bin and pallet rules. Mode ends as All only in multi-bin warehouses and
          // otherwise stays OneByOne.
          _PalletFieldActivated = false;
          CurrentPallet = null;
          this.CurrentField = GetField("Item");
          DesktopClient.CurrentApplication.Mode = ApplicationMode.OneByOne;
          AdjustVisibleFields("Item");
          GetField("BinInq").Visible = UseMultiBin;
          GetField("PalletInq").Visible = (UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn);
          GetField("PalletInq").ReadOnly = false;
          if (UseMultiBin) {
            DesktopClient.CurrentApplication.Mode = ApplicationMode.All;
          }
          this.CurrentField.Value = string.Empty;
          break;
        default:
          _PalletFieldActivated = false; // Reset data flow field
          // Any other field moved back to puts the application in OneByOne mode.
          DesktopClient.CurrentApplication.Mode = ApplicationMode.OneByOne;
          break;
      }
    } else {
      switch (e.RequestedField.Name) {
        // Moving forward to BinInq shows both search prompts and clears the current field in
        // multi-bin warehouses.
        case "BinInq":
          _PalletFieldActivated = false; // Reset data flow field
          if (UseMultiBin) {
            GetField("BinInq").Visible = UseMultiBin;
            GetField("PalletInq").Visible = (UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn);
            this.CurrentField.Value = string.Empty;
            DesktopClient.CurrentApplication.Mode = ApplicationMode.All;
          }
          break;
        case "PalletInq":
          // Moving forward to PalletInq behaves as moving back does, except that there is no early
          // return.
          if (UseMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn && !_PalletFieldActivated) {
            SetInputToPallet();
            _PalletFieldActivated = true;
            DesktopClient.ActivateInputFor(this.CurrentField);
          }
          break;
        default:
          _PalletFieldActivated = false; // Reset data flow field
          break;
      }
    }

  }
  #endregion Methods
}
}
