using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Sync.Helpers;

namespace Evtetro.WMS.Desktop
{
	// The app's helpers; those that Evtetro.WMS.Sync.Helpers.ExtensionMethods already has are passed on to it.
	public static partial class ExtensionMethod
	{
		public static string NullToEmptyString(this string text) => ExtensionMethods.NullToEmptyString(text);

		public static bool IsNullOrEmpty(this string text) => ExtensionMethods.IsNullOrEmpty(text);

		public static bool IsNumber(this string value) => ExtensionMethods.IsNumber(value);

		public static long ToInt64(this string value) => ExtensionMethods.ToInt64(value);

		public static int ToInt(this string value) => ExtensionMethods.ToInt(value);

		public static int NullToZeroInt(this object value, int defaultValue = 0) => ExtensionMethods.NullToZeroInt(value, defaultValue);

		public static string NullToEmptyString(this object value) => ExtensionMethods.NullToEmptyString(value);

		public static int ToInt32(this string value) => ExtensionMethods.ToInt32(value);

		public static short ToInt16(this string value) => ExtensionMethods.ToInt16(value);

		public static decimal ToDecimal(this string value) => ExtensionMethods.ToDecimal(value);

		public static decimal? ToDecimalNullable(this string value) => ExtensionMethods.ToDecimalNullable(value);

		public static decimal NullToZeroDecimal(this object value) => ExtensionMethods.NullToZeroDecimal(value);

		// Null stays null: InputPanel's constructor passes its ReadString before it is set.
		public static string EmptyStringToNull(this string text) => string.IsNullOrEmpty(text) ? null : text;

		public static string PadSingleQuotes(this string text) => ExtensionMethods.PadSingleQuotes(text);

		public static bool IsNumeric(this string value) => ExtensionMethods.IsNumeric(value);

		public static double VersionToDouble(this string value) => ExtensionMethods.VersionToDouble(value);

		public static T Clone<T>(this T source) => ExtensionMethods.Clone(source);

		public static T CloneJson<T>(this T source) => ExtensionMethods.Clone(source);

		// For values that are not text: null, or nothing when written out.
		public static bool IsNullOrEmpty(this object value) => value == null || value.ToString().Length == 0;

		// The list from its end, without copying it.
		public static IEnumerable<T> FastReverse<T>(this List<T> list)
		{
			// Lazy: each item is read by index only when the loop reaches it, counting down from
			// the Count at the start.
			for (var i = list.Count - 1; i >= 0; i--)
				yield return list[i];
		}

		// The transaction code as the number the server knows it by.
		public static string Encode(this TransactionCode code) => ((int)code).ToString();

		/// <summary>
		/// Parsed by the current culture; null, empty or unparsable text gives 0.
		/// </summary>
		public static double NullToZeroDouble(this string value) => double.TryParse(value, out var result) ? result : 0;

		// Sage keeps flags as "Y"/"N".
		public static bool FromSageBool(this string value) => value.NullToEmptyString().Trim().ToUpper() == "Y";

		// Look-up filter: the value begins the text when the WH_BEGINS_WITH_LOOKUP modification is on, else it may stand anywhere in it.
		public static bool ContainsOrStartsWith(this string text, string value)
		{
			// An empty value matches every text in both modes. StartsWith(string) compares by the
			// current culture and Contains ordinally, so the modes can differ on accented text.
			return DeviceSettings.HasBeginsWithLookups ? text.NullToEmptyString().StartsWith(value.NullToEmptyString()) : text.NullToEmptyString().Contains(value.NullToEmptyString());
		}

		// A single '&' shows as a mnemonic marker in message texts; doubled it shows as itself.
		public static string PadSingleAmpersandSign(this string text) => text.NullToEmptyString().Replace("&", "&&");

		// A pallet id entered as just its number gets the pallet's type in front of it.
		public static string AddType2PalletID(this string palletId, PalletInfoSet pallet)
		{
			var id = palletId.NullToEmptyString().Trim();
			var type = pallet?.PalletType.NullToEmptyString() ?? string.Empty;
			// With PalletType "P", "123" becomes "P123", while "P123" and non-numeric ids stay as
			// entered. With no pallet the type is empty, which every id starts with, so nothing is
			// added.
			return id.StartsWith(type) || !id.IsNumber() ? id : type + id;
		}

		public static SortableBindingList<T> ToSortedBindingList<T>(this IEnumerable<T> source)
		{
			var list = new SortableBindingList<T>();
			// The source is enumerated once, in order; a null source throws.
			foreach (var item in source)
				list.Add(item);
			return list;
		}

		// For fire-and-forget tasks: a failure is written to the error log instead of being lost.
		public static void LogExceptions(this Task task)
		{
			// Only a faulted task is logged, not a cancelled one; GetBaseException unwraps the
			// AggregateException to the underlying cause.
			task.ContinueWith(t => LogWriterClass.WriteErrorLog("LogExceptions", t.Exception.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);
		}

		static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB" };

		// A byte count as "12.3 MB".
		public static string SizeSuffix(long value)
		{
			var size = (decimal)Math.Abs(value);
			var i = 0;
			// Divides while the size is 1024 or more and a larger suffix remains: 1536 gives "1.5
			// KB", 5 gives "5.0 bytes", and past TB the number just grows.
			for (; size >= 1024 && i < SizeSuffixes.Length - 1; i++)
				size /= 1024;
			// The sign comes from the original value, since the size was made positive above.
			return string.Format("{0}{1:n1} {2}", value < 0 ? "-" : "", size, SizeSuffixes[i]);
		}

		// Plain forms for the files that import this class with "using static" (which brings in no extension methods);
		// the type parameter only keeps their signatures apart from the extension forms.
		public static string NullToEmptyString<T>(T value) => ExtensionMethods.NullToEmptyString(value);

		public static string ToUrlFriendly<T>(T text) => ToUrlFriendly(Convert.ToString(text));

		// A value made safe to put in a URL's query string.
		public static string ToUrlFriendly(this string text) => System.Uri.EscapeDataString(text ?? string.Empty);

		// Sort key in which every run of digits is zero-padded, so "A2" sorts before "A10".
		public static string PadNumbersForSort(string text) => Regex.Replace(text ?? string.Empty, @"\d+", m => m.Value.PadLeft(10, '0'));

		/// <summary>
		/// Each shared member copies its number, so casts between this enum and
		/// ExtensionMethods.TransactionCode keep the code, and Encode sends the same number either
		/// way.
		/// </summary>
		public enum TransactionCode
		{
			ItemInquiry = (int)ExtensionMethods.TransactionCode.ItemInquiry,
			InventoryTransfers = (int)ExtensionMethods.TransactionCode.InventoryTransfers,
			InventoryIssues = (int)ExtensionMethods.TransactionCode.InventoryIssues,
			InventoryReceipts = (int)ExtensionMethods.TransactionCode.InventoryReceipts,
			PhysicalCount = (int)ExtensionMethods.TransactionCode.PhysicalCount,
			AliasItem = (int)ExtensionMethods.TransactionCode.AliasItem,
			CountCard = (int)ExtensionMethods.TransactionCode.CountCard,
			InventoryAdjustments = (int)ExtensionMethods.TransactionCode.InventoryAdjustments,
			PurchaseOrder = (int)ExtensionMethods.TransactionCode.PurchaseOrder,
			Invoicing = (int)ExtensionMethods.TransactionCode.Invoicing,
			Shipping = (int)ExtensionMethods.TransactionCode.Shipping,
			Picking = (int)ExtensionMethods.TransactionCode.Picking,
			ConfirmPicks = (int)ExtensionMethods.TransactionCode.ConfirmPicks,
			BOMAssembly = (int)ExtensionMethods.TransactionCode.BOMAssembly,
			DirectToInvoice = (int)ExtensionMethods.TransactionCode.DirectToInvoice,
			AssignSalesOrder = (int)ExtensionMethods.TransactionCode.AssignSalesOrder,
			RMAReceipt = (int)ExtensionMethods.TransactionCode.RMAReceipt,
			PalletAssembly = (int)ExtensionMethods.TransactionCode.PalletAssembly,
			PalletTransfers = (int)ExtensionMethods.TransactionCode.PalletTransfers,
			DisassemblePallet = (int)ExtensionMethods.TransactionCode.DisassemblePallet,
			BuildPallet = (int)ExtensionMethods.TransactionCode.BuildPallet,
			OrderPicking = (int)ExtensionMethods.TransactionCode.OrderPicking,
			QuickPicking = (int)ExtensionMethods.TransactionCode.QuickPicking,
			DirectedShipping = (int)ExtensionMethods.TransactionCode.DirectedShipping,
			DirectedInvoicing = (int)ExtensionMethods.TransactionCode.DirectedInvoicing,
			WaveBatch = (int)ExtensionMethods.TransactionCode.WaveBatch,
			// Codes of this app only, clear of the codes above: 0 is no transaction; the variants are negative like the directed ones.
			NONE = 0,
			/// <summary>
			/// Zero and NONE are one value; ToString of 0 may give either name.
			/// </summary>
			Zero = NONE,
			/// <summary>
			/// The variants follow their base codes: if InventoryTransfers changes, so does
			/// TransferOffPallet.
			/// </summary>
			TransferOffPallet = -InventoryTransfers,
			TruckUnload = -InventoryReceipts,
			/// <summary>
			/// Fixed, unlike the two above; if any other member also came to -23, the two names
			/// would be one code.
			/// </summary>
			Packing = -23,
		}

		// Enterprise mode of the sales order look-up (the server's enterpriseMode parameter).
		public enum EnterpriseLookupMode
		{
			/// <summary>
			/// Only the standard mode is known here; it is sent as 0.
			/// </summary>
			Standard = 0,
		}

		// Modification (customisation) keys; compared by name with the keys the server sends.
		public enum ModificationCode
		{
			/// <summary>
			/// Since matching is by name, renaming a member stops it matching the server's key.
			/// </summary>
			WH_MAPADOC, BATCH_OVERRIDE, NEXT_BATCH, SYROVIO_AUTO, MIDWAY_INDUSTRIES, EVNETRO_CALNELIX,
			QUARAVIK_ENTERPRISES, WH_DALVENO_SHIPPING, UNIT_LINER, QUICK_PICK, WH_INVOICING_PREFILL_QUANTITY,
			WH_SCANEACHATITEMPROMPT, WH_OVERSHIP_FINGOODS, WH_GOLD_EXTENDEDITEMINQ, WH_BIN_CHANGE, WH_AUTO_LOT_BY_PREFIX,
			WH_AUTO_LOT_BY_DATE, WH_COUNTRY_FRESH_LOTS, WH_SUPERIORMED_CUSTBARCODES, WH_SPECIAL_SORT_ON_SHIPPING,
			WH_SCANEACH_DIRECTEDSHIPPING, WH_ART_SPA, WH_LORNELIA, WH_VERSATILE, WH_PREMIER_TOOL, WH_PO_EXPIRE_DATE,
			WH_SALESORDER_BATCH_RESTRICTION, WH_ABC_PARTS, WH_DM2_COUNTINPURCHUOM, WH_GOLDENVALLEY, WH_PRISALIA,
			WH_ALIAS_W_DESCRIPTION, WH_PICK_IGNORE_INV_QTY, WH_ITEMLOT, WH_PICK_ORDER_RANGE, WH_PO_WHSE_PROMPT,
			WH_ONCE_AGAIN, WH_OJI, WH_FINISH_ITEM_BTN, WH_REBORN, WH_PICKING_BIN_BUTTON, WH_BRIRILIX, WH_CALNENO, WH_IMS,
			WH_ADVANTAGE, WH_STARTING_BIN, WH_IGNORE_INV_QTY, WH_MELVOTO, WH_FLAG_ZONE, WH_INTEC, WH_NON_WOVEN,
			WH_HAWAII_FOODS, WH_PALLETRECEIVING_BT, WH_LANBEVEX, WH_MICI, WH_QUASANOR, WH_BEGINS_WITH_LOOKUP,
			WH_GOLDGLASS, WH_SKYLINE, WH_ALL_MED, WH_HULL, WH_HB_FOODS, WH_ATRO, WH_BIN_EXPLORER, WH_ALLEGRO, WH_NEM,
			WH_PALLET_COUNTS, WH_NIS, WH_ITEM_DESC_PROMPT, WH_TRACKING, WH_PANOR, WH_CAROLINA_BG, WH_VALLEY_TELEPHONE,
			WH_WORK_TOOLS, WH_RECEIVE_PALLET, WH_DM2_TRANSFERS, WH_IGNORE_KIT_QTY, WH_AUTO_LOT_PO_NUMERIC,
			WH_ISSUES_COST, WH_AGRILINES, WH_BROADFIELD, WH_VENDOR_LOT_EXPIRATION_DATE, WH_MISSISSIPPI_BLOOD,
			WH_STORAGE_SOLUTIONS, WH_INV_AUTO_SEND, WH_TRANSFER_LOT_QOH, WH_TALSATRA, WH_DRAREVIO, WH_JOB_OPS,
			WH_GARRINO, WH_DRANEREN, WH_HOME_AUTO, WH_SEND_TO_INVOICE, WH_MB_TRANSFER_FIFO, WH_QUAVITRA, WH_CBS,
			WH_LS_PACKING, WH_CPM_EDUCATIONAL, WH_AUTO_BOX, WH_CHANGE_PRIMARY, WH_CLEAN_UP_PICKED_ITEMS, WH_EVRELIX,
			WH_UST_BRANDS, WH_ORIGIN, WH_COLLECT_COMMENT, WH_LARD, WH_GROUP_SALES, WH_TORVIRIX, WH_IXVIMEX, WH_MOSS,
			WH_ALRELIN, WH_OL_PRODUCTS, WH_BCI, WH_BRIMELIO_TENT, WH_BRIRARIO, WH_AMERICAN_CRAFTS, WH_GET_NEXT_PO_BATCH,
			WH_DIRECTEDPICKING_AUTO_POST, WH_CALLETRO, WH_VELVOZA, WH_COUNT_BY_ITEM_NO_VALIDATION, WH_OL_PRODUCTS_2,
			WH_PALLET_DESCRIPTIONS, WH_PALLET_DIMENSIONS, WH_QP_CHANGE_PALLET, WH_QA_BARCODE, WH_SO_INQUIRY, WH_CAMERA
		}
	}
}
