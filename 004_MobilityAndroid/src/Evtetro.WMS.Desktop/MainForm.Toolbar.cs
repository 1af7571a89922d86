/*
 * Builds the page toolbar and overflow menu from the current field's actions, locks and unlocks
 * the screen while work runs, and pushes text into fields on the form's thread through
 * DesktopClient.Form.SafeInvokeV. RebuildToolbarItems gives each field action or context action a
 * priority, sorts them, and turns them into ToolbarItems placed Primary or Secondary. Primary
 * items go on the toolbar, every built item also goes to the overflow menu, and a "More" item
 * follows. When the current field has no actions, application-level actions become tappable images
 * instead. LockScreen sets CurrentApplication.IsBusy, which makes every toolbar command built here
 * ignore taps until UnlockScreen clears it. The isUnlocking flag stops UnlockScreen from running
 * twice at once.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.Util;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Interfaces;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Services;
using XLabs.Ioc;
using Xamarin.Forms;
using System.Collections.Generic;
using Acr.UserDialogs;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, ISynchronizeInvoke
    {
      
        /// <summary>
        /// Rebuilds the toolbar items.
        /// 
        /// </summary>
        public void RebuildToolbarItems(Field field)
        {
            // Clears the toolbar, the enter button and the overflow menu first so each rebuild
            // starts empty; without this, items from the previous field would pile up.
            DesktopClient.CurrentApplication.ToolbarItems.Clear();
            DesktopClient.CurrentApplication.RemoveEnterButton();
            DesktopClient.CurrentApplication.ResetOverflowMenu();
            if (DesktopClient.CurrentApplication.CurrentField != null)
            {
                // The priority path runs only when the current field has at least one action or
                // context action; otherwise control falls through to the image toolbar at the end.
                if (DesktopClient.CurrentApplication.CurrentField.Actions.Count > 0
                    || DesktopClient.CurrentApplication.CurrentField.ContextActions.Count > 0)
                {
                    Field currentField = DesktopClient.CurrentApplication.CurrentField;
                    DesktopClient.CurrentApplication.SetPrintIcon();
                    var toolCount = 0;
                    // Holds only a name and a priority for each button; the real ToolbarItem is
                    // built later by looking the action up by name, so actions sharing a name all
                    // resolve to the first match.
                    List<toolButton> buttonList = new List<toolButton>();
                    
                    foreach (var action in currentField.Actions)
                    {
                        // Priorities set the later sort order, and higher values take the limited
                        // primary slots first: lookup and send 100, print 89, uom 85, unlisted
                        // actions 50, context actions 40.
                        if (action.Name.Equals("lookup", StringComparison.OrdinalIgnoreCase))
                        {
                            toolButton lookupButton = new toolButton { Name = action.Name, Priority = 100 };
                            buttonList.Add(lookupButton);
                        }
                        else if (action.Name.Equals("send", StringComparison.OrdinalIgnoreCase))
                        {
                            buttonList.Add(new toolButton { Name = action.Name, Priority = 100 });
                        }
                        else if (action.Name.Equals("enter", StringComparison.OrdinalIgnoreCase))
                        {
                            // Enter never goes into buttonList. The separate enter button appears
                            // only with a scanner attached, keyboard mode not forced, and the
                            // keyboard choice not shown, so a Login screen without a scanner gets
                            // no enter button.
                            if (DesktopClient.IsScannerAttached || DesktopClient.CurrentApplication.Key == "Login")
                            {
                                if (DesktopClient.IsScannerAttached && !DesktopClient.AlwaysShowKeyboardMode)
                                {
                                    // Takes the ABC button off the toolbar grid so it does not sit
                                    // next to the enter button that may be added below.
                                    if (DesktopClient.CurrentApplication.AbcButton != null)
                                    {
                                        DesktopClient.CurrentApplication.ToolbarGrid.Children.Remove(
                                            DesktopClient.CurrentApplication.AbcButton);
                                    }

                                    if (!KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key,
                                        DesktopClient.CurrentApplication.CurrentField.Name, false))
                                    {
                                        DesktopClient.CurrentApplication.AddEnterButton(action, currentField.Name);
                                    }
                                }
                            }
                            // The overflow "Enter" entry is added whether or not the enter button
                            // was shown.
                            Command enterCommand = new Command(() => { action.doAction(); });
                       DesktopClient.CurrentApplication.AddOverflowButton("Enter", "enterkey.png", enterCommand);
                        }
                        else if (action.Name.StartsWith("camera", StringComparison.OrdinalIgnoreCase))
                        {
                            // Camera actions never become toolbar items; they are bound to the
                            // input cell's prompt icon, and only when that cell exists.
                            if (currentField.InputPanelCell != null)
                            {
                                currentField.InputPanelCell.PromptIcon.ImageSource =
                                    action.Background.Source as FileImageSource;
                                currentField.InputPanelCell.PromptIcon.Command = new Command(() =>
                                {
                                    action.doAction();
                                });
                            }
                        }
                        else if (action.Name.StartsWith("key", StringComparison.OrdinalIgnoreCase))
                        {
                            // The keyboard action goes only to the overflow menu, and its icon
                            // reflects whether the keyboard choice is currently shown for this
                            // application and field.
                            var keyboardCommand = new Command(() => { action.doAction(); });
                            if (KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key,
                                DesktopClient.CurrentApplication.CurrentField.Name, false))
                            {
                               DesktopClient.CurrentApplication.AddOverflowButton("Keyboard", "keyboard_hide.png", keyboardCommand);                                
                            }
                            else
                            {
                               DesktopClient.CurrentApplication.AddOverflowButton("Keyboard", "keyboard.png", keyboardCommand);
                            }
                        }
                        else if (action.Name.StartsWith("scan each", StringComparison.OrdinalIgnoreCase))
                        {
                            // On PalletNo or Item in purchase order or inventory receipt
                            // transactions, the order becomes next 95, pallet 94 (Receiving only),
                            // scan each 93. Elsewhere scan each gets 99 and next drops to 50.
                            if ((DesktopClient.CurrentApplication.TranCode == ExtensionMethod.TransactionCode.PurchaseOrder
                                 || DesktopClient.CurrentApplication.TranCode ==
                                 ExtensionMethod.TransactionCode.InventoryReceipts) &&
                                (DesktopClient.CurrentApplication.CurrentField.Name.Equals("PalletNo", StringComparison.OrdinalIgnoreCase)
                                 || DesktopClient.CurrentApplication.CurrentField.Name.Equals("Item", StringComparison.OrdinalIgnoreCase)))
                            {
                                buttonList.Add(new toolButton { Name = action.Name, Priority = 93 });
                            }
                            else
                            {
                                buttonList.Add(new toolButton { Name = action.Name, Priority = 99 });
                            }
                        }
                        else if (action.Name.Equals("next", StringComparison.OrdinalIgnoreCase))
                        {
                            if ((DesktopClient.CurrentApplication.TranCode == ExtensionMethod.TransactionCode.PurchaseOrder
                                 || DesktopClient.CurrentApplication.TranCode ==
                                 ExtensionMethod.TransactionCode.InventoryReceipts) &&
                                (DesktopClient.CurrentApplication.CurrentField.Name.Equals("PalletNo", StringComparison.OrdinalIgnoreCase)
                                 || DesktopClient.CurrentApplication.CurrentField.Name.Equals("Item", StringComparison.OrdinalIgnoreCase)))
                            {
                                buttonList.Add(new toolButton{ Name = action.Name, Priority = 95 });
                            }
                            else
                            {
                                buttonList.Add(new toolButton{ Name = action.Name, Priority = 50 });
                            }
                        }
                        else if (action.Name.Equals("Pallet", StringComparison.OrdinalIgnoreCase))
                        {
                            // Pallet ranks high only in the Receiving application on the PalletNo
                            // field; everywhere else it gets the default 50.
                            if (DesktopClient.CurrentApplication.Key.Equals("Receiving", StringComparison.OrdinalIgnoreCase)
                                && DesktopClient.CurrentApplication.CurrentField.Name.Equals("PalletNo", StringComparison.OrdinalIgnoreCase))
                            {
                                buttonList.Add(new toolButton {Name = action.Name, Priority = 94 });
                            }
                            else
                            {
                                buttonList.Add(new toolButton { Name = action.Name, Priority = 50 });
                            }
                        }
                        else if (action.Name.Equals("print", StringComparison.OrdinalIgnoreCase))
                        {
                            buttonList.Add(new toolButton { Name = action.Name, Priority = 89 });
                        }
                        else if (action.Name.Equals("uom", StringComparison.OrdinalIgnoreCase))
                        {
                            buttonList.Add(new toolButton { Name = action.Name, Priority = 85 });
                        }
                        else
                        {
                            buttonList.Add(new toolButton { Name = action.Name, Priority = 50 });
                        }
                    }
                    // Context actions get 40, below the lowest field-action priority of 50, so
                    // they always sort after field actions.
                    if (currentField.ContextActions != null && currentField.ContextActions.Count > 0)
                    {
                        foreach (var action in currentField.ContextActions)
                        {
                            buttonList.Add(new toolButton { Name = action.Name, Priority = 40, IsContextAction = true });
                        }
                    }

                    // Phones get 3 primary slots and tablets get 8; later items become Secondary.
                    toolCount = 3;

                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        toolCount = 8;
                    }
                    #region
                    List<ToolbarItem> newToolbarItems = new List<ToolbarItem>();

                    // OrderByDescending is a stable sort, so equal priorities keep insertion
                    // order: field actions first, then context actions. Example on a phone with
                    // lookup, print, uom and next: lookup, print and uom are Primary, and next is
                    // Secondary.
                    foreach (var button in buttonList.OrderByDescending(b => b.Priority))
                    {
                        ToolbarItemOrder itemPlacement = ToolbarItemOrder.Primary;
                        // Only items actually built count toward toolCount, so a button whose
                        // action is not found does not use a slot. Names starting with "Delete"
                        // always go to Secondary.
                        if (newToolbarItems.Count >= toolCount
                            || button.Name.StartsWith("Delete", StringComparison.OrdinalIgnoreCase))
                        {
                            itemPlacement = ToolbarItemOrder.Secondary;
                        }
                        if (!button.IsContextAction)
                        {
                            // Matches on the exact, case-sensitive name copied from the action
                            // when the button was created.
                            var action = currentField.Actions.FirstOrDefault(a => a.Name == button.Name);
                            if (action != null)
                            {
                                ToolbarItem add = new ToolbarItem()
                                {
                                    Text = string.IsNullOrEmpty(action.ButtonText) ? action.Name : action.ButtonText,
                                    IconImageSource =
                                        BuildToolbarIcon(action.Name, action.Background.Source as FileImageSource) as ImageSource,
                                    Order = itemPlacement,
                                    Command = new Command(() =>
                                    {
                                        // Taps are ignored while LockScreen has the application
                                        // busy. The keyboard is dismissed before the action runs.
                                        if (DesktopClient.CurrentApplication != null && !DesktopClient.CurrentApplication.IsBusy)
                                        {
                                            DependencyService.Get<IForceKeyboardDismissalService>().DismissKeyboard();

                                            action.doAction();
                                        }
                                    })
                                };
                                AutomationProperties.SetIsInAccessibleTree(add, true);
                                AutomationProperties.SetName(add, add.Text);
                                newToolbarItems.Add(add);
                            }
                        }
                        else
                        {
                            var caction = currentField.ContextActions.FirstOrDefault(a => a.Name == button.Name);
                            if (caction != null)
                            {
                                // A non-toggle context action uses its Background as its icon.
                                // With no Background, the icon is trash.png if the text looks like
                                // a delete, otherwise none.
                                if (!caction.IsToggle)
                                {
                                  
                                    var fullsize = new FileImageSource();
                                    if (caction.Background == null)
                                    {
                                        // Lower-cases the text and accepts "delete" anywhere or a
                                        // leading "del ". The text stripping below is
                                        // case-sensitive, so "delete line" gets the trash icon but
                                        // keeps its wording.
                                        if (caction.ButtonText != null && (caction.ButtonText.ToLower().Contains("delete") || caction.ButtonText.ToLower().StartsWith("del ")))
                                        {
                                            fullsize = "trash.png";
                                        }
                                        else
                                        {
                                            fullsize = null;
                                        }
                                    }
                                    else
                                    {
                                        fullsize = caction.Background.Source as FileImageSource;
                                    }
                                    
                                    // Drops the "Delete" or leading "Del " wording because the
                                    // trash icon already shows it. For example, "Delete Line"
                                    // becomes "Line".
                                    var itemText = string.IsNullOrEmpty(caction.ButtonText) ? caction.Name : caction.ButtonText;
                                    if (itemText.Contains("Delete"))
                                    {
                                        itemText = itemText.Replace("Delete", "").Trim();
                                    }

                                    if (itemText.StartsWith("Del "))
                                    {
                                        itemText = itemText.Replace("Del ", "").Trim();
                                    }
                                    ToolbarItem add = new ToolbarItem()
                                    {
                                        Text = itemText,
                                        IconImageSource = fullsize as ImageSource,
                                        Order = itemPlacement,
                                        Command = new Command(() =>
                                        {
                                            if (DesktopClient.CurrentApplication != null && !DesktopClient.CurrentApplication.IsBusy)
                                            {
                                                 caction.doAction();
                                            }
                                        })
                                    };
                                    AutomationProperties.SetIsInAccessibleTree(add, true);
                                    AutomationProperties.SetName(add, add.Text);
                                    newToolbarItems.Add(add);
                                }
                                else
                                {
                                    
                                    // Text and icon for a toggle come from IsSelected as it is at
                                    // build time; the item shows a changed state only after the
                                    // next rebuild.
                                    ToolbarItem add = new ToolbarItem()
                                    {
                                        Text = caction.IsSelected
                                            ? (string.IsNullOrEmpty(caction.SelectedText)
                                                ? caction.Name
                                                : caction.SelectedText)
                                            : (string.IsNullOrEmpty(caction.UnSelectedText)
                                                ? caction.Name
                                                : caction.UnSelectedText),
                                        IconImageSource = (caction.IsSelected
                                            ? ((caction.SelectedBackground == null
                                                   ? "" :
                                                   caction.SelectedBackground.Source) as ImageSource)
                                            : ((caction.UnSelectedBackground == null
                                                   ? ""
                                                   : caction.UnSelectedBackground.Source) as ImageSource)) as
                                            FileImageSource,
                                        Order = itemPlacement,
                                        Command = new Command(() =>
                                        {
                                            if (DesktopClient.CurrentApplication != null && !DesktopClient.CurrentApplication.IsBusy)
                                            {
                                                caction.doAction();
                                            }
                                        })
                                    };
                                    AutomationProperties.SetIsInAccessibleTree(add, true);
                                    AutomationProperties.SetName(add, add.Text);
                                    newToolbarItems.Add(add);
                                }
                            }
                        }
                    }

                    // Only Primary items are placed on the page toolbar, each labelled for
                    // accessibility by its text.
                    foreach (var item in newToolbarItems.Where(t => t.Order == ToolbarItemOrder.Primary))
                    {
                        AutomationProperties.SetIsInAccessibleTree(item, true);
                        AutomationProperties.SetName(item, item.Text);
                        Label itemLabel = new Label();
                        itemLabel.Text = item.Text;
                        AutomationProperties.SetLabeledBy(item, itemLabel);
                        DesktopClient.CurrentApplication.ToolbarItems.Add(item);
                    }
                    // With more than two primary items the page title is hidden and saved in
                    // _title. It is restored on a later rebuild with two or fewer, if the title is
                    // still empty. _title carries over between rebuilds.
                    if (newToolbarItems.Where(t => t.Order == ToolbarItemOrder.Primary).Count() > 2)
                    {
                        if (!DesktopClient.CurrentApplication.Title.IsNullOrEmpty())
                        {
                            _title = DesktopClient.CurrentApplication.Title;
                            DesktopClient.CurrentApplication.Title = "";
                        }
                    }
                    else
                    {
                        if (DesktopClient.CurrentApplication.Title.IsNullOrEmpty() && !_title.IsNullOrEmpty())
                        {
                            DesktopClient.CurrentApplication.Title = _title;
                        }
                    }
                    
                    // Sorting by Order puts Primary items before Secondary ones, so the overflow
                    // menu repeats the toolbar items first and then the extras.
                    var overflowList = newToolbarItems.OrderBy(t => t.Order).ToList();
                    if (overflowList.Any() || DesktopClient.CurrentApplication.MenuStack.Children.Any())
                    {
                        // In transfers on the Item field, the item whose text is "send" is moved
                        // to index 2 of the overflow. Matching is on the displayed text, and if
                        // fewer than three items remain after removal, send is not re-added.
                        if (DesktopClient.CurrentApplication.Key.ToLower().Contains("transfers") && DesktopClient.CurrentApplication.CurrentField.Name.Equals("Item"))
                        {
                            var sendButton = overflowList.FirstOrDefault(i => i.Text.ToLower().Equals("send"));
                            if(sendButton != null)
                                overflowList.Remove(sendButton);

                            foreach (var overflowItem in overflowList)
                            {
                                // Example: [Lookup, Send, Next, Print] becomes [Lookup, Next,
                                // Print] after removal; at index 2 Send is added before Print,
                                // giving Lookup, Next, Send, Print.
                                if (overflowList.IndexOf(overflowItem) == 2)
                                {
                                    if (sendButton != null)
                                    {
                                        DesktopClient.CurrentApplication.AddOverflowButton(sendButton.Text, sendButton.IconImageSource, sendButton.Command);
                                    }
                                    DesktopClient.CurrentApplication.AddOverflowButton(overflowItem.Text, overflowItem.IconImageSource, overflowItem.Command);
                                }
                                else
                                {
                                    DesktopClient.CurrentApplication.AddOverflowButton(overflowItem.Text, overflowItem.IconImageSource, overflowItem.Command);
                                }
                            }
                        }
                        else
                        {
                            foreach (var overflowItem in overflowList)
                            {
                                DesktopClient.CurrentApplication.AddOverflowButton(overflowItem.Text, overflowItem.IconImageSource, overflowItem.Command);
                            }
                        }

                        // "More" is always Primary and added after the other items, so it sits
                        // beyond the toolCount limit. Tapping it clears DesktopClient.OverFlow and
                        // collapses the scrolling actions.
                        ToolbarItem more = new ToolbarItem()
                        {
                            Text = "More",
                            IconImageSource = (ImageSource)"more.png",
                            Order = ToolbarItemOrder.Primary,
                            Command = new Command(() =>
                            {
                                Log.Info("Desktop Client", "RebuildToolbarItems!!! CollapseScrollingActions();");
                                DesktopClient.OverFlow = null;
                                DesktopClient.CurrentApplication.CollapseScrollingActions();

                            })
                        };
                        
                        AutomationProperties.SetIsInAccessibleTree(more, true);
                        AutomationProperties.SetName(more, more.Text + " Button");
                        DesktopClient.CurrentApplication.ToolbarItems.Add(more);
                    }
                    #endregion
                    // Returning here keeps the fallback image toolbar below from also being built.
                    return;

                }
            }
            // Also reached when there is no current field. Application actions are added as
            // tappable images in reverse order, skipping names starting with "key", and they
            // honour IsBusy like the toolbar commands.
            if (DesktopClient.CurrentApplication.Actions.Count > 0)
            {
                foreach (var action in DesktopClient.CurrentApplication.Actions.FastReverse())
                {
                    if (!action.Name.ToLower().StartsWith("key"))
                    {
                        Image img = new Image
                        {
                            Source = action.Background == null ? "" : action.Background.Source,
                            Aspect = Aspect.AspectFit,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        };
                        TapGestureRecognizer imageTapRecognizer = new TapGestureRecognizer
                        {
                            Command = new Command(() =>
                            {
                                if (DesktopClient.CurrentApplication != null && !DesktopClient.CurrentApplication.IsBusy)
                                {
                                    action.doAction();
                                }
                            }),
                            NumberOfTapsRequired = 1
                        };
                        img.GestureRecognizers.Add(imageTapRecognizer);
                        DesktopClient.CurrentApplication.ToolBar.Children.Add(img);
                    }
                }
            }
        }

        /// <summary>
        /// Lookup, pallet and enter are always Primary. Any other name becomes Secondary once the
        /// toolbar holds more than three items, or when it is "submit".
        /// </summary>
        private ToolbarItemOrder SetToolOrder(string name)
        {

            if (!(string.Equals(name, "Lookup", StringComparison.CurrentCultureIgnoreCase)
                  || string.Equals(name, "pallet", StringComparison.CurrentCultureIgnoreCase)
                  || string.Equals(name, "enter", StringComparison.CurrentCultureIgnoreCase)))
            {
                if (DesktopClient.CurrentApplication.ToolbarItems.Count > 3 ||
                    string.Equals(name, "submit", StringComparison.CurrentCultureIgnoreCase))
                {
                    return ToolbarItemOrder.Secondary;
                }
            }
            return ToolbarItemOrder.Primary;
        }

        /// <summary>
        /// "Scan Each" (exact case) gets the selected or plain scan-each icon depending on the
        /// application's ScanEach state. Any other action using question.png gets no icon.
        /// </summary>
        private FileImageSource BuildToolbarIcon(string name, FileImageSource image)
        {
            if (name == "Scan Each")
            {
                if (DesktopClient.CurrentApplication.ScanEach)
                    return Resources.Tool_ScanEach_Selected.Source as FileImageSource;

                return Resources.Tool_ScanEach.Source as FileImageSource;
            }

            return image.File.Equals("question.png") ? null : image;
        }

        public void RemoveAllFields()
        {
          
        }

        /// <summary>
        /// Returns at once and does the work on the thread pool. If the device-auth response
        /// reports "unauthorized", the server status is set and the WMS setup is skipped; a null
        /// response goes straight on to GetWMSSetup.
        /// </summary>
        public void LoadCompanyData(bool warn = true, int timeout= 90000, bool forceReload = false)
        {
            Task.Run(async () =>
            {
                PingService pingService = new PingService();
                ResponseSet responseSet = await pingService.GetDeviceAuthStatusAsync();
                if (responseSet != null && responseSet.ErrorDescription.ToLower().Contains("unauthorized"))
                {
                    await SetServerStatus("unauthorized");
                    return;
                }
                DeviceSettings.GetWMSSetup(warn, timeout, forceReload);
            });
        }
        
        public void RemoveField(Field field)
        {
            
        }
        public void ActivateInputFor(string fieldName, string labelValue = "")
        {
            
        }

        public void ActivateInputFor()
        {
           
        }

        public void ActivateInputFor(Field field)
        {
            
        }

        /// <summary>
        /// Runs on the form's thread. It does nothing when there is no current field, and it
        /// updates the field model before the on-screen input.
        /// </summary>
        public void SetInputText(string value)
        {
            DesktopClient.Form.SafeInvokeV(f =>
            {
                if (DesktopClient.CurrentApplication.CurrentField != null)
                {
                    DesktopClient.CurrentApplication.CurrentField.Text = value;
                    UpdateInputText(DesktopClient.CurrentApplication.CurrentField.Name, value);
                }
            });
        }

        public void SetLabelText(string value)
        {
            DesktopClient.Form.SafeInvokeV(f =>
            {
                if (DesktopClient.CurrentApplication.CurrentField != null)
                {
                    DesktopClient.CurrentApplication.CurrentField.LabelValue = value;
                    UpdateLabelText(DesktopClient.CurrentApplication.CurrentField.Name, value);
                }
            });
        }

        /// <summary>
        /// Same as the overload above but for a given field, so there is no current-field check and
        /// the field must not be null.
        /// </summary>
        public void SetLabelText(string value, Field field)
        {
            DesktopClient.Form.SafeInvokeV(f =>
            {
                field.LabelValue = value;
                UpdateLabelText(field.Name, value);
            });
        }

        /// <summary>
        /// Sets the field's text, then refreshes the application view for that field by name.
        /// </summary>
        public void SetTextBoxText(string value, Field field)
        {
            DesktopClient.Form.SafeInvokeV(f =>
            {
                field.Text = value;
                UpdateApplicationView(field.Name, true);
            });
        }
        /// <summary>
        /// Setting IsBusy first makes every toolbar and image command ignore taps. Then the
        /// indicator and InfoBar message are shown (only if an Indicator exists) and all input
        /// cells are disabled.
        /// </summary>
        public void LockScreen(string message, bool lockall = true)
        {
            DesktopClient.Form.SafeInvokeV(async fm =>
            {
                DesktopClient.CurrentApplication.IsBusy = true;
                if (DesktopClient.CurrentApplication.Indicator != null)
                {
                    DesktopClient.CurrentApplication.Indicator.IsRunning = DesktopClient.CurrentApplication.Indicator.IsVisible = true;
                    DesktopClient.CurrentApplication.InfoBar.Text = message;
                }
                DesktopClient.CurrentApplication.Fields.ForEach(f =>
                {
                    var fld = f.InputPanelCell;
                    if (fld != null)
                        fld.IsEnabled = false;
                });
                
                // With lockall the spoken and loading text is the generic "Please wait...";
                // otherwise it is the caller's message. The InfoBar always shows the caller's
                // message.
                var msg = !lockall ? message : "Please wait...";
            
                // In case this gets set twice
                var dialog = Resolver.Resolve<IUserDialogs>();
                {
                    // The loading dialog opens only while still busy and when no other message is
                    // showing.
                    if (dialog != null && DesktopClient.CurrentApplication.IsBusy && !isMessageShowing)
                    {
                        // Speech is awaited before the loading dialog appears.
                        await DesktopClient.SpeakTextAsync(msg.NullToEmptyString(), true, false);
                        dialog.ShowLoading(msg.NullToEmptyString());
                        // With lockall, waits up to 50 × 100 ms = 5 s, stopping early if unlocked
                        // or a message appears, then hides the loading dialog anyway. Without
                        // lockall, it stays until UnlockScreen hides it.
                        if (lockall)
                        {
                            for (var count = 0;
                                count < 50 && DesktopClient.CurrentApplication.IsBusy && !isMessageShowing;
                                count++)
                            {
                                await Task.Delay(100);
                            }
                            try
                            {
                                dialog.HideLoading();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Re-enables inputs by ReadOnly and Focusable and changes the InfoBar text, but leaves
        /// IsBusy set, so toolbar commands stay blocked until UnlockScreen.
        /// </summary>
        public void UpdateLockMessage(string message)
        {
            DesktopClient.CurrentApplication.Fields.ForEach(f =>
            {
                var fld = f.InputPanelCell;
                if (fld != null)
                    fld.IsEnabled = !f.ReadOnly && f.Focusable;
            });

            if (DesktopClient.CurrentApplication.Indicator != null)
            {
                DesktopClient.CurrentApplication.InfoBar.Text = message;
                DesktopClient.CurrentApplication.InfoBar.BackgroundColor = Color.White;
            }
        }
        public void UnlockScreen()
        {
            // Returns early if an unlock is already running. The flag is set inside the marshalled
            // callback and always cleared in finally.
            if (isUnlocking)
                return;

            DesktopClient.Form.SafeInvokeV(fm =>
            {
                isUnlocking = true;
                try
                {
                    // in case this gets set twice
                    DesktopClient.CurrentApplication.Fields.ForEach(f =>
                    {
                        var fld = f.InputPanelCell;
                        if (fld != null)
                            fld.IsEnabled = !f.ReadOnly && f.Focusable;
                    });

                    // Clearing IsBusy lets toolbar commands respond again and ends LockScreen's
                    // 5-second wait loop early.
                    DesktopClient.CurrentApplication.IsBusy = false;
                    if (DesktopClient.CurrentApplication.Indicator != null)
                    {
                        DesktopClient.CurrentApplication.Indicator.IsRunning = DesktopClient.CurrentApplication.Indicator.IsVisible = false;
                        DesktopClient.CurrentApplication.InfoBar.Text = string.Empty;
                        DesktopClient.CurrentApplication.InfoBar.BackgroundColor = Color.Transparent;
                    }
                    // A failure to hide the dialog is logged with its own message; anything
                    // earlier is logged by the outer catch.
                    try
                    {
                        var dialog = Resolver.Resolve<IUserDialogs>();
                        if (dialog != null)
                        {
                            dialog.HideLoading();
                        }
                    }
                    catch(Exception e)
                    {
                        LogWriterClass.WriteErrorLog("UnlockScreen", e , "Error trying to hide the busy indicator!");
                    }
                }
                catch(Exception ex)
                {
                    LogWriterClass.WriteErrorLog("UnlockScreen-outer try", ex , "None");
                }
                finally
                {
                    isUnlocking = false;
                }
                
            });
            
        }
    }
}
