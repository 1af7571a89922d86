/*
 * The page builds the shared screen layout for scanning screens. It stacks a header, a thin
 * connection-status strip, a scrolling list of input panels, an info bar, a toolbar or tool grid
 * and a busy indicator in one grid, and lays an overflow menu over that grid. It also holds
 * per-transaction state such as bin, lot, serial, unit of measure and document numbers. The order
 * of the Fields list drives a step-by-step prompt flow: Init shows fields up to a starting one,
 * and AdjustVisibleFields hides and clears every field after the current one. The scan-each
 * toggles switch between counting each scan and normal quantity entry, updating the QtyScanned
 * field and the toolbar icon through DesktopClient.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Evtetro.WMS.Desktop.Classes;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;
using static Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop {
    public partial class EvtetroApplication : MyContentPage {
        /// <summary>
        /// Preloaded with five empty entries, so indexes 0 to 4 are valid before any serial has
        /// been recorded.
        /// </summary>
        protected List<string> LastSerials = new List<string>
                                                {"", "", "", "", ""};

        private int maxLastSerials = 3;
        private int _lotFieldLength = 15;
        private int _serialFieldLength = 15;

        protected string CurrentAliasCode = "";
        protected string CurrentBinCode = "";
        protected string CurrentLotCode = "";
        protected string CurrentSerial = "";

        protected string CurrentUOM = "EACH";
        /// <summary>
        /// Defaults to EACH with every conversion factor at one, so quantities pass through
        /// unchanged; Init replaces this with a default-constructed UnitOfMeasure rather than
        /// restoring these values.
        /// </summary>
        protected UnitOfMeasure _CurrentUOM = new UnitOfMeasure {
            UOM = "EACH",
            UOMType = UnitOfMeasure.Type.Standard,
            ConversionFactor = decimal.One,
            DisplayConversion = decimal.One,
            PopulateConversion = decimal.One,
        };
        public string CurrentCountCard = "";

        protected string CurrentQuantity = "";
        protected string ShipperId = "";
        protected string BatchNo = "";
        protected string SONumber = "";
        protected string TrxOrderNumber = "";
        protected string RMANumber = "";
        protected string LineKey = "";
        protected string PackageNo = "";

        /// <summary>
        /// The item code last seen by SetCurrentItem in scan-each-item mode; comparing against it
        /// decides whether the scanned counters reset. It is stored through NullToEmptyString, so
        /// it never holds null once set.
        /// </summary>
        protected string _previousItemCode = string.Empty;

        /// <summary>
        /// Passed by the one-argument AdjustVisibleFields overloads, but the three-argument
        /// overload reassigns its ignore list before reading it, so this list's contents do not
        /// change the outcome.
        /// </summary>
        private List<string> _ignoreList = new List<string>();

        protected SortableBindingList<ShipperLookup> Shippers =
            new SortableBindingList<ShipperLookup>();

        public string LandedCostNo = string.Empty;

        public string PutAwayListNo = string.Empty;

        public string PreviousItemCode = string.Empty;
        /// <summary>
        /// A field's position in this list is its prompt order; Init and AdjustVisibleFields use
        /// IndexOf positions to decide which fields to show, hide or clear.
        /// </summary>
        public List<Field> Fields = new List<Field> ();
        public List<FieldAction> Actions = new List<FieldAction>();

        // This is the command that this screen is allowed to issue
        public string PostUrl = string.Empty;

        public RangeOfSerialNumbers SerialRange = new RangeOfSerialNumbers();

        public ObservableCollection<InputPanel> TableSectionList = new ObservableCollection<InputPanel>();

        /// <summary>
        /// Replaced by CreateListView during construction; GetField searches this instance's
        /// children for a panel whose StyleId is "panel" plus the field name.
        /// </summary>
        public InputPanelListView TableListView = new InputPanelListView();

        private Grid _toolGrid = new Grid();

        /// <summary>
        /// The "Launcher" key gets a launcher-style content grid and the toolbar; other screens get
        /// the tool grid only when a scanner is attached or the key is "Login". The grids and the
        /// toolbar are created before anything is added to _mainGrid.
        /// </summary>
        public EvtetroApplication(string title, string key, ApplicationMode mode) {
            _headerGrid = CreateHeaderGrid(this);
            _mainGrid = CreateContentGrid(this, key == "Launcher");
            _toolBar = CreateToolBar(this);

            // used instead of DesktopClient.ToolGrid
            _toolGrid = CreateToolGrid(this);

            // When the last child leaves the tool grid, the toolbar row collapses to zero height
            // so no empty band remains; the row-count check skips grids that have fewer rows than
            // RowIndexToolbar.
            _toolGrid.ChildRemoved += (sender, e) => {
                var rows = _mainGrid.RowDefinitions;
                if (!_toolGrid.Children.Any()) {
                    if (rows.Count - 1 >= RowIndexToolbar) {
                        rows[RowIndexToolbar].Height = new GridLength(0);
                    }
                }
            };

            // Adding any child restores the toolbar row to a fixed height of 30, whether or not it
            // was collapsed.
            _toolGrid.ChildAdded += (sender, e) => {
                var rows = _mainGrid.RowDefinitions;
                if (rows.Count - 1 >= RowIndexToolbar) {
                    rows[RowIndexToolbar].Height = new GridLength(30);
                }
            };

            InfoBar = CreateInfoBar(this);
            var statusStrip = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 5
            };
            // The binding resolves against BindingContext, which is set to
            // DesktopClient.AppHeaderModel further down, so the strip colour follows that model's
            // ConnectionBackColor.
            statusStrip.SetBinding(VisualElement.BackgroundColorProperty, "ConnectionBackColor");

            // Must run before the grid additions below, because it is what creates _scrollview.
            CreateListView();

            _mainGrid.Children.Add(_headerGrid, 0, RowIndexHeader);
            // Row 1 holds the status strip, between the header and the body.
            _mainGrid.Children.Add(statusStrip, 0, 1);
            _mainGrid.Children.Add(_scrollview, 0, RowIndexBody);


            // Spans column 0 only and runs from RowIndexInfoBar up to, but not including, row 4.
            _mainGrid.Children.Add(InfoBar, 0, 1, RowIndexInfoBar, 4);

            if (key == "Launcher") {
                _mainGrid.Children.Add(_toolBar, 0, RowIndexToolbar);
            } else {
                if (DesktopClient.IsScannerAttached || key == "Login")
                    _mainGrid.Children.Add(_toolGrid, 0, RowIndexToolbar);
            }

            
            // If we use a method call https://bugzilla.xamarin.com/show_bug.cgi?id=37920 comes up
            // It seems that we cannot activate this indicator if it was created before the dialog
            // was opened.
            Indicator = new ActivityIndicator {
                IsVisible = false,
                IsRunning = false,
                Color = Color.Accent,
                BackgroundColor = Color.Transparent,
                Scale = (Device.RuntimePlatform != "iOS") ? 0.25 : 1,
            };

            // Placed in row 2, sharing that cell with whatever else the content grid places there.
            _mainGrid.Children.Add(Indicator, 0, 2);


            // The title goes onto the shared header model before that model becomes the binding
            // context, so the header shows it at once.
            DesktopClient.AppHeaderModel.Title = title;
            BindingContext = DesktopClient.AppHeaderModel;
            Title = title;

            // Mode set here is read later: Stateless turns AdjustVisibleFields into a no-op, and
            // OneByOne makes Init hide the later fields.
            Key = key;
            Mode = mode;

            // Both the grid and the overflow menu fill the whole layout; the menu is added second,
            // so it draws on top of the grid when visible.
            var stacker = new AbsoluteLayout { Padding = 0 };

            _menuStack = new StackLayout {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.Transparent,
                Spacing = 0
            };

            _shadow = new Frame {
                HasShadow = true,
                CornerRadius = Device.RuntimePlatform == "iOS" ? 10 : 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = _menuStack,
                BorderColor = Color.Gray,
                BackgroundColor = Color.FromRgb(248,248,248),
                Padding = new Thickness(5),
                Margin = new Thickness(0,0,10,0)

            };
            var ovmWidth = 1.0;
            if (Device.RuntimePlatform == Device.Android) {
                ovmWidth = 2.0;
            }
            // The star column and star row fill the page, while the auto column and auto row size
            // to the menu frame, which places the menu in the top-right corner.
            var overflowGrid = new Grid {
                BackgroundColor = Color.Transparent,
                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions = new ColumnDefinitionCollection {
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition {Width = new GridLength(ovmWidth, GridUnitType.Auto)}
                },
                RowDefinitions = new RowDefinitionCollection {
                    new RowDefinition{Height = new GridLength(1, GridUnitType.Auto)},
                    new RowDefinition{Height = new GridLength(1, GridUnitType.Star)}
                }
            };
            // A 30% opaque black layer spanning both columns and both rows dims the page behind
            // the menu; it is added before _shadow, so the frame sits above it.
            overflowGrid.Children.Add(new Grid
            {
                Opacity = 0.3,
                BackgroundColor = Color.Black,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand
            }, 0,2,0,2);
            overflowGrid.Children.Add(_shadow, 1, 0);

            // Hidden until OverflowIsVisible is set to true.
            _overflowMenu = new StackLayout { Spacing = 0, Orientation = StackOrientation.Vertical, IsVisible = false, VerticalOptions = LayoutOptions.FillAndExpand };
            _overflowMenu.Children.Add(new ScrollView {Content = overflowGrid, VerticalOptions = LayoutOptions.FillAndExpand});

            var overlayTap = new TapGestureRecognizer();
            // Tapping the overlay closes the menu and hands input back to the current field, if
            // there is one.
            overlayTap.Tapped += (s, e) => {
                _overflowMenu.IsVisible = false;
                if (DesktopClient.CurrentApplication.CurrentField != null) {
                    DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
                }
            };
            overflowGrid.GestureRecognizers.Add(overlayTap);

            _mainGrid.Margin = DesktopClient.ScreenPadding;

            stacker.Children.Add(_mainGrid, new Rectangle(0,0,1,1), AbsoluteLayoutFlags.All);
            stacker.Children.Add(_overflowMenu, new Rectangle(0,0,1,1), AbsoluteLayoutFlags.All);

            Content = stacker;

            // The back button is captioned "Cancel", which is why the property below is named for
            // a cancel button.
            NavigationPage.SetBackButtonTitle(this, "Cancel");
        }

        public bool HidesCancelButton {
            // Inverts the navigation back-button flag: true means the back (Cancel) button is not
            // shown.
            get { return !NavigationPage.GetHasBackButton(this); }
            set {
                NavigationPage.SetHasBackButton(this, !value);
            }
        }

        public StackLayout MenuStack {
            get { return _menuStack; }
        }

        public bool OverflowIsVisible {
            get { return _overflowMenu.IsVisible; }
            set {
                _overflowMenu.IsVisible = value;
            }
        }

        /// <summary>
        /// Removes both the buttons and the separators; call this before rebuilding the menu so no
        /// entries are duplicated.
        /// </summary>
        public void ResetOverflowMenu() {
            _menuStack.Children.Clear();
        }

        /// <summary>
        /// A 1-unit light-grey separator is inserted before every button except the first, so
        /// separators only ever appear between entries.
        /// </summary>
        public void AddOverflowButton(string caption, ImageSource image, ICommand doAction) {
            if (_menuStack.Children.Any()) {
                _menuStack.Children.Add(
                    new BoxView {
                        BackgroundColor = Color.FromRgb(220,220,220),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HeightRequest = 1,
                        Margin = 0
                    });
            }

            // Used as-is when no image is given, so the button shows text only.
            FileImageSource source = new FileImageSource {File = string.Empty};

            if (image != null) {
                source = image as FileImageSource;
                // On Android, a file image is swapped for its "_black.png" variant unless its name
                // already ends in _black, _selected or _enabled; for example "print.png" becomes
                // "print_black.png".
                if (Device.RuntimePlatform == "Android" && !source.File.EndsWith("_black.png", StringComparison.OrdinalIgnoreCase) &&
                     !source.File.EndsWith("_selected.png", StringComparison.OrdinalIgnoreCase) && !source.File.EndsWith("_enabled.png", StringComparison.OrdinalIgnoreCase))
                    source = source.File.Replace(".png", "_black.png");
            }
            var newButton = new XLabs.Forms.Controls.ImageButton {
                MinimumWidthRequest = 400,
                ImageSource = source,
                ImageTintColor = Device.RuntimePlatform == "iOS" ? Color.DodgerBlue : Color.Black,
                Orientation = XLabs.Enums.ImageOrientation.ImageToLeft,
                Text = caption,
                HorizontalOptions = LayoutOptions.Start,
                BorderWidth = 1,
                BorderRadius = 0,
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Transparent, 
                Margin = 0
            };
            // The action runs only when a current application exists and is not busy; the menu
            // closes first, and the command is executed with a null parameter.
            newButton.Command = new Command(() => {
                if (DesktopClient.CurrentApplication != null &&
                    !DesktopClient.CurrentApplication.IsBusy) {
                    OverflowIsVisible = false;
                    doAction.Execute(null);
                }
            });
            // Puts the button in the accessibility tree and uses its caption as the accessible
            // name.
            newButton.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            newButton.SetValue(AutomationProperties.NameProperty, caption);

            _menuStack.Children.Add(newButton);
        }

        private void CreateListView() {
            // A new instance replaces the one made at field initialisation, so later GetField
            // lookups search only this list.
            TableListView = new InputPanelListView();
            _scrollview = new ScrollView {Orientation = ScrollOrientation.Vertical, Content = TableListView};
        }

        /// <summary>
        /// A model with an item code plays the success sound. Lot and serial are cleared so they
        /// are prompted again for the new item. Exceptions are swallowed, so a failure part way
        /// through leaves earlier assignments such as CurrentItem in place.
        /// </summary>
        public void SetCurrentItem(CurrentItemModel model) {
            try {
                if ((model != null) && (model.ItemCode != null)) {
                    DesktopClient.PlaySuccess();
                }
                CurrentItem = model;
                //switch lot
                CurrentLotCode = string.Empty;
                CurrentSerial = string.Empty;
                // True only in scan-each-item mode when the code differs, ignoring case, from the
                // previous one, with null treated as empty. For example, a previous code of "ab-1"
                // and a new code of "AB-1" count as unchanged, so the count keeps accumulating.
                bool itemChanged = CurrentItem != null && !NullToEmptyString(_previousItemCode).Equals(NullToEmptyString(CurrentItem.ItemCode), StringComparison.OrdinalIgnoreCase) && ScanEachItem;
                Field qtyScanned = GetField("QtyScanned");
                if (qtyScanned != null) {
                    if (itemChanged) {
                        QtyScanned = 0;
                        qtyScanned.ValueAsInt = QtyScanned;
                        // Records the new code so that the next scan of the same item adds to the
                        // count instead of resetting it.
                        _previousItemCode = NullToEmptyString(CurrentItem.ItemCode);
                    }
                    // The counter is shown in either scan-each mode, or for a catch-weight item
                    // even outside those modes.
                    qtyScanned.Visible = ScanEach || ScanEachItem || CurrentItem != null && CurrentItem.IsCatchWeight;
                }

                Field weightScanned = GetField("WeightScanned");
                if (weightScanned != null) {
                    if (itemChanged) {
                        WeightScanned = 0M;
                        weightScanned.ValueAsDecimal = WeightScanned;
                        _previousItemCode = NullToEmptyString(CurrentItem.ItemCode);
                    }
                    weightScanned.Visible = CurrentItem.IsCatchWeight;
                }
            } catch (Exception ) {
                // ignored
            }
        }

        public List<Field> VisibleFields() {
            return Fields.Where(f => f.Visible).ToList();
        }

        /// <summary>
        /// Returns the field with this name from Fields after rebinding its TextBox to the matching
        /// panel's text field and dropping any null actions. When no field matches, the lambda
        /// returns a new Field with empty action lists that is not added to Fields.
        /// </summary>
        public Field GetField(string name) {
            return SafeInvoke(this,
                              c => {
                                  Field field = new Field {
                                      Actions = new List<FieldAction>(),
                                      ContextActions = new List<FieldAction>(),
                                  };
                                  InputPanel tableSectionList =
                                      TableListView.Children.FirstOrDefault(
                                          p => ((InputPanel) p).StyleId == "panel" + name) as InputPanel;
                                  Field existingField = Fields.FirstOrDefault(f => f.Name == name);

                                  if (existingField != null) {
                                      if (tableSectionList != null) {
                                          existingField.TextBox = tableSectionList.TextField;
                                      }
                                      existingField.Actions.RemoveAll(a => a == null);
                                  }

                                  return existingField ?? field;
                              }, name, "GetField");
        }

        public void AdjustVisibleFields(Field field) {
            AdjustVisibleFields(field.Name, true, _ignoreList);
        }

        public void AdjustVisibleFields(string currentFieldName) {
            AdjustVisibleFields(currentFieldName, true, _ignoreList);
        }

        /// <summary>
        /// Hides and clears every field positioned after the current one, except for the ignore
        /// list built here; it does nothing when Fields is empty or in Stateless mode. For example,
        /// with Bin, Item, Quantity, QtyScanned and current "Item" (position 1), Quantity is hidden
        /// and cleared, and QtyScanned is kept only while scanning each item. An unknown name
        /// leaves the position at 0, so every field but the first is reset.
        /// </summary>
        public void AdjustVisibleFields(string currentFieldName, bool clearFields, List<string> ignoreFields) {
            if (Fields == null || Fields.Count == 0) {
                return;
            }
            if (Mode == ApplicationMode.Stateless) {
                return;
            }
            // tigger to set these
            if (ScanEach && !ScanEachItem && !string.Equals(currentFieldName, "quantity", StringComparison.OrdinalIgnoreCase)) {
                ScanEach = false;
                if (GetField("QtyScanned") != null) {
                    GetField("QtyScanned").Visible = false;
                    GetField("QtyScanned").Value = string.Empty;
                    if (Fields.Any(f => NullToEmptyString(f.Name) == "WeightScanned")) {
                        GetField("WeightScanned").Visible = false;
                        GetField("WeightScanned").Value = string.Empty;
                    }
                }
                GetField("Quantity").LabelValue = "Quantity";
            }
            // This requires binding of ScanEach and ScanEachItem
            if (ScanEach && ScanEachItem) {
                // Keeps the running count visible and intact while scanning each item.
                ignoreFields = new List<string> {"QtyScanned"};
            } else {
                ignoreFields = new List<string>();
            }
            if (CurrentItem != null && CurrentItem.IsCatchWeight && CurrentItem.IsCatchWeight) {
                // A catch-weight item keeps its accumulated weight field.
                ignoreFields.Add("WeightScanned");
            }

            Field current = Fields.FirstOrDefault(x => x.Name == currentFieldName);
            int pos = 0;
            if (current != null) {
                pos = Fields.IndexOf(current);
            } else {
                current = Fields[0];
            }

            foreach (Field field in Fields) {
                // Only fields after the current position change; earlier fields and the current
                // one keep their visibility and values.
                if (Fields.IndexOf(field) > pos) {
                    if (ignoreFields == null || !ignoreFields.Contains(field.Name)) {
                        field.Visible = false;
                        field.Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// Unless this is the review app, clears the print method and the cached print data. It
        /// then shows every field up to firstField, or only the first field when firstField is null
        /// or not found, and empties the later ones. Later fields are hidden only in OneByOne mode,
        /// so other modes keep them visible but blank.
        /// </summary>
        public virtual async Task Init(string firstField= null, string firstFieldValue = null) {
            await Task.Delay(10);
            if (!DesktopClient.CurrentApplication.IsReviewApp) {
                DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                ITPrintData = null;
                POPrintData = null;
                SOPrintData = null;
                PltPrintData = null;
            }

            // An empty Fields list returns before the counters, unit and alias flag are reset.
            if (Fields.Count == 0) {
                return;
            }

            QtyScanned = 0;

            _CurrentUOM = new UnitOfMeasure();

            UseAliasConversionQty = false;

            // Null entries are removed before IndexOf and the loop, which would otherwise reach
            // them.
            Fields.RemoveAll(f => f == null);

            var current = Fields.FirstOrDefault(x => x.Name == firstField);
            int pos = 0;
            if (current != null) {
                pos = Fields.IndexOf(current);
            } else {
                current = Fields[0];
            }
            foreach (Field field in Fields) {
                if (Fields.IndexOf(field) <= pos) {
                    field.Visible = true;
                } else {
                    // Skip making these Visible again
                    if (Mode == ApplicationMode.OneByOne) {
                        field.Visible = false;
                    }
                    field.Value = "";
                }
            }

            if ((DesktopClient.CurrentApplication != null) && (DesktopClient.CurrentApplication.ShowsScanEach)) {
                // Brings the toolbar icon in line with ScanEach, for applications that show that
                // control.
                DesktopClient.SetScanEachIcon(ScanEach);
            }

            // The keyboard is opened only when the ShowKeyboard setting is on and a keyboard
            // exists but is hidden.
            if (DesktopClient.GetBoolSetting("ShowKeyboard", false) && DesktopClient.Keyboard != null &&
                !DesktopClient.Keyboard.Visible) {
                DesktopClient.ShowKeyboard();
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it, and exceptions inside the try are
        /// swallowed. On confirmation, starting sets both scan-each flags and fills QtyScanned with
        /// QtyScannedEach as a whole number; stopping clears both flags and hides QtyScanned.
        /// </summary>
        public virtual async void ToggleScanEachAtItemPrompt() {
            DesktopClient.CurrentApplication.CurrentField.Value = DesktopClient.activeTextBox.Text = "";
            try {
                if (!ScanEach) {
                    if (await DesktopClient.ShowMessageBoxAsync("Confirm", "Do you want to start Scan Each Item Entry?\n\nScan barcodes into the Item field for each scan.",
                            true, false, false) == DialogResult.Yes) {
                        // if yes do this
                        ScanEach = true;
                        ScanEachItem = true;
                        DesktopClient.SetScanEachIcon(ScanEach);
                        if (Fields.Any(f => f.Name.Equals("QtyScanned"))) {
                            Fields.First(f => f.Name.Equals("QtyScanned")).Value = QtyScannedEach.ToString("D");
                        }
                    }
                } else {
                    if (await DesktopClient.ShowMessageBoxAsync("Confirm", "Do you want to stop Scan Each Item Entry?",
                            true, false, false) == DialogResult.Yes) {
                        // if yes do this
                        ScanEach = false;
                        ScanEachItem = false;
                        Field field = GetField("QtyScanned");
                        if (field != null) {
                            field.Visible = false; //set qty scanned visibility to false
                        }
                        
                        DesktopClient.SetScanEachIcon(ScanEach);
                    }
                }
                // Runs whichever answer was given, so the state is saved and the current field is
                // reactivated even after No.
                await SaveTransactionScanEachStateAsync();

                DesktopClient.ActivateInputFor(CurrentField.Name, "");
            } catch (Exception) {
                // ignored
            }
        }

        /// <summary>
        /// Awaitable variant with a different dialog flag. When stopping, it also restores a
        /// Quantity label that was switched to "Scan". It does not save the scan-each state, and it
        /// returns input to the Item field instead of the current field.
        /// </summary>
        public virtual async Task ToggleScanEachAtItemPromptAsync() {
            DesktopClient.CurrentApplication.CurrentField.Value = DesktopClient.activeTextBox.Text = "";
            try {
                if (!ScanEach) {
                    if (await DesktopClient.ShowMessageBox("Confirm",
                                                            "Do you want to start Scan Each Item Entry?\n\nScan barcodes into the Item field for each scan.",
                                                            true, true, false) == DialogResult.Yes) {
                        // if yes do this
                        ScanEach = true;
                        ScanEachItem = true;
                        DesktopClient.SetScanEachIcon(ScanEach);
                        if (Fields.Any(f => f.Name.Equals("QtyScanned"))) {
                            Fields.First(f => f.Name.Equals("QtyScanned")).Value = QtyScannedEach.ToString("D");
                        }
                    }
                } else {
                    if (await DesktopClient.ShowMessageBox("Confirm", "Do you want to stop Scan Each Item Entry?",
                        true, true, false) == DialogResult.Yes) {
                        // if yes do this
                        ScanEach = false;
                        ScanEachItem = false;
                        // A Quantity field relabelled "Scan" during scan-each entry gets its own
                        // Label text back.
                        if (Fields.Any(f => f.LabelValue.Equals("Scan") & f.Label.Equals("Quantity"))) {
                            Field qty = Fields.First(f => f.LabelValue.Equals("Scan") & f.Label.Equals("Quantity"));
                            if (qty != null) {
                                qty.LabelValue = qty.Label;
                            }
                        }
                        if (Fields.Any(f => f.Name.Equals("QtyScanned"))) {
                            Fields.First(f => f.Name.Equals("QtyScanned")).Visible = false; //set qty scanned visibility to false
                        }
                        DesktopClient.SetScanEachIcon(ScanEach);
                    }
                }
                DesktopClient.ActivateInputFor("Item", "");
            } catch (Exception) {
                // ignored
            }
        }

        /// <summary>
        /// Flips the flag, updates the toolbar icon and returns input to the Item field.
        /// </summary>
        public virtual void ToggleAllowExceedQOH() {
            ExceedQOH = !ExceedQOH;
            DesktopClient.SetExceedQOHIcon(ExceedQOH);
            DesktopClient.ActivateInputFor("Item", "");
        }

        /// <summary>
        /// True only when device settings allow overshipping finished goods, ExceedQOH is toggled
        /// on, the valuation converts to a number below 5, and the product type is "F". For
        /// example, a valuation of 3 with type "F" and both flags on gives true, while a valuation
        /// of 5 gives false.
        /// </summary>
        public virtual bool UseCheckForExceedQtyOnHand(CurrentItemModel currentItem) {
            bool allow = DeviceSettings.HasOvershipFinGoods;
            return allow && ExceedQOH && Convert.ToInt16(currentItem.Valuation) < 5 && currentItem.ProductType == "F";
        }
    }
}
