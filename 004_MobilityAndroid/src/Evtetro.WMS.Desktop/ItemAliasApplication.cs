/*
 * Runs a prompt-by-prompt workflow that creates an item alias. The alias is read first: a valid
 * GS1 barcode is reduced to its GTIN, the length is checked and the server validates it. Depending
 * on device settings, an alias description may be asked for next, then the item, which is checked
 * through the items service or picked from a lookup. An alias quantity and its description may
 * follow. Posting writes the alias to a temporary transaction and then asks the server to commit
 * it. The handlers share Alias, AliasDescription, CurrentItem and CurrentField, and each one moves
 * CurrentField on to the next prompt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Services.Utilities;

namespace Evtetro.WMS.Desktop
{


    public class ItemAliasApplication : EvtetroApplication
    {
        /// <summary>
        /// Item chosen at the Item prompt. PostAsync uses its ItemCode when it posts, and it is set
        /// back to null after a successful post.
        /// </summary>
        public ItemInfoSet CurrentItem;

        protected ItemsService _itemService;

        /// <summary>
        /// Alias being created. It is set by AliasProceedAsync, used by the quantity and post
        /// requests, and cleared when the application closes.
        /// </summary>
        public string Alias = "";
        protected List<ItemLookupMicro> Items = new List<ItemLookupMicro>();

        /// <summary>
        /// Description sent with the alias. AliasProceedAsync clears it, so a description from an
        /// earlier alias is never posted with a new one.
        /// </summary>
        protected string AliasDescription = "";

        /// <summary>
        /// Application-level actions start empty, because every prompt built in CreateInputFields
        /// carries its own Enter, Keys, Lookup or Submit actions.
        /// </summary>
        public ItemAliasApplication() : base("Item Alias", "ItemAlias", ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
        }

        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            // The fields and the item service are created before base initialization runs, and the
            // closing handler is subscribed here. EvtetroApplicationClosing removes that
            // subscription again, so repeated Init calls do not stack handlers.
            CreateInputFields();

            _itemService = new ItemsService();

            OnEvtetroApplicationClosing += EvtetroApplicationClosing;
            await base.Init(firstField, firstFieldValue);
            AliasDescription = "";
            await Task.Delay(100);
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Synchronous entry point for the Alias field's Enter action. It starts the async flow
        /// without awaiting it.
        /// </summary>
        public void AliasProceed()
        {
            AliasProceedAsync();
        }

        public async Task AliasProceedAsync()
        {
            // Reads the active text box with null turned into empty and whitespace trimmed, and
            // stores the value in both the field and Alias.
            Alias = CurrentField.Value = DesktopClient.activeTextBox.Text.NullToEmptyString().Trim();

            // Cleared first so that a barcode parsed for an earlier alias does not carry over to
            // this one.
            GS1Barcode = null;

            // check for GS1 Barcode, extract Alias (GTIN) if valid
            if (DeviceSettings.HasGS1Barcode)
            {
                GS1Barcode = new GS1Barcode(Alias);

                if (GS1Barcode.ParseItemStatusOK)
                {
                    // When the scan parses as GS1, only the GTIN is kept in the text box, the
                    // field and Alias. The length check and server validation below therefore see
                    // the GTIN, not the full scanned string.
                    DesktopClient.activeTextBox.Text = Alias = CurrentField.Value = GS1Barcode.GTIN;
                }
                else
                {
                    GS1Barcode = null;
                }
            }

            if (Alias.NullToEmptyString().Length <= 0)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "The Alias prompt cannot be left blank.");
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            // For example, a 31-character alias is rejected and Alias is reset to empty. A
            // 30-character alias passes on to server validation.
            if (Alias.NullToEmptyString().Length > 30)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "You cannot create an Alias greater than 30 characters.");
                DesktopClient.ActivateInputFor(CurrentField.Name);
                Alias = string.Empty; 
                return;
            }

            AliasDescription = "";
	        // Asks the server whether the alias can be used for the current company. Both values
	        // are URL-encoded, and a null company code is sent as empty.
	        ResponseSet response = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Utilities/ValidateAlias?itemAlias={0}&companyCode={1}",
			        Alias.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()),
			        "", true, 60, CompressionRequestMode.GZIP);

            if (response == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }

	        // BooleanValue false means the alias was rejected, and StringValue carries the reason.
	        // The prompt stays on Alias in that case.
	        if (!response.BooleanValue)
	        {
                await DesktopClient.ShowMessageBoxAsync("Error", string.IsNullOrEmpty(response.StringValue) ? "Undefined error" : response.StringValue);
            }
	        else
	        {
                DesktopClient.PlaySuccess();

                // The HasAliasWithDescription setting decides whether the next prompt is the alias
                // description or goes straight to the item.
                if (DeviceSettings.HasAliasWithDescription)
                {
                    CurrentField = GetField("AliasDescription");
                    DesktopClient.ActivateInputFor("AliasDescription");
                }
                else
                {
                    CurrentField = GetField("Item");
                    DesktopClient.ActivateInputFor("Item");
                }
            }
        }

        public void AliasDescriptionProceed()
        {
            // Stored both in the field and in AliasDescription, trimmed. The field itself limits
            // the input to 30 characters.
            AliasDescription = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
            CurrentField = GetField("Item");
            DesktopClient.ActivateInputFor("Item");
        }

        public override async Task ItemProceedAsync()
        {
            DesktopClient.LockScreen("Loading... Please wait", showProgressBar: true);
            // The screen stays locked while the item code typed in the active text box is
            // validated for alias use.
            Lookup<ItemInfoSet> response = await _itemService.ValidateItemForAlias(DesktopClient.activeTextBox.Text.Trim());

            // A null RecordList is checked before the error text, because Count is read further
            // down.
            if (response.RecordList == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription);
                DesktopClient.UnlockScreen();
                return;
            }

            if (!String.IsNullOrEmpty(response.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription);
                DesktopClient.UnlockScreen();
                return;
            }

            // When no item is found, both input paths are cleared and the Item prompt is
            // reactivated for another try.
            if (response.RecordList.Count == 0)
            {
                await DesktopClient.ShowMessageBoxAsync("Item Not Found", "Item " + DesktopClient.activeTextBox.Text + " was not found in the database. Please try again or use the Lookup function.");
                DesktopClient.SetInputText("");
                DesktopClient.activeTextBox.Text = "";
                DesktopClient.ActivateInputFor("Item");
                return;
            }

            // Only the first returned record is used.
            CurrentItem = response.RecordList[0];
            SetCurrentItem(CurrentItem);

            CurrentField.Value = CurrentItem.ItemCode;
            GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
            GetField("ItemDescription").Visible = true;
            CurrentField = GetField("ItemDescription");

            // Example: with no description setting and an item whose AliasQty is 1, the user is
            // asked for an alias quantity. Otherwise the item description is shown and Send
            // becomes the accept button.
            if (!DeviceSettings.HasAliasWithDescription && CurrentItem.AliasQty == 1)
            {
                CurrentField = GetField("AliasQty");
                DesktopClient.ActivateInputFor(CurrentField);
            }
            else
            {
                DesktopClient.UnlockScreen();
                DesktopClient.UpdateView();
                DesktopClient.AssignAcceptButton("Send");
            }
        }

        public override async Task ItemLookupAsync()
        {
            // The timing covers only loading the filtered item pages, and it is written to the log
            // before the lookup dialog opens.
            var stopWatch = Stopwatch.StartNew();

            DesktopClient.LockScreen("Loading... Please wait", showProgressBar: true);

            var itemFilter = DesktopClient.activeTextBox.FilterText.Trim();

            var service = new ItemBindingService(itemFilter);

            await service.LoadQueuedPages();

            DesktopClient.UnlockScreen();

            stopWatch.Stop();
            LogWriterClass.WriteLog("ItemAlias-ItemLookup", $"Time to load items: {stopWatch.ElapsedMilliseconds}ms");

            var item = await DesktopClient.ShowBoundItemLookupAsync("Item Lookup", service);

            // A picked item's code is put into the input, and then the same validation as a typed
            // entry is run. Cancelling the lookup leaves the prompt unchanged.
            if (item != null)
            {
                DesktopClient.SetInputText(item.ItemCode);
                await ItemProceedAsync();
            }
        }

        /// <summary>
        /// Synchronous entry point for the AliasQty Enter action. It starts the async flow without
        /// awaiting it.
        /// </summary>
        public void AliasQuantityProceed()
        {
            AliasQuantityProceedAsync();
        }

        public async Task AliasQuantityProceedAsync()
        {
            try
            {
                CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();

                var aliasQty = 1.0M;

                // Parsing uses decimal.TryParse with the current culture, and a null field value
                // becomes an empty string that fails to parse. For example, "2.5" gives 2.5, while
                // "abc" shows the error and stays on AliasQty.
                if (decimal.TryParse($"{CurrentField.Value}", out aliasQty) == false)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid alias quantity.");
                    DesktopClient.ActivateInputFor("AliasQty");
                    return;
                }

                // The local item is updated before the server call, so it keeps the new quantity
                // even if the request then fails.
                CurrentItem.AliasQty = aliasQty;

                // add alias qty to the database
                var response = await this.AddAliasQuantityAsync(aliasQty);

                if (response == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                    return;
                }

                if (!string.IsNullOrEmpty(response.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription);
                    return;
                }

                DesktopClient.PlaySuccess();
                // After a successful save, the flow moves to the quantity's own description
                // prompt, which can post directly.
                CurrentField = GetField("AliasQtyDesc");
                DesktopClient.ActivateInputFor(CurrentField);
            }
            catch (Exception)
            {
            }
        }

        public void AliasQtyDescProceed()
        {
            try
            {
                // Unlike the other prompts, this text is not trimmed. Post is called straight
                // away, so Enter here both records the description and starts submission.
                AliasDescription = CurrentField.Value = DesktopClient.activeTextBox.Text;
                this.Post();
            }
            catch (Exception)
            {
            }
        }

        public override async Task PostAsync()
        {
            try
            {
                // Answering No leaves every field and value as it is, so the user can change the
                // entries and submit again.
                if (await DesktopClient.ShowMessageBoxAsync("Confirmation", $"Do you want create alias {this.Alias} for item {this.CurrentItem.ItemCode}?", true) == DialogResult.No)
                    return;

                var utilityService = new UtiltiesService();

                // insert item alias record to the temporary table
                var response = await utilityService.AliasItemPopulateTransaction(this.CurrentItem.ItemCode, this.Alias, this.AliasDescription);

                if (!response.BooleanValue)
                {
                    // A failed temporary insert sends the flow back to the Item prompt and unlocks
                    // the screen. The alias entered earlier is kept.
                    await DesktopClient.ShowMessageBoxAsync("Error", string.IsNullOrEmpty(response.ErrorDescription) ? "Undefined error" : response.ErrorDescription);
                    CurrentField = GetField("Item");
                    DesktopClient.UnlockScreen();
                    DesktopClient.UpdateView();
                    return;
                }
                else
                {
                    GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
                    GetField("ItemDescription").Visible = true;
                    CurrentField = GetField("ItemDescription");
                }

                // call the transaction service to move the temporary transaction to the real tables
                response = await DesktopClient.GetJsonAsync<ResponseSet>($"Utilities/ProceedUtilitiesTran?userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}", "", true, 60, CompressionRequestMode.GZIP);

                if (response == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                    return;
                }

                // The server returns the number of committed records in Int32Value. Any
                // ErrorDescription text is appended to the success message as is.
                await DesktopClient.ShowMessageBoxAsync("Success", $"Collected data was successfully submitted for {response.Int32Value} record(s).{response.ErrorDescription}");

                // Resets the form for the next alias: the visible fields go back to the Alias
                // prompt, and the current item and the input text are cleared.
                AdjustVisibleFields("Alias");

                CurrentItem = null;

                SetCurrentItem(CurrentItem);
                DesktopClient.SetInputText("");

                GetField("Alias").Value = "";
                DesktopClient.PlaySuccess();
                DesktopClient.ActivateInputFor("Alias");
            }
            catch (Exception tex)
            {
                Console.WriteLine(tex.Message);
            }
        }

        /// <summary>
        /// Builds the fixed sequence of prompts. Each field is tied to the handler that validates
        /// it and chooses the next field. Field order matters, because the workflow starts at
        /// Fields[0], which is Alias.
        /// </summary>
        protected virtual void CreateInputFields()
        {
            Fields.Clear();
            Fields = new List<Field>()
            {
                new Field() //    =============== ALIAS  ===================
                {
                    Name = "Alias",
                    ReadOnly = false,
                    Visible = true,
                    Label = "Alias",
                    AllowsEmpty = true,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, AliasProceed, ""),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard, "")
                    }
                },
                new Field() //    =============== ALIAS DESCRIPTION ===================
                {
                    Name = "AliasDescription",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Alias Desc",
                    ReadString = "Alias description",
                    MaxLength = 30,
                    AllowsEmpty = true,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, AliasDescriptionProceed, ""),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard, "")
                    }
                },
                new Field(ShowImage) //    =============== ITEM  ===================
                {
                    Name = "Item",
                    Visible = false,
                    Label = "Item",
                    ReadOnly = false,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, ItemProceed, ""),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard, "")
                    }
                },
                new Field() //   ============== ItemDescription  ==============
                {
                    Name = "ItemDescription",
                    Visible = false,
                    ReadOnly = true,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Submit", Resources.Tool_Submit, Post, "Send")
                    }
                },
                new Field() //    =============== AliasQty  ===================
                {
                    Name = "AliasQty",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Alias Qty",
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, AliasQuantityProceed, ""),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard, "")
                    }
                },
                new Field() //    =============== Alias Prompt Desc 2  ===================
                {
                    Name = "AliasQtyDesc",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Alias Desc",
                    ReadString = "Alias description",
                    MaxLength = 50,
                    AllowsEmpty = false,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, AliasQtyDescProceed, ""),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard, ""),
                        new FieldAction("Submit", Resources.Tool_Submit, Post, "Send")
                    }
                }
            };

            CurrentField = Fields[0];

            // With the HasAmTouchDental setting, the Alias prompt is pre-filled with the current
            // Alias value and focused.
            if (DeviceSettings.HasAmTouchDental)
            {
                CurrentField.Value = Alias;

                DesktopClient.ActivateInputFor(CurrentField);
            }
        }

        /// <summary>
        /// Sends the quantity for the current item and alias to the server. If the request throws,
        /// the caller gets a newly constructed ResponseSet rather than null.
        /// </summary>
        private async Task<ResponseSet> AddAliasQuantityAsync(decimal aliasQty)
        {
            ResponseSet oResponse = new ResponseSet();

            try
            {
                oResponse = await DesktopClient.GetJsonAsync<ResponseSet>($"Utilities/AddAliasQty?itemCode={this.CurrentItem.ItemCode.ToUrlFriendly()}&itemAlias={this.Alias.ToUrlFriendly()}&aliasQty={aliasQty}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}", "", true, 60, CompressionRequestMode.GZIP);
            }
            catch (Exception) { }

            return oResponse;
        }

        // Called when apps are being closed
        public override void EvtetroApplicationClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Alias is cleared so that the next Init does not pre-fill an old value. Unsubscribing
            // pairs with the subscription made in Init.
            Alias = string.Empty;

            OnEvtetroApplicationClosing -= EvtetroApplicationClosing;
        }
    }
}
