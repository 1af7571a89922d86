/*
 * Maps icon names to image files. Each static property builds and returns a new Xamarin.Forms
 * Image whose Source is a fixed file name. Nothing is cached, so every read gives a separate view
 * that can sit in its own layout without pulling another caller's image out of its parent. Many
 * properties share one file, so a property name tells where an icon is used rather than which
 * picture it shows.
 */
namespace Evtetro.WMS.Desktop.Properties
{
	/// <summary>
	/// The class holds no state. A string Source is converted implicitly to an ImageSource, and a
	/// bare file name such as these is loaded as a file image from the app's bundled images.
	/// </summary>
	public static class Resources
	{
		public static Xamarin.Forms.Image Tool_Enter
		{
			// Like every getter below it, this one allocates on each access, so reading it
			// repeatedly creates a new Image each time.
			get{return new Xamarin.Forms.Image() { Source = "enterkey.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Lookup
		{
			get{return new Xamarin.Forms.Image() { Source = "search.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Keyboard
		{
			get{return new Xamarin.Forms.Image() { Source = "keyboard.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Reset
		{
			get{return new Xamarin.Forms.Image() { Source = "reset_filter.png" }; }
		}

		/// <summary>
		/// Tool_Submit and Tool_Process both load send.png and look the same; Tool_SubmitLauncher
		/// uses submit.png instead.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Submit
		{
			get{return new Xamarin.Forms.Image() { Source = "send.png" }; }
		}

		public static Xamarin.Forms.Image Tool_SubmitLauncher
		{
			get{return new Xamarin.Forms.Image() { Source = "submit.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Process
		{
			get{return new Xamarin.Forms.Image() { Source = "send.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Server
		{
			get{return new Xamarin.Forms.Image() { Source = "server.png" }; }
		}

		public static Xamarin.Forms.Image Tool_truck
		{
			get{return new Xamarin.Forms.Image() { Source = "truck.png" }; }
		}

		/// <summary>
		/// Batchmode_On and Batchmode_Off differ only in file name, link.png versus unlink.png.
		/// </summary>
		public static Xamarin.Forms.Image Batchmode_On
		{
			get{return new Xamarin.Forms.Image() { Source = "link.png" }; }
		}

		public static Xamarin.Forms.Image Batchmode_Off
		{
			get{return new Xamarin.Forms.Image() { Source = "unlink.png" }; }
		}

		public static Xamarin.Forms.Image Review_btn
		{
			get{return new Xamarin.Forms.Image() { Source = "review.png" }; }
		}

		/// <summary>
		/// Settings and Tool_Settings both return settings.png.
		/// </summary>
		public static Xamarin.Forms.Image Settings
		{
			get{return new Xamarin.Forms.Image() { Source = "settings.png" }; }
		}

		public static Xamarin.Forms.Image Speech
		{
			get{return new Xamarin.Forms.Image() { Source = "speech.png" }; }
		}

		/// <summary>
		/// Tool_ScanEach_Selected and Tool_ScanEach differ only in file name, scaneach_on.png
		/// versus scaneach.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_ScanEach_Selected
		{
			get{return new Xamarin.Forms.Image() { Source = "scaneach_on.png" }; }
		}

		public static Xamarin.Forms.Image Tool_ScanEach
		{
			get{return new Xamarin.Forms.Image() { Source = "scaneach.png" }; }
		}

		/// <summary>
		/// The four print properties each load a different file: print.png, print_auto.png,
		/// print_prompt.png and print_on.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Print
		{
			get{return new Xamarin.Forms.Image() { Source = "print.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Print_auto
		{
			get{return new Xamarin.Forms.Image() { Source = "print_auto.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Print_prompt
		{
			get{return new Xamarin.Forms.Image() { Source = "print_prompt.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Print_active
		{
			get{return new Xamarin.Forms.Image() { Source = "print_on.png" }; }
		}

		/// <summary>
		/// trash.png backs Tool_trashcan and also DelLot_btn, DelLot_serial, DelItem_btn and
		/// DelLot_order, so all five show the same picture.
		/// </summary>
		public static Xamarin.Forms.Image Tool_trashcan
		{
			get{return new Xamarin.Forms.Image() { Source = "trash.png" }; }
		}

		/// <summary>
		/// Login uses Login.png, while Tool_Login further down loads question.png.
		/// </summary>
		public static Xamarin.Forms.Image Login
		{
			get{return new Xamarin.Forms.Image() { Source = "Login.png" }; }
		}

		public static Xamarin.Forms.Image Tool_forklift
		{
			get{return new Xamarin.Forms.Image() { Source = "forklift.png" }; }
		}

		/// <summary>
		/// Tool_Next loads hashtag.png; the separate Tool_NextBox and NextBox_btn properties both
		/// use newbox.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Next
		{
			get{return new Xamarin.Forms.Image() { Source = "hashtag.png" }; }
		}

		public static Xamarin.Forms.Image DelLot_btn
		{
			get{return new Xamarin.Forms.Image() { Source = "trash.png" }; }
		}

		public static Xamarin.Forms.Image DelLot_serial
		{
			get{return new Xamarin.Forms.Image() { Source = "trash.png" }; }
		}

		public static Xamarin.Forms.Image DelItem_btn
		{
			get{return new Xamarin.Forms.Image() { Source = "trash.png" }; }
		}

		/// <summary>
		/// checkmark.png is shared by Tool_Green_Check, Action_Ok, Action_Button_Green and
		/// Action_Button_On.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Green_Check
		{
			get{return new Xamarin.Forms.Image() { Source = "checkmark.png" }; }
		}

		/// <summary>
		/// cancel.png is shared by Tool_Cancel, Action_Cancel, Action_Button_Red and
		/// Action_Button_Off, so the four Action_Button properties choose between only two files.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Cancel
		{
			get{return new Xamarin.Forms.Image() { Source = "cancel.png" }; }
		}

		public static Xamarin.Forms.Image Action_Ok
		{
			get{return new Xamarin.Forms.Image() { Source = "checkmark.png" }; }
		}

		public static Xamarin.Forms.Image Action_Cancel
		{
			get{return new Xamarin.Forms.Image() { Source = "cancel.png" }; }
		}

		public static Xamarin.Forms.Image Action_Button_Green
		{
			get{return new Xamarin.Forms.Image() { Source = "checkmark.png" }; }
		}

		public static Xamarin.Forms.Image Action_Button_Red
		{
			get{return new Xamarin.Forms.Image() { Source = "cancel.png" }; }
		}

		public static Xamarin.Forms.Image Action_Button_Off
		{
			get{return new Xamarin.Forms.Image() { Source = "cancel.png" }; }
		}

		public static Xamarin.Forms.Image Action_Button_On
		{
			get{return new Xamarin.Forms.Image() { Source = "checkmark.png" }; }
		}

		public static Xamarin.Forms.Image Tool_NextBox
		{
			get{return new Xamarin.Forms.Image() { Source = "newbox.png" }; }
		}

		/// <summary>
		/// question.png serves Tool_Login, Tool_Exit, Unresolved_btn and Tool_Batch alike.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Login
		{
			get{return new Xamarin.Forms.Image() { Source = "question.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Settings
		{
			get{return new Xamarin.Forms.Image() { Source = "settings.png" }; }
		}

		/// <summary>
		/// Tool_Pallet and Pallet both read pallet.png, while Tool_Pallet_enabled and NextPallet
		/// use pallet_enabled.png and pallet_add.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Pallet
		{
			get{return new Xamarin.Forms.Image() { Source = "pallet.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Pallet_enabled
		{
			get{return new Xamarin.Forms.Image() { Source = "pallet_enabled.png" }; }
		}

		public static Xamarin.Forms.Image NextPallet
		{
			get{return new Xamarin.Forms.Image() { Source = "pallet_add.png" }; }
		}

		public static Xamarin.Forms.Image Pallet
		{
			get{return new Xamarin.Forms.Image() { Source = "pallet.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Exit
		{
			get{return new Xamarin.Forms.Image() { Source = "question.png" }; }
		}

		public static Xamarin.Forms.Image Tool_PO
		{
			get{return new Xamarin.Forms.Image() { Source = "po.png" }; }
		}

		public static Xamarin.Forms.Image Tool_ASN
		{
			get{return new Xamarin.Forms.Image() { Source = "asn.png" }; }
		}

		public static Xamarin.Forms.Image Unresolved_btn
		{
			get{return new Xamarin.Forms.Image() { Source = "question.png" }; }
		}

		public static Xamarin.Forms.Image DelLot_order
		{
			get{return new Xamarin.Forms.Image() { Source = "trash.png" }; }
		}

		/// <summary>
		/// barcode.png is shared by Tool_Box, Tool_Item and barcode_laser.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Box
		{
			get{return new Xamarin.Forms.Image() { Source = "barcode.png" }; }
		}

		public static Xamarin.Forms.Image NextBox_btn
		{
			get{return new Xamarin.Forms.Image() { Source = "newbox.png" }; }
		}

		public static Xamarin.Forms.Image Tool_shield
		{
			get{return new Xamarin.Forms.Image() { Source = "shield.png" }; }
		}

		/// <summary>
		/// Move_End and Tool_FastForward both load fastforward.png; Tool_Rewind has its own
		/// rewind.png.
		/// </summary>
		public static Xamarin.Forms.Image Move_End
		{
			get{return new Xamarin.Forms.Image() { Source = "fastforward.png" }; }
		}

		/// <summary>
		/// picklist.png backs Pick_List, Tool_Pick_List and List.
		/// </summary>
		public static Xamarin.Forms.Image Pick_List
		{
			get{return new Xamarin.Forms.Image() { Source = "picklist.png" }; }
		}

		public static Xamarin.Forms.Image Tool_FastForward
		{
			get{return new Xamarin.Forms.Image() { Source = "fastforward.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Rewind
		{
			get{return new Xamarin.Forms.Image() { Source = "rewind.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Pick_List
		{
			get{return new Xamarin.Forms.Image() { Source = "picklist.png" }; }
		}

		public static Xamarin.Forms.Image Tool_SyncLog
		{
			get{return new Xamarin.Forms.Image() { Source = "synclog.png" }; }
		}

		/// <summary>
		/// Tool_Select_Range and Tool_Select_Range_Selected differ only in file name, range.png
		/// versus range_enabled.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Select_Range
		{
			get{return new Xamarin.Forms.Image() { Source = "range.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Select_Range_Selected
		{
			get{return new Xamarin.Forms.Image() { Source = "range_enabled.png" }; }
		}

		/// <summary>
		/// document.png is returned by Tool_Desc, Tool_SO and Tool_Pencil, while Tool_Document uses
		/// the separate Tool_document.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Desc
		{
			get{return new Xamarin.Forms.Image() { Source = "document.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Item
		{
			get{return new Xamarin.Forms.Image() { Source = "barcode.png" }; }
		}

		public static Xamarin.Forms.Image TRAY
		{
			get{return new Xamarin.Forms.Image() { Source = "tray.png" }; }
		}

		public static Xamarin.Forms.Image EACH
		{
			get{return new Xamarin.Forms.Image() { Source = "each.png" }; }
		}

		public static Xamarin.Forms.Image List
		{
			get{return new Xamarin.Forms.Image() { Source = "picklist.png" }; }
		}

		public static Xamarin.Forms.Image AddToOrder
		{
			get{return new Xamarin.Forms.Image() { Source = "AddToOrder.png" }; }
		}

		public static Xamarin.Forms.Image Bin_Transfer
		{
			get{return new Xamarin.Forms.Image() { Source = "bin_transfer.png" }; }
		}

		public static Xamarin.Forms.Image NewMessage
		{
			get{return new Xamarin.Forms.Image() { Source = "new_message.png" }; }
		}

		public static Xamarin.Forms.Image Tool_CheckData
		{
			get{return new Xamarin.Forms.Image() { Source = "tool_checkdata.png" }; }
		}

		public static Xamarin.Forms.Image ParcelShipping
		{
			get{return new Xamarin.Forms.Image() { Source = "ParcelShipping.png" }; }
		}

		public static Xamarin.Forms.Image Camera
		{
			get{return new Xamarin.Forms.Image() { Source = "camera.png" }; }
		}

		/// <summary>
		/// Tool_Camera and Tool_Camera_enabled each have their own file, separate from the
		/// camera.png behind Camera.
		/// </summary>
		public static Xamarin.Forms.Image Tool_Camera
		{
			get{return new Xamarin.Forms.Image() { Source = "Tool_Camera.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Camera_enabled
		{
			get{return new Xamarin.Forms.Image() { Source = "Tool_Camera_enabled.png" }; }
		}

		/// <summary>
		/// Tool_reload loads server_update.png, while Tool_Server uses server.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_reload
		{
			get{return new Xamarin.Forms.Image() { Source = "server_update.png" }; }
		}

		public static Xamarin.Forms.Image Tool_SO
		{
			get{return new Xamarin.Forms.Image() { Source = "document.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Batch
		{
			get{return new Xamarin.Forms.Image() { Source = "question.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Gauge
		{
			get{return new Xamarin.Forms.Image() { Source = "speedometer.png" }; }
		}

		/// <summary>
		/// The barcode_laser property resolves to barcode.png. InventoryForm sets the string
		/// "barcode_laser.png" as a button Source directly and does not read this property.
		/// </summary>
		public static Xamarin.Forms.Image barcode_laser
		{
			get{return new Xamarin.Forms.Image() { Source = "barcode.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Document
		{
			get{return new Xamarin.Forms.Image() { Source = "Tool_document.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Add
		{
			get{return new Xamarin.Forms.Image() { Source = "add.png" }; }
		}

		public static Xamarin.Forms.Image Tool_Pencil
		{
			get{return new Xamarin.Forms.Image() { Source = "document.png" }; }
		}

		/// <summary>
		/// Tool_GS1 and Tool_GS1_enabled differ only in file name, gs1.png versus gs1_on.png.
		/// </summary>
		public static Xamarin.Forms.Image Tool_GS1
		{
			get{return new Xamarin.Forms.Image() { Source = "gs1.png" }; }
		}

		public static Xamarin.Forms.Image Tool_GS1_enabled
		{
			get{return new Xamarin.Forms.Image() { Source = "gs1_on.png" }; }
		}

		/// <summary>
		/// Tool_PutAwayCart and Tool_PutAwayCart_Selected load two distinct files whose names match
		/// the properties.
		/// </summary>
		public static Xamarin.Forms.Image Tool_PutAwayCart
		{
			get{return new Xamarin.Forms.Image() { Source = "Tool_PutAwayCart.png" }; }
		}

		public static Xamarin.Forms.Image Tool_PutAwayCart_Selected
		{
			get{return new Xamarin.Forms.Image() { Source = "Tool_PutAwayCart_Selected.png" }; }
		}

		public static Xamarin.Forms.Image truck_unload
		{
			get{return new Xamarin.Forms.Image() { Source = "truck_unload.png" }; }
		}

		/// <summary>
		/// clipboard_red loads checklist.png; no file named after the property is used.
		/// </summary>
		public static Xamarin.Forms.Image clipboard_red
		{
			get{return new Xamarin.Forms.Image() { Source = "checklist.png" }; }
		}

		public static Xamarin.Forms.Image Verification
		{
			get{return new Xamarin.Forms.Image() { Source = "Verification.png" }; }
		}

		public static Xamarin.Forms.Image pick2container
		{
			get{return new Xamarin.Forms.Image() { Source = "pick2container.png" }; }
		}

		public static Xamarin.Forms.Image container_transfer
		{
			get{return new Xamarin.Forms.Image() { Source = "container_transfer.png" }; }
		}

		/// <summary>
		/// pallet_picking loads shopping_cart_pallet.png, not the pallet.png used by Pallet and
		/// Tool_Pallet.
		/// </summary>
		public static Xamarin.Forms.Image pallet_picking
		{
			get{return new Xamarin.Forms.Image() { Source = "shopping_cart_pallet.png" }; }
		}
	}
}
