/*
 * Sets up an alias receiving screen as a chain of input fields, where only the alias field is
 * visible at first and each field's Enter action calls its own handler. Init queues setup on the
 * main thread. That setup builds the fields, creates the items service, hooks the closing handler,
 * copies the preset alias into the first field and the active text box, then proceeds from it.
 * After a short pause, input is activated for the current field. A successful post closes the
 * application.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Generic;

using Xamarin.Forms;

using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public class ItemAliasForReceiving : ItemAliasApplication
    {
        public ItemAliasForReceiving()
        {            
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
		}

		/// <summary>
		/// The first-field arguments are ignored, so setup always starts from the preset alias.
		/// </summary>
		public async override Task Init(string firstField = null, string firstFieldValue = null)
        {
            await AliasReceivingInit().ConfigureAwait(true);
        }

	    protected override void CreateInputFields()
	    {
			// Clear empties the old list object before a new list replaces it, so any other
			// reference to that old list also sees no fields.
			this.Fields.Clear();
            // The two description fields differ: the first may be left empty and takes up to 30
            // characters, while the last must be filled, takes up to 50 and also offers Send.
            Fields = new List<Field>() {  
                new Field()
                {
					Name = "Alias",
					ReadOnly = false,
					Visible = true, 
					Label = "Alias",
					Actions = new List<FieldAction>()
					{
                        new FieldAction("Enter", bg: Resources.Tool_Enter, routine: AliasProceed),
                        new FieldAction("Keys", bg: Resources.Tool_Keyboard, routine: Show_Keyboard),						
                    }
				},
                new Field()
                {
                    Name = "AliasDescription",
					ReadOnly = false,
					Visible = false,
					Label = "Alias Desc",
					ReadString = "Alias description",MaxLength=30,AllowsEmpty=true,
					Actions = new List<FieldAction>()
					{
						new FieldAction("Enter", bg: Resources.Tool_Enter, routine: AliasDescriptionProceed),
						new FieldAction("Keys", bg: Resources.Tool_Keyboard, routine: Show_Keyboard),
					}
				},
                new Field(new EventHandler(ShowImage))
                {
					Name = "Item",
					Visible = false,
					Label = "Item",
					ReadOnly = false,
					Actions = new List<FieldAction>()
					{
						new FieldAction("Enter", bg: Resources.Tool_Enter, routine: ItemProceed),
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
						new FieldAction("Keys", bg: Resources.Tool_Keyboard, routine: Show_Keyboard),
					}
				},
				new Field()
				{
					Name = "ItemDescription",
					Visible = false,
					ReadOnly = true,
                    Actions = new List<FieldAction>()
					{
						new FieldAction("Submit", bg: Resources.Tool_Submit, routine: Post, text: "Send")
					}
				},
                new Field()
                {
					Name = "AliasQty",
					Visible = false,
					ReadOnly = false,
					Label = "Alias Qty",
					Actions = new List<FieldAction>()
					{
					   new FieldAction("Enter", bg: Resources.Tool_Enter, routine: AliasQuantityProceed),
						new FieldAction("Keys", bg: Resources.Tool_Keyboard, routine: Show_Keyboard),
					}
                },
                new Field()
                {
					Name = "AliasQtyDesc",
					ReadOnly = false,
					Visible = false,
					Label = "Alias Desc",ReadString="Alias description",MaxLength=50,AllowsEmpty=false,
					Actions = new List<FieldAction>()
					{
						new FieldAction("Enter", bg: Resources.Tool_Enter, routine: AliasQtyDescProceed),
					    new FieldAction("Keys", bg: Resources.Tool_Keyboard, routine: Show_Keyboard),
						new FieldAction("Submit", bg: Resources.Tool_Submit, routine: Post, text: "Send")
					}
                }
            };
			// Input starts on Alias, the only field created visible.
			CurrentField = Fields[0];
		}

		public async override Task PostAsync()
		{
			try
			{
                await base.PostAsync();
                // Reached only when the base post finishes without throwing.
                DesktopClient.CloseCurrentApplication();
			}
			catch (Exception ex)
			{
				// A failed post is only written to the console, and the screen stays open.
				Console.WriteLine(ex.Message);
			}
		}
		async Task AliasReceivingInit()
		{
			Device.BeginInvokeOnMainThread(async() =>
			{
				this.CreateInputFields();
				_itemService = new ItemsService();
				this.OnEvtetroApplicationClosing += new CancelEventHandler (EvtetroApplicationClosing);
				GetField("Alias").Value = DesktopClient.activeTextBox.Text = this.Alias;
				await AliasProceedAsync().ConfigureAwait(true);
			});
            // The main-thread work is queued but not awaited, so this pause comes before input is
            // activated on the current field, which that work may have moved.
            await Task.Delay(100);

            DesktopClient.ActivateInputFor(CurrentField);
		}
    }
}
