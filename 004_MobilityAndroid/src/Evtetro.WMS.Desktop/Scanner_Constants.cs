/*
 * Android intent action names and extra keys for hardware barcode scanners. Because these are
 * const, their values are compiled into every assembly that uses them, so changing a value means
 * rebuilding those assemblies. Intent actions are matched as exact strings, so each value must
 * match what the scanner broadcasts or accepts.
 */
namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Intent actions and extras used by the hardware scanners.
	/// </summary>
	public static class Scanner_Constants
	{
		/// <summary>
		/// Extra keys for the scan source, label type and decoded data.
		/// </summary>
		public const string SOURCE_TAG = "com.motorolasolutions.emdk.datawedge.source";
		public const string LABEL_TYPE_TAG = "com.motorolasolutions.emdk.datawedge.label_type";
		public const string DECODE_DATA_TAG = "com.motorolasolutions.emdk.datawedge.decode_data";
		public const string DATA_STRING_TAG = "com.motorolasolutions.emdk.datawedge.data_string";
		/// <summary>
		/// Magnetic stripe data, the three track values and the three track statuses.
		/// </summary>
		public const string MSR_DATA_TAG = "com.motorolasolutions.emdk.datawedge.msr_data";
		public const string MSR_TRACK1_TAG = "com.motorolasolutions.emdk.datawedge.msr_track1";
		public const string MSR_TRACK2_TAG = "com.motorolasolutions.emdk.datawedge.msr_track2";
		public const string MSR_TRACK3_TAG = "com.motorolasolutions.emdk.datawedge.msr_track3";
		public const string MSR_TRACK1_STATUS_TAG = "com.motorolasolutions.emdk.datawedge.msr_track1_status";
		public const string MSR_TRACK2_STATUS_TAG = "com.motorolasolutions.emdk.datawedge.msr_track2_status";
		public const string MSR_TRACK3_STATUS_TAG = "com.motorolasolutions.emdk.datawedge.msr_track3_status";
		public const string ACTION_SOFTSCANTRIGGER = "com.motorolasolutions.emdk.datawedge.api.ACTION_SOFTSCANTRIGGER";
		public const string EXTRA_PARAM = "com.motorolasolutions.emdk.datawedge.api.EXTRA_PARAMETER";
		/// <summary>
		/// These three are bare command words, not namespaced keys like the entries around them.
		/// </summary>
		public const string DWAPI_START_SCANNING = "START_SCANNING";
		public const string DWAPI_STOP_SCANNING = "STOP_SCANNING";
		public const string DWAPI_TOGGLE_SCANNING = "TOGGLE_SCANNING";
		/// <summary>
		/// These strings use the application's own namespace rather than a scanner vendor's.
		/// </summary>
		public const string OUR_INTENT_ACTION = "com.evtetro.SCAN";
		public const string decodeActionHome = "com.evtetro.receiver.DECODE_HOME";
		public const string extraData = "com.evtetro.receiver.EXTRA_PARAMETER";
		public const string SCANNER_AVAILABLE = "com.evtetro.receiver.AVAILABLE";
		/// <summary>
		/// Action and result key used to ask for, and read back, the list of scanners.
		/// </summary>
		public const string ENUMERATED_LIST = "com.motorolasolutions.emdk.datawedge.api.ACTION_ENUMERATEDSCANNERLIST";
		public const string ENUMERATE_SCANNERS = "com.motorolasolutions.emdk.datawedge.api.ACTION_ENUMERATESCANNERS";
		public const string KEY_ENUMERATEDSCANNERLIST = "DataWedgeAPI_KEY_ENUMERATEDSCANNERLIST";
		/// <summary>
		/// Actions and extra keys for other scanner families.
		/// </summary>
		public const string INTENT_CILICO_BARCODE = "com.barcode.sendBroadcast";
		public const string HONEYWELL_SCAN = "com.honeywell.scantointent.intent.action.SCAN_ACTION";
		public const string HONEYWELL_SCAN_EXTRA = "com.honeywell.scantointent.intent.extra.DATA";
		public const string CIPHERLAB_SOFTTRIGGERDATA = "com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA";
		public const string CIPHERLAB_TRIGGERSCAN = "com.cipherlab.barcodebaseapi.PASS_DATA_2_APP";
		/// <summary>
		/// These last two are short, unqualified names, unlike the package-style strings above.
		/// </summary>
		public const string CIPHERLAB_BCREADERDATA = "Decoder_Data";
		public const string CIPHERLAB_READERSERVICECONNECTED = "SERVICE_CONNECTED";
	}
}
