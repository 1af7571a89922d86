/*
 * Calls a Java barcode-scanning class from C# through JNI. Each public static method looks up its
 * Java method ID once, packs its arguments into a stack-allocated JValue buffer and calls the Java
 * static method on the class reference. It then converts the result back: ints are returned
 * directly, arrays and strings become managed values, and objects become managed peers. The class
 * reference and every method or field ID sit in static fields that start at IntPtr.Zero and are
 * filled on first use, so no setup call is needed first. The nested MWLocation, MWResult and
 * MWResults peers map Java object fields to C# properties, each with its own class reference. The
 * code and subcode masks are single bits that combine with |, while the Found values are plain IDs
 * from 0 to 34.
 */
using System;
using Android.Runtime;

namespace Com.Valtetix {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']"
	[global::Android.Runtime.Register ("com/valtetix/BarcodeScanner", DoNotGenerateAcw=true)]
	public class BarcodeScanner : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_11']"
		[Register ("FOUND_11")]
		public const int Found11 = (int) 22;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_128']"
		[Register ("FOUND_128")]
		public const int Found128 = (int) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_128_GS1']"
		[Register ("FOUND_128_GS1")]
		public const int Found128Gs1 = (int) 20;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_25_COOP']"
		[Register ("FOUND_25_COOP")]
		public const int Found25Coop = (int) 26;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_25_IATA']"
		[Register ("FOUND_25_IATA")]
		public const int Found25Iata = (int) 24;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_25_INTERLEAVED']"
		[Register ("FOUND_25_INTERLEAVED")]
		public const int Found25Interleaved = (int) 15;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_25_INVERTED']"
		[Register ("FOUND_25_INVERTED")]
		public const int Found25Inverted = (int) 27;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_25_MATRIX']"
		[Register ("FOUND_25_MATRIX")]
		public const int Found25Matrix = (int) 25;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_25_STANDARD']"
		[Register ("FOUND_25_STANDARD")]
		public const int Found25Standard = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_39']"
		[Register ("FOUND_39")]
		public const int Found39 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_93']"
		[Register ("FOUND_93")]
		public const int Found93 = (int) 17;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_AZTEC']"
		[Register ("FOUND_AZTEC")]
		public const int FoundAztec = (int) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_CODABAR']"
		[Register ("FOUND_CODABAR")]
		public const int FoundCodabar = (int) 18;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_DM']"
		[Register ("FOUND_DM")]
		public const int FoundDm = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_DOTCODE']"
		[Register ("FOUND_DOTCODE")]
		public const int FoundDotcode = (int) 19;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_EAN_13']"
		[Register ("FOUND_EAN_13")]
		public const int FoundEan13 = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_EAN_8']"
		[Register ("FOUND_EAN_8")]
		public const int FoundEan8 = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_IMB']"
		[Register ("FOUND_IMB")]
		public const int FoundImb = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_ITF14']"
		[Register ("FOUND_ITF14")]
		public const int FoundItf14 = (int) 21;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_MAXICODE']"
		[Register ("FOUND_MAXICODE")]
		public const int FoundMaxicode = (int) 29;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_MICRO_PDF']"
		[Register ("FOUND_MICRO_PDF")]
		public const int FoundMicroPdf = (int) 34;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_MSI']"
		[Register ("FOUND_MSI")]
		public const int FoundMsi = (int) 23;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_NONE']"
		[Register ("FOUND_NONE")]
		public const int FoundNone = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_PDF']"
		[Register ("FOUND_PDF")]
		public const int FoundPdf = (int) 12;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_PLANET']"
		[Register ("FOUND_PLANET")]
		public const int FoundPlanet = (int) 31;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_POSTNET']"
		[Register ("FOUND_POSTNET")]
		public const int FoundPostnet = (int) 30;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_QR']"
		[Register ("FOUND_QR")]
		public const int FoundQr = (int) 13;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_QR_MICRO']"
		[Register ("FOUND_QR_MICRO")]
		public const int FoundQrMicro = (int) 28;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_ROYALMAIL']"
		[Register ("FOUND_ROYALMAIL")]
		public const int FoundRoyalmail = (int) 33;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_RSS_14']"
		[Register ("FOUND_RSS_14")]
		public const int FoundRss14 = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_RSS_14_STACK']"
		[Register ("FOUND_RSS_14_STACK")]
		public const int FoundRss14Stack = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_RSS_EXP']"
		[Register ("FOUND_RSS_EXP")]
		public const int FoundRssExp = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_RSS_LIM']"
		[Register ("FOUND_RSS_LIM")]
		public const int FoundRssLim = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_UPC_A']"
		[Register ("FOUND_UPC_A")]
		public const int FoundUpcA = (int) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='FOUND_UPC_E']"
		[Register ("FOUND_UPC_E")]
		public const int FoundUpcE = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODABAR_INCLUDE_STARTSTOP']"
		[Register ("MWB_CFG_CODABAR_INCLUDE_STARTSTOP")]
		public const int MwbCfgCodabarIncludeStartstop = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODE11_REQ_DOUBLE_CHKSUM']"
		[Register ("MWB_CFG_CODE11_REQ_DOUBLE_CHKSUM")]
		public const int MwbCfgCode11ReqDoubleChksum = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODE11_REQ_SINGLE_CHKSUM']"
		[Register ("MWB_CFG_CODE11_REQ_SINGLE_CHKSUM")]
		public const int MwbCfgCode11ReqSingleChksum = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODE25_REQ_CHKSUM']"
		[Register ("MWB_CFG_CODE25_REQ_CHKSUM")]
		public const int MwbCfgCode25ReqChksum = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODE39_DONT_REQUIRE_STOP']"
		[Register ("MWB_CFG_CODE39_DONT_REQUIRE_STOP")]
		public const int MwbCfgCode39DontRequireStop = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODE39_EXTENDED_MODE']"
		[Register ("MWB_CFG_CODE39_EXTENDED_MODE")]
		public const int MwbCfgCode39ExtendedMode = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODE39_REQUIRE_CHECKSUM']"
		[Register ("MWB_CFG_CODE39_REQUIRE_CHECKSUM")]
		public const int MwbCfgCode39RequireChecksum = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_CODE93_EXTENDED_MODE']"
		[Register ("MWB_CFG_CODE93_EXTENDED_MODE")]
		public const int MwbCfgCode93ExtendedMode = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_EANUPC_DISABLE_ADDON']"
		[Register ("MWB_CFG_EANUPC_DISABLE_ADDON")]
		public const int MwbCfgEanupcDisableAddon = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_CALCULATE_1D_LOCATION']"
		[Register ("MWB_CFG_GLOBAL_CALCULATE_1D_LOCATION")]
		public const int MwbCfgGlobalCalculate1dLocation = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_DISABLE_PREPROCESSING']"
		[Register ("MWB_CFG_GLOBAL_DISABLE_PREPROCESSING")]
		public const int MwbCfgGlobalDisablePreprocessing = (int) 128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_HORIZONTAL_SHARPENING']"
		[Register ("MWB_CFG_GLOBAL_HORIZONTAL_SHARPENING")]
		public const int MwbCfgGlobalHorizontalSharpening = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_ROTATE180']"
		[Register ("MWB_CFG_GLOBAL_ROTATE180")]
		public const int MwbCfgGlobalRotate180 = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_ROTATE90']"
		[Register ("MWB_CFG_GLOBAL_ROTATE90")]
		public const int MwbCfgGlobalRotate90 = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_SHARPENING']"
		[Register ("MWB_CFG_GLOBAL_SHARPENING")]
		public const int MwbCfgGlobalSharpening = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_USE_CENTRIC_SCANNING']"
		[Register ("MWB_CFG_GLOBAL_USE_CENTRIC_SCANNING")]
		public const int MwbCfgGlobalUseCentricScanning = (int) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_VERIFY_1D_LOCATION']"
		[Register ("MWB_CFG_GLOBAL_VERIFY_1D_LOCATION")]
		public const int MwbCfgGlobalVerify1dLocation = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_GLOBAL_VERTICAL_SHARPENING']"
		[Register ("MWB_CFG_GLOBAL_VERTICAL_SHARPENING")]
		public const int MwbCfgGlobalVerticalSharpening = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_MSI_REQ_1010_CHKSUM']"
		[Register ("MWB_CFG_MSI_REQ_1010_CHKSUM")]
		public const int MwbCfgMsiReq1010Chksum = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_MSI_REQ_10_CHKSUM']"
		[Register ("MWB_CFG_MSI_REQ_10_CHKSUM")]
		public const int MwbCfgMsiReq10Chksum = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_MSI_REQ_1110_IBM_CHKSUM']"
		[Register ("MWB_CFG_MSI_REQ_1110_IBM_CHKSUM")]
		public const int MwbCfgMsiReq1110IbmChksum = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_MSI_REQ_1110_NCR_CHKSUM']"
		[Register ("MWB_CFG_MSI_REQ_1110_NCR_CHKSUM")]
		public const int MwbCfgMsiReq1110NcrChksum = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_MSI_REQ_11_IBM_CHKSUM']"
		[Register ("MWB_CFG_MSI_REQ_11_IBM_CHKSUM")]
		public const int MwbCfgMsiReq11IbmChksum = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CFG_MSI_REQ_11_NCR_CHKSUM']"
		[Register ("MWB_CFG_MSI_REQ_11_NCR_CHKSUM")]
		public const int MwbCfgMsiReq11NcrChksum = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_11']"
		[Register ("MWB_CODE_MASK_11")]
		public const int MwbCodeMask11 = (int) 4096;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_128']"
		[Register ("MWB_CODE_MASK_128")]
		public const int MwbCodeMask128 = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_25']"
		[Register ("MWB_CODE_MASK_25")]
		public const int MwbCodeMask25 = (int) 256;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_39']"
		[Register ("MWB_CODE_MASK_39")]
		public const int MwbCodeMask39 = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_93']"
		[Register ("MWB_CODE_MASK_93")]
		public const int MwbCodeMask93 = (int) 512;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_ALL']"
		[Register ("MWB_CODE_MASK_ALL")]
		public const int MwbCodeMaskAll = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_AZTEC']"
		[Register ("MWB_CODE_MASK_AZTEC")]
		public const int MwbCodeMaskAztec = (int) 128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_CODABAR']"
		[Register ("MWB_CODE_MASK_CODABAR")]
		public const int MwbCodeMaskCodabar = (int) 1024;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_DM']"
		[Register ("MWB_CODE_MASK_DM")]
		public const int MwbCodeMaskDm = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_DOTCODE']"
		[Register ("MWB_CODE_MASK_DOTCODE")]
		public const int MwbCodeMaskDotcode = (int) 2048;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_EANUPC']"
		[Register ("MWB_CODE_MASK_EANUPC")]
		public const int MwbCodeMaskEanupc = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_MAXICODE']"
		[Register ("MWB_CODE_MASK_MAXICODE")]
		public const int MwbCodeMaskMaxicode = (int) 16384;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_MSI']"
		[Register ("MWB_CODE_MASK_MSI")]
		public const int MwbCodeMaskMsi = (int) 8192;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_NONE']"
		[Register ("MWB_CODE_MASK_NONE")]
		public const int MwbCodeMaskNone = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_PDF']"
		[Register ("MWB_CODE_MASK_PDF")]
		public const int MwbCodeMaskPdf = (int) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_POSTAL']"
		[Register ("MWB_CODE_MASK_POSTAL")]
		public const int MwbCodeMaskPostal = (int) 32768;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_QR']"
		[Register ("MWB_CODE_MASK_QR")]
		public const int MwbCodeMaskQr = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_CODE_MASK_RSS']"
		[Register ("MWB_CODE_MASK_RSS")]
		public const int MwbCodeMaskRss = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_ID_ECI_MODE']"
		[Register ("MWB_PAR_ID_ECI_MODE")]
		public const int MwbParIdEciMode = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_ID_RESULT_PREFIX']"
		[Register ("MWB_PAR_ID_RESULT_PREFIX")]
		public const int MwbParIdResultPrefix = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_ID_VERIFY_LOCATION']"
		[Register ("MWB_PAR_ID_VERIFY_LOCATION")]
		public const int MwbParIdVerifyLocation = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_VALUE_ECI_DISABLED']"
		[Register ("MWB_PAR_VALUE_ECI_DISABLED")]
		public const int MwbParValueEciDisabled = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_VALUE_ECI_ENABLED']"
		[Register ("MWB_PAR_VALUE_ECI_ENABLED")]
		public const int MwbParValueEciEnabled = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_VALUE_RESULT_PREFIX_ALWAYS']"
		[Register ("MWB_PAR_VALUE_RESULT_PREFIX_ALWAYS")]
		public const int MwbParValueResultPrefixAlways = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_VALUE_RESULT_PREFIX_DEFAULT']"
		[Register ("MWB_PAR_VALUE_RESULT_PREFIX_DEFAULT")]
		public const int MwbParValueResultPrefixDefault = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_VALUE_RESULT_PREFIX_NEVER']"
		[Register ("MWB_PAR_VALUE_RESULT_PREFIX_NEVER")]
		public const int MwbParValueResultPrefixNever = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_VALUE_VERIFY_LOCATION_OFF']"
		[Register ("MWB_PAR_VALUE_VERIFY_LOCATION_OFF")]
		public const int MwbParValueVerifyLocationOff = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_PAR_VALUE_VERIFY_LOCATION_ON']"
		[Register ("MWB_PAR_VALUE_VERIFY_LOCATION_ON")]
		public const int MwbParValueVerifyLocationOn = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_BYTES']"
		[Register ("MWB_RESULT_FT_BYTES")]
		public const int MwbResultFtBytes = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_IMAGE_HEIGHT']"
		[Register ("MWB_RESULT_FT_IMAGE_HEIGHT")]
		public const int MwbResultFtImageHeight = (int) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_IMAGE_WIDTH']"
		[Register ("MWB_RESULT_FT_IMAGE_WIDTH")]
		public const int MwbResultFtImageWidth = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_ISGS1']"
		[Register ("MWB_RESULT_FT_ISGS1")]
		public const int MwbResultFtIsgs1 = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_KANJI']"
		[Register ("MWB_RESULT_FT_KANJI")]
		public const int MwbResultFtKanji = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_LOCATION']"
		[Register ("MWB_RESULT_FT_LOCATION")]
		public const int MwbResultFtLocation = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_MODULES_COUNT_X']"
		[Register ("MWB_RESULT_FT_MODULES_COUNT_X")]
		public const int MwbResultFtModulesCountX = (int) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_MODULES_COUNT_Y']"
		[Register ("MWB_RESULT_FT_MODULES_COUNT_Y")]
		public const int MwbResultFtModulesCountY = (int) 12;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_MODULE_SIZE_X']"
		[Register ("MWB_RESULT_FT_MODULE_SIZE_X")]
		public const int MwbResultFtModuleSizeX = (int) 13;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_MODULE_SIZE_Y']"
		[Register ("MWB_RESULT_FT_MODULE_SIZE_Y")]
		public const int MwbResultFtModuleSizeY = (int) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_PARSER_BYTES']"
		[Register ("MWB_RESULT_FT_PARSER_BYTES")]
		public const int MwbResultFtParserBytes = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_SKEW']"
		[Register ("MWB_RESULT_FT_SKEW")]
		public const int MwbResultFtSkew = (int) 15;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_SUBTYPE']"
		[Register ("MWB_RESULT_FT_SUBTYPE")]
		public const int MwbResultFtSubtype = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_SUCCESS']"
		[Register ("MWB_RESULT_FT_SUCCESS")]
		public const int MwbResultFtSuccess = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_TEXT']"
		[Register ("MWB_RESULT_FT_TEXT")]
		public const int MwbResultFtText = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_FT_TYPE']"
		[Register ("MWB_RESULT_FT_TYPE")]
		public const int MwbResultFtType = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_TYPE_MW']"
		[Register ("MWB_RESULT_TYPE_MW")]
		public const int MwbResultTypeMw = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RESULT_TYPE_RAW']"
		[Register ("MWB_RESULT_TYPE_RAW")]
		public const int MwbResultTypeRaw = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_INVALID_APPLICATION']"
		[Register ("MWB_RTREG_INVALID_APPLICATION")]
		public const int MwbRtregInvalidApplication = (int) -3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_INVALID_CHECKSUM']"
		[Register ("MWB_RTREG_INVALID_CHECKSUM")]
		public const int MwbRtregInvalidChecksum = (int) -2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_INVALID_KEY']"
		[Register ("MWB_RTREG_INVALID_KEY")]
		public const int MwbRtregInvalidKey = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_INVALID_KEY_VERSION']"
		[Register ("MWB_RTREG_INVALID_KEY_VERSION")]
		public const int MwbRtregInvalidKeyVersion = (int) -5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_INVALID_PLATFORM']"
		[Register ("MWB_RTREG_INVALID_PLATFORM")]
		public const int MwbRtregInvalidPlatform = (int) -6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_INVALID_SDK_VERSION']"
		[Register ("MWB_RTREG_INVALID_SDK_VERSION")]
		public const int MwbRtregInvalidSdkVersion = (int) -4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_KEY_EXPIRED']"
		[Register ("MWB_RTREG_KEY_EXPIRED")]
		public const int MwbRtregKeyExpired = (int) -7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_OK']"
		[Register ("MWB_RTREG_OK")]
		public const int MwbRtregOk = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RTREG_REGISTERING_IN_PROGRESS']"
		[Register ("MWB_RTREG_REGISTERING_IN_PROGRESS")]
		public const int MwbRtregRegisteringInProgress = (int) -8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RT_BAD_PARAM']"
		[Register ("MWB_RT_BAD_PARAM")]
		public const int MwbRtBadParam = (int) -3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RT_FAIL']"
		[Register ("MWB_RT_FAIL")]
		public const int MwbRtFail = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RT_NOT_SUPPORTED']"
		[Register ("MWB_RT_NOT_SUPPORTED")]
		public const int MwbRtNotSupported = (int) -2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_RT_OK']"
		[Register ("MWB_RT_OK")]
		public const int MwbRtOk = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SCANDIRECTION_AUTODETECT']"
		[Register ("MWB_SCANDIRECTION_AUTODETECT")]
		public const int MwbScandirectionAutodetect = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SCANDIRECTION_HORIZONTAL']"
		[Register ("MWB_SCANDIRECTION_HORIZONTAL")]
		public const int MwbScandirectionHorizontal = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SCANDIRECTION_OMNI']"
		[Register ("MWB_SCANDIRECTION_OMNI")]
		public const int MwbScandirectionOmni = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SCANDIRECTION_VERTICAL']"
		[Register ("MWB_SCANDIRECTION_VERTICAL")]
		public const int MwbScandirectionVertical = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_C25_COOP']"
		[Register ("MWB_SUBC_MASK_C25_COOP")]
		public const int MwbSubcMaskC25Coop = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_C25_IATA']"
		[Register ("MWB_SUBC_MASK_C25_IATA")]
		public const int MwbSubcMaskC25Iata = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_C25_INTERLEAVED']"
		[Register ("MWB_SUBC_MASK_C25_INTERLEAVED")]
		public const int MwbSubcMaskC25Interleaved = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_C25_INVERTED']"
		[Register ("MWB_SUBC_MASK_C25_INVERTED")]
		public const int MwbSubcMaskC25Inverted = (int) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_C25_ITF14']"
		[Register ("MWB_SUBC_MASK_C25_ITF14")]
		public const int MwbSubcMaskC25Itf14 = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_C25_MATRIX']"
		[Register ("MWB_SUBC_MASK_C25_MATRIX")]
		public const int MwbSubcMaskC25Matrix = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_C25_STANDARD']"
		[Register ("MWB_SUBC_MASK_C25_STANDARD")]
		public const int MwbSubcMaskC25Standard = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_EANUPC_EAN_13']"
		[Register ("MWB_SUBC_MASK_EANUPC_EAN_13")]
		public const int MwbSubcMaskEanupcEan13 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_EANUPC_EAN_8']"
		[Register ("MWB_SUBC_MASK_EANUPC_EAN_8")]
		public const int MwbSubcMaskEanupcEan8 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_EANUPC_UPC_A']"
		[Register ("MWB_SUBC_MASK_EANUPC_UPC_A")]
		public const int MwbSubcMaskEanupcUpcA = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_EANUPC_UPC_E']"
		[Register ("MWB_SUBC_MASK_EANUPC_UPC_E")]
		public const int MwbSubcMaskEanupcUpcE = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_EANUPC_UPC_E1']"
		[Register ("MWB_SUBC_MASK_EANUPC_UPC_E1")]
		public const int MwbSubcMaskEanupcUpcE1 = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_PDF_MICRO']"
		[Register ("MWB_SUBC_MASK_PDF_MICRO")]
		public const int MwbSubcMaskPdfMicro = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_PDF_STANDARD']"
		[Register ("MWB_SUBC_MASK_PDF_STANDARD")]
		public const int MwbSubcMaskPdfStandard = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_POSTAL_IM']"
		[Register ("MWB_SUBC_MASK_POSTAL_IM")]
		public const int MwbSubcMaskPostalIm = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_POSTAL_PLANET']"
		[Register ("MWB_SUBC_MASK_POSTAL_PLANET")]
		public const int MwbSubcMaskPostalPlanet = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_POSTAL_POSTNET']"
		[Register ("MWB_SUBC_MASK_POSTAL_POSTNET")]
		public const int MwbSubcMaskPostalPostnet = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_POSTAL_ROYAL']"
		[Register ("MWB_SUBC_MASK_POSTAL_ROYAL")]
		public const int MwbSubcMaskPostalRoyal = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_QR_MICRO']"
		[Register ("MWB_SUBC_MASK_QR_MICRO")]
		public const int MwbSubcMaskQrMicro = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_QR_STANDARD']"
		[Register ("MWB_SUBC_MASK_QR_STANDARD")]
		public const int MwbSubcMaskQrStandard = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_RSS_14']"
		[Register ("MWB_SUBC_MASK_RSS_14")]
		public const int MwbSubcMaskRss14 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_RSS_EXP']"
		[Register ("MWB_SUBC_MASK_RSS_EXP")]
		public const int MwbSubcMaskRssExp = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/field[@name='MWB_SUBC_MASK_RSS_LIM']"
		[Register ("MWB_SUBC_MASK_RSS_LIM")]
		public const int MwbSubcMaskRssLim = (int) 4;

		/// <summary>
		/// Holds the JNI global reference to the Java BarcodeScanner class once class_ref has found
		/// it, and IntPtr.Zero means it has not been looked up yet. Because it is internal static,
		/// every instance and every static method of this type shares one reference for the life of
		/// the process.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Each read calls JNIEnv.FindClass with the cache field passed by ref. When
		/// java_class_handle is still zero, FindClass resolves the class and stores a global
		/// reference there; otherwise it returns the stored one. Every method-ID lookup and static
		/// call below goes through this property, so only the first touch of any member pays for
		/// the class lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/valtetix/BarcodeScanner", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this managed type stands for, so the
		/// runtime can compare it with the class of the actual object and tell this exact type
		/// apart from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass. A subclass of BarcodeScanner reports a
		/// GetType() different from this type, and that difference is what the constructor's
		/// subclass branch tests.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeScanner); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new object, which is how the
		/// runtime attaches a peer when a Java BarcodeScanner reaches C#. transfer decides whether
		/// the wrapper takes over the reference or leaves it with the caller.
		/// </summary>
		protected BarcodeScanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the no-argument Java constructor. Only the exact-type path of the
		/// constructor fills and uses it, because subclasses are created by runtime type and
		/// signature string instead.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/constructor[@name='BarcodeScanner' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BarcodeScanner () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed IntPtr.Zero, so Handle is normally still zero here. A non-zero
			// Handle means the peer is already attached to a Java object, and building another
			// object would leave a second Java instance behind the same wrapper.
			if (Handle != IntPtr.Zero)
				return;
		// A managed subclass needs a Java object of its own matching Java type, not of the plain
		// BarcodeScanner class. Creation therefore goes through GetType() and the "()V" signature
		// rather than through the cached constructor ID.
		if (GetType () != typeof (BarcodeScanner)) {
			SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "()V"),
					JniHandleOwnership.TransferLocalRef);
			// StartCreateInstance only allocates the Java object, and FinishCreateInstance then
			// runs its Java constructor. SetHandle has already bound the handle between the two
			// calls. The return skips the exact-type path below, which would otherwise create a
			// second object.
			JNIEnv.FinishCreateInstance (Handle, "()V");
			return;
		}
		// The first construction resolves <init> with signature ()V on the class, and later
		// constructions reuse the ID. If two threads race here, both store the same ID, so the
		// race only repeats the lookup.
		if (id_ctor == IntPtr.Zero)
			id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
		// TransferLocalRef hands the local reference returned by StartCreateInstance to SetHandle.
		// SetHandle keeps its own reference and releases the local one, so nothing is left here to
		// delete.
		SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor),
				JniHandleOwnership.TransferLocalRef);
		// Runs the Java constructor on the object allocated just above. It uses the same class
		// reference and method ID, so the constructor matches the class that was allocated.
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// MWBcleanupLib takes no arguments and returns the Java int unchanged. No managed state is
		/// touched, so whatever the call does happens on the Java side.
		/// </summary>
		static IntPtr id_MWBcleanupLib;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBcleanupLib' and count(parameter)=0]"
		[Register ("MWBcleanupLib", "()I", "")]
		public static int MWBcleanupLib ()
		{
			if (id_MWBcleanupLib == IntPtr.Zero)
				id_MWBcleanupLib = JNIEnv.GetStaticMethodID (class_ref, "MWBcleanupLib", "()I");
			// No argument buffer is passed because the signature has no parameters. Compare the
			// methods below, which stackalloc one JValue per parameter.
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBcleanupLib);
		}

		/// <summary>
		/// MWBcropPreviewFrame has the JNI signature ([BIII)[I: a byte array and three ints go in,
		/// and an int array comes out. The byte array is copied into Java and copied back
		/// afterwards, so the caller's array shows any change the Java method made to it.
		/// </summary>
		static IntPtr id_MWBcropPreviewFrame_arrayBIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBcropPreviewFrame' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("MWBcropPreviewFrame", "([BIII)[I", "")]
		public static unsafe int[] MWBcropPreviewFrame (byte[] p0, int p1, int p2, int p3)
		{
			if (id_MWBcropPreviewFrame_arrayBIII == IntPtr.Zero)
				id_MWBcropPreviewFrame_arrayBIII = JNIEnv.GetStaticMethodID (class_ref, "MWBcropPreviewFrame", "([BIII)[I");
			// NewArray creates a fresh Java byte[] local reference holding a copy of p0. The
			// finally block must release it whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Arguments are written in the order of the Java signature: the array handle
				// first, then p1, p2 and p3. The buffer lives on the stack and needs no cleanup
				// once the method returns.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
			// GetArray turns the returned Java int[] into a new managed int[]. TransferLocalRef
			// makes it release the local reference the call returned, so repeated calls from one
			// thread do not pile up local references.
			int[] __ret = JNIEnv.GetArray<int>(JNIEnv.CallStaticObjectMethod  (class_ref, id_MWBcropPreviewFrame_arrayBIII, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
					// This block runs whether the call returned or threw. p0 must be copied back
					// before DeleteLocalRef, because after the delete the Java array can no longer
					// be read. When p0 is null, nothing is copied or deleted.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
			}
		}

		/// <summary>
		/// MWBdisableCode passes p0 unchanged as a Java int and returns the Java int. The
		/// MwbCodeMask constants are each a single bit, from MwbCodeMaskQr 1 and MwbCodeMaskDm 2 up
		/// to MwbCodeMaskPostal 32768, so values built from them with | keep every bit distinct.
		/// MwbCodeMaskNone is 0, and MwbCodeMaskAll is -1, which has every bit set.
		/// </summary>
		static IntPtr id_MWBdisableCode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBdisableCode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBdisableCode", "(I)I", "")]
		public static unsafe int MWBdisableCode (int p0)
		{
			if (id_MWBdisableCode_I == IntPtr.Zero)
				id_MWBdisableCode_I = JNIEnv.GetStaticMethodID (class_ref, "MWBdisableCode", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBdisableCode_I, __args);
		}

		/// <summary>
		/// MWBdisableFlag passes two ints straight through. The MwbCfg values are reused between
		/// groups: MwbCfgCodabarIncludeStartstop, MwbCfgCode11ReqSingleChksum,
		/// MwbCfgCode25ReqChksum and MwbCfgEanupcDisableAddon are all 1, and both extended-mode
		/// flags are 8. A flag number alone therefore cannot tell which of these constants it
		/// stands for.
		/// </summary>
		static IntPtr id_MWBdisableFlag_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBdisableFlag' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBdisableFlag", "(II)I", "")]
		public static unsafe int MWBdisableFlag (int p0, int p1)
		{
			if (id_MWBdisableFlag_II == IntPtr.Zero)
				id_MWBdisableFlag_II = JNIEnv.GetStaticMethodID (class_ref, "MWBdisableFlag", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBdisableFlag_II, __args);
		}

		/// <summary>
		/// MWBdisableSubcode passes both ints unchanged. The MwbSubcMask constants restart at 1 in
		/// every group: QR standard, PDF standard, RSS 14, Postnet, Code 25 interleaved and EAN-13
		/// are all 1. A subcode value on its own is therefore ambiguous.
		/// </summary>
		static IntPtr id_MWBdisableSubcode_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBdisableSubcode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBdisableSubcode", "(II)I", "")]
		public static unsafe int MWBdisableSubcode (int p0, int p1)
		{
			if (id_MWBdisableSubcode_II == IntPtr.Zero)
				id_MWBdisableSubcode_II = JNIEnv.GetStaticMethodID (class_ref, "MWBdisableSubcode", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBdisableSubcode_II, __args);
		}

		/// <summary>
		/// MWBenableCode works like MWBdisableCode: one int goes in, one int comes out, and nothing
		/// is converted. For example, MwbCodeMaskQr (1) | MwbCodeMaskDm (2) | MwbCodeMask128 (32)
		/// gives 35, and its three set bits stay separable.
		/// </summary>
		static IntPtr id_MWBenableCode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBenableCode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBenableCode", "(I)I", "")]
		public static unsafe int MWBenableCode (int p0)
		{
			if (id_MWBenableCode_I == IntPtr.Zero)
				id_MWBenableCode_I = JNIEnv.GetStaticMethodID (class_ref, "MWBenableCode", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBenableCode_I, __args);
		}

		/// <summary>
		/// MWBenableFlag works like MWBdisableFlag. Some flag constants are already combinations:
		/// MwbCfgGlobalSharpening is 3, which equals MwbCfgGlobalHorizontalSharpening (1) |
		/// MwbCfgGlobalVerticalSharpening (2), so passing it sets both bits at once.
		/// </summary>
		static IntPtr id_MWBenableFlag_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBenableFlag' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBenableFlag", "(II)I", "")]
		public static unsafe int MWBenableFlag (int p0, int p1)
		{
			if (id_MWBenableFlag_II == IntPtr.Zero)
				id_MWBenableFlag_II = JNIEnv.GetStaticMethodID (class_ref, "MWBenableFlag", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBenableFlag_II, __args);
		}

		/// <summary>
		/// MWBenableSubcode works like MWBdisableSubcode. Combining all five EAN/UPC subcode bits,
		/// 1 | 2 | 4 | 8 | 16, gives 31. All seven Code 25 subcode bits, 1 through 64, give 127.
		/// </summary>
		static IntPtr id_MWBenableSubcode_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBenableSubcode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBenableSubcode", "(II)I", "")]
		public static unsafe int MWBenableSubcode (int p0, int p1)
		{
			if (id_MWBenableSubcode_II == IntPtr.Zero)
				id_MWBenableSubcode_II = JNIEnv.GetStaticMethodID (class_ref, "MWBenableSubcode", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBenableSubcode_II, __args);
		}

		/// <summary>
		/// MWBgetActiveCodes returns the Java int without decoding it. To test one code family, use
		/// &amp; with a single mask. A value of -1 (MwbCodeMaskAll) has every bit set, so it passes
		/// every single-mask test.
		/// </summary>
		static IntPtr id_MWBgetActiveCodes;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetActiveCodes' and count(parameter)=0]"
		[Register ("MWBgetActiveCodes", "()I", "")]
		public static int MWBgetActiveCodes ()
		{
			if (id_MWBgetActiveCodes == IntPtr.Zero)
				id_MWBgetActiveCodes = JNIEnv.GetStaticMethodID (class_ref, "MWBgetActiveCodes", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetActiveCodes);
		}

		/// <summary>
		/// MWBgetActiveSubcodes takes one int and returns one int, both unchanged. The subcode
		/// constants repeat between groups, so the returned bits alone do not identify a group.
		/// </summary>
		static IntPtr id_MWBgetActiveSubcodes_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetActiveSubcodes' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBgetActiveSubcodes", "(I)I", "")]
		public static unsafe int MWBgetActiveSubcodes (int p0)
		{
			if (id_MWBgetActiveSubcodes_I == IntPtr.Zero)
				id_MWBgetActiveSubcodes_I = JNIEnv.GetStaticMethodID (class_ref, "MWBgetActiveSubcodes", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetActiveSubcodes_I, __args);
		}

		/// <summary>
		/// MWBgetBarcodeLocation takes no arguments and returns a Java float[], which GetArray
		/// copies into a managed float[]. TransferLocalRef releases the call's local reference. The
		/// values come entirely from state held on the Java side.
		/// </summary>
		static IntPtr id_MWBgetBarcodeLocation;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetBarcodeLocation' and count(parameter)=0]"
		[Register ("MWBgetBarcodeLocation", "()[F", "")]
		public static float[] MWBgetBarcodeLocation ()
		{
			if (id_MWBgetBarcodeLocation == IntPtr.Zero)
				id_MWBgetBarcodeLocation = JNIEnv.GetStaticMethodID (class_ref, "MWBgetBarcodeLocation", "()[F");
			return JNIEnv.GetArray<float>(JNIEnv.CallStaticObjectMethod  (class_ref, id_MWBgetBarcodeLocation), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// MWBgetDeviceID returns a Java String. GetString turns it into a managed string and,
		/// because of TransferLocalRef, releases the local reference.
		/// </summary>
		static IntPtr id_MWBgetDeviceID;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetDeviceID' and count(parameter)=0]"
		[Register ("MWBgetDeviceID", "()Ljava/lang/String;", "")]
		public static string MWBgetDeviceID ()
		{
			if (id_MWBgetDeviceID == IntPtr.Zero)
				id_MWBgetDeviceID = JNIEnv.GetStaticMethodID (class_ref, "MWBgetDeviceID", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_MWBgetDeviceID), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// MWBgetDirection returns the Java int unchanged. The MwbScandirection constants are
		/// single bits: horizontal 1, vertical 2, omni 4 and autodetect 8. A result of 3 therefore
		/// has both the horizontal and vertical bits set.
		/// </summary>
		static IntPtr id_MWBgetDirection;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetDirection' and count(parameter)=0]"
		[Register ("MWBgetDirection", "()I", "")]
		public static int MWBgetDirection ()
		{
			if (id_MWBgetDirection == IntPtr.Zero)
				id_MWBgetDirection = JNIEnv.GetStaticMethodID (class_ref, "MWBgetDirection", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetDirection);
		}

		/// <summary>
		/// MWBgetFlags passes one int and returns one int. Several MwbCfg values share the same
		/// number across groups, so the returned bits cannot be decoded without knowing which
		/// group's constants apply.
		/// </summary>
		static IntPtr id_MWBgetFlags_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetFlags' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBgetFlags", "(I)I", "")]
		public static unsafe int MWBgetFlags (int p0)
		{
			if (id_MWBgetFlags_I == IntPtr.Zero)
				id_MWBgetFlags_I = JNIEnv.GetStaticMethodID (class_ref, "MWBgetFlags", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetFlags_I, __args);
		}

		/// <summary>
		/// MWBgetLastType returns the Java int unchanged. The Found constants are plain IDs, one
		/// for each number from 0 (FoundNone) to 34 (FoundMicroPdf), and they are not bits.
		/// FoundPdf 12 and FoundQr 13 share bits, so compare results with == rather than &amp;.
		/// </summary>
		static IntPtr id_MWBgetLastType;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetLastType' and count(parameter)=0]"
		[Register ("MWBgetLastType", "()I", "")]
		public static int MWBgetLastType ()
		{
			if (id_MWBgetLastType == IntPtr.Zero)
				id_MWBgetLastType = JNIEnv.GetStaticMethodID (class_ref, "MWBgetLastType", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetLastType);
		}

		/// <summary>
		/// MWBgetLibVersion returns the Java int unchanged, and this method does not split it into
		/// parts.
		/// </summary>
		static IntPtr id_MWBgetLibVersion;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetLibVersion' and count(parameter)=0]"
		[Register ("MWBgetLibVersion", "()I", "")]
		public static int MWBgetLibVersion ()
		{
			if (id_MWBgetLibVersion == IntPtr.Zero)
				id_MWBgetLibVersion = JNIEnv.GetStaticMethodID (class_ref, "MWBgetLibVersion", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetLibVersion);
		}

		/// <summary>
		/// MWBgetParam passes two ints through. The MwbParId constants are 8, 16 and 32, and each
		/// has its own value constants starting at 0. As a result, 1 is the value of
		/// MwbParValueEciEnabled, MwbParValueResultPrefixAlways and MwbParValueVerifyLocationOn
		/// alike.
		/// </summary>
		static IntPtr id_MWBgetParam_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBgetParam", "(II)I", "")]
		public static unsafe int MWBgetParam (int p0, int p1)
		{
			if (id_MWBgetParam_II == IntPtr.Zero)
				id_MWBgetParam_II = JNIEnv.GetStaticMethodID (class_ref, "MWBgetParam", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetParam_II, __args);
		}

		/// <summary>
		/// MWBgetResultType returns the Java int unchanged. The two result-type constants are
		/// MwbResultTypeRaw 1 and MwbResultTypeMw 2.
		/// </summary>
		static IntPtr id_MWBgetResultType;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetResultType' and count(parameter)=0]"
		[Register ("MWBgetResultType", "()I", "")]
		public static int MWBgetResultType ()
		{
			if (id_MWBgetResultType == IntPtr.Zero)
				id_MWBgetResultType = JNIEnv.GetStaticMethodID (class_ref, "MWBgetResultType", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetResultType);
		}

		/// <summary>
		/// MWBgetScanningRect returns an android.graphics.RectF. GetObject finds or creates the
		/// managed RectF peer for the returned reference and, with TransferLocalRef, takes that
		/// local reference over.
		/// </summary>
		static IntPtr id_MWBgetScanningRect_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetScanningRect' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBgetScanningRect", "(I)Landroid/graphics/RectF;", "")]
		public static unsafe global::Android.Graphics.RectF MWBgetScanningRect (int p0)
		{
			if (id_MWBgetScanningRect_I == IntPtr.Zero)
				id_MWBgetScanningRect_I = JNIEnv.GetStaticMethodID (class_ref, "MWBgetScanningRect", "(I)Landroid/graphics/RectF;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.CallStaticObjectMethod  (class_ref, id_MWBgetScanningRect_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// MWBgetScanningRectArray takes the same kind of int argument as MWBgetScanningRect but
		/// returns a Java float[], which GetArray copies into a managed float[].
		/// </summary>
		static IntPtr id_MWBgetScanningRectArray_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetScanningRectArray' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBgetScanningRectArray", "(I)[F", "")]
		public static unsafe float[] MWBgetScanningRectArray (int p0)
		{
			if (id_MWBgetScanningRectArray_I == IntPtr.Zero)
				id_MWBgetScanningRectArray_I = JNIEnv.GetStaticMethodID (class_ref, "MWBgetScanningRectArray", "(I)[F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.GetArray<float>(JNIEnv.CallStaticObjectMethod  (class_ref, id_MWBgetScanningRectArray_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// MWBgetSupportedCodes returns the Java int unchanged. Because the code masks are single
		/// bits, a bitwise &amp; with one mask isolates one family; for example, result &amp;
		/// MwbCodeMaskPdf is either 0 or 64.
		/// </summary>
		static IntPtr id_MWBgetSupportedCodes;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBgetSupportedCodes' and count(parameter)=0]"
		[Register ("MWBgetSupportedCodes", "()I", "")]
		public static int MWBgetSupportedCodes ()
		{
			if (id_MWBgetSupportedCodes == IntPtr.Zero)
				id_MWBgetSupportedCodes = JNIEnv.GetStaticMethodID (class_ref, "MWBgetSupportedCodes", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBgetSupportedCodes);
		}

		/// <summary>
		/// MWBisLastGS1 returns an int, not a bool, because its JNI signature declares return type
		/// I. Callers therefore compare it with a number.
		/// </summary>
		static IntPtr id_MWBisLastGS1;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBisLastGS1' and count(parameter)=0]"
		[Register ("MWBisLastGS1", "()I", "")]
		public static int MWBisLastGS1 ()
		{
			if (id_MWBisLastGS1 == IntPtr.Zero)
				id_MWBisLastGS1 = JNIEnv.GetStaticMethodID (class_ref, "MWBisLastGS1", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBisLastGS1);
		}

		/// <summary>
		/// This is the Activity overload of MWBregisterSDK: a string and an Activity go in, and an
		/// int comes out. Activity derives from Context, so C# picks this overload for arguments
		/// typed as Activity and the Context overload below for other contexts. Each overload
		/// resolves its own Java signature.
		/// </summary>
		static IntPtr id_MWBregisterSDK_Ljava_lang_String_Landroid_app_Activity_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBregisterSDK' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.app.Activity']]"
		[Register ("MWBregisterSDK", "(Ljava/lang/String;Landroid/app/Activity;)I", "")]
		public static unsafe int MWBregisterSDK (string p0, global::Android.App.Activity p1)
		{
			if (id_MWBregisterSDK_Ljava_lang_String_Landroid_app_Activity_ == IntPtr.Zero)
				id_MWBregisterSDK_Ljava_lang_String_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "MWBregisterSDK", "(Ljava/lang/String;Landroid/app/Activity;)I");
			// NewString creates a Java String local reference from p0. The finally block deletes
			// it, so repeated registrations do not accumulate local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// The JValue built from the Activity peer carries only its Java handle. Nothing
				// references the peer after this line, which is why it is kept alive in the
				// finally block.
				__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallStaticIntMethod (class_ref, id_MWBregisterSDK_Ljava_lang_String_Landroid_app_Activity_, __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// GC.KeepAlive keeps p1 reachable until the Java call has returned. Without it,
				// the managed peer could be collected while Java still uses the handle passed in
				// __args.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// This is the Context overload of MWBregisterSDK, resolved against its own Java signature,
		/// and otherwise it does the same string conversion, call and cleanup as the Activity
		/// overload. The result comes back unchanged. Among the MwbRtreg constants, MwbRtregOk is 0
		/// and the others run from -1 to -8; MwbRtregInvalidApplication shares -3 with
		/// MwbRtBadParam, so the two sets cannot be told apart by value.
		/// </summary>
		static IntPtr id_MWBregisterSDK_Ljava_lang_String_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBregisterSDK' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("MWBregisterSDK", "(Ljava/lang/String;Landroid/content/Context;)I", "")]
		public static unsafe int MWBregisterSDK (string p0, global::Android.Content.Context p1)
		{
			if (id_MWBregisterSDK_Ljava_lang_String_Landroid_content_Context_ == IntPtr.Zero)
				id_MWBregisterSDK_Ljava_lang_String_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "MWBregisterSDK", "(Ljava/lang/String;Landroid/content/Context;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
			int __ret = JNIEnv.CallStaticIntMethod (class_ref, id_MWBregisterSDK_Ljava_lang_String_Landroid_content_Context_, __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// MWBscanGrayscaleImage has the JNI signature ([BII)[B: a byte array and two ints go in,
		/// and a byte array comes out. p0 is copied into a new Java array and copied back into the
		/// caller's array in the finally block. Each call therefore costs two full copies of p0
		/// plus one copy of the result.
		/// </summary>
		static IntPtr id_MWBscanGrayscaleImage_arrayBII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBscanGrayscaleImage' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("MWBscanGrayscaleImage", "([BII)[B", "")]
		public static unsafe byte[] MWBscanGrayscaleImage (byte[] p0, int p1, int p2)
		{
			if (id_MWBscanGrayscaleImage_arrayBII == IntPtr.Zero)
				id_MWBscanGrayscaleImage_arrayBII = JNIEnv.GetStaticMethodID (class_ref, "MWBscanGrayscaleImage", "([BII)[B");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
			// The returned Java byte[] becomes a new managed byte[], separate from p0.
			// TransferLocalRef releases the call's local reference after the copy.
			byte[] __ret = JNIEnv.GetArray<byte>(JNIEnv.CallStaticObjectMethod  (class_ref, id_MWBscanGrayscaleImage_arrayBII, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
					// This runs even if the call throws. p0 receives the Java array's contents
					// before the local reference is deleted.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
			}
		}

		/// <summary>
		/// MWBsetActiveCodes passes p0 unchanged and returns the Java int. For example,
		/// MwbCodeMaskEanupc (16) | MwbCodeMask128 (32) | MwbCodeMaskQr (1) gives 49.
		/// MwbCodeMaskNone (0) sets no bit, and MwbCodeMaskAll (-1) sets all 32.
		/// </summary>
		static IntPtr id_MWBsetActiveCodes_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetActiveCodes' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBsetActiveCodes", "(I)I", "")]
		public static unsafe int MWBsetActiveCodes (int p0)
		{
			if (id_MWBsetActiveCodes_I == IntPtr.Zero)
				id_MWBsetActiveCodes_I = JNIEnv.GetStaticMethodID (class_ref, "MWBsetActiveCodes", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetActiveCodes_I, __args);
		}

		/// <summary>
		/// MWBsetActiveSubcodes passes two ints unchanged. For example, MwbSubcMaskPostalPostnet
		/// (1) | MwbSubcMaskPostalPlanet (2) | MwbSubcMaskPostalIm (4) | MwbSubcMaskPostalRoyal (8)
		/// gives 15.
		/// </summary>
		static IntPtr id_MWBsetActiveSubcodes_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetActiveSubcodes' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBsetActiveSubcodes", "(II)I", "")]
		public static unsafe int MWBsetActiveSubcodes (int p0, int p1)
		{
			if (id_MWBsetActiveSubcodes_II == IntPtr.Zero)
				id_MWBsetActiveSubcodes_II = JNIEnv.GetStaticMethodID (class_ref, "MWBsetActiveSubcodes", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetActiveSubcodes_II, __args);
		}

		/// <summary>
		/// MWBsetDirection passes p0 unchanged. For example, MwbScandirectionHorizontal (1) |
		/// MwbScandirectionVertical (2) gives 3, and adding MwbScandirectionOmni (4) gives 7.
		/// </summary>
		static IntPtr id_MWBsetDirection_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetDirection' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBsetDirection", "(I)I", "")]
		public static unsafe int MWBsetDirection (int p0)
		{
			if (id_MWBsetDirection_I == IntPtr.Zero)
				id_MWBsetDirection_I = JNIEnv.GetStaticMethodID (class_ref, "MWBsetDirection", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetDirection_I, __args);
		}

		/// <summary>
		/// MWBsetDuplicate is the only static method here with no return value, so it uses
		/// CallStaticVoidMethod. Its byte array goes through the same copy-in, copy-back and delete
		/// sequence as the other byte[] methods.
		/// </summary>
		static IntPtr id_MWBsetDuplicate_arrayBI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetDuplicate' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("MWBsetDuplicate", "([BI)V", "")]
		public static unsafe void MWBsetDuplicate (byte[] p0, int p1)
		{
			if (id_MWBsetDuplicate_arrayBI == IntPtr.Zero)
				id_MWBsetDuplicate_arrayBI = JNIEnv.GetStaticMethodID (class_ref, "MWBsetDuplicate", "([BI)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod (class_ref, id_MWBsetDuplicate_arrayBI, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				// KeepAlive keeps p0 reachable up to this point in the finally block. It sits
				// inside the null check, so it runs only when there was an array to copy back.
				GC.KeepAlive (p0);
				}
			}
		}

		/// <summary>
		/// MWBsetDuplicatesTimeout passes p0 unchanged. No range or unit check happens here, so any
		/// int, including zero or a negative value, reaches Java as given.
		/// </summary>
		static IntPtr id_MWBsetDuplicatesTimeout_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetDuplicatesTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBsetDuplicatesTimeout", "(I)I", "")]
		public static unsafe int MWBsetDuplicatesTimeout (int p0)
		{
			if (id_MWBsetDuplicatesTimeout_I == IntPtr.Zero)
				id_MWBsetDuplicatesTimeout_I = JNIEnv.GetStaticMethodID (class_ref, "MWBsetDuplicatesTimeout", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetDuplicatesTimeout_I, __args);
		}

		/// <summary>
		/// MWBsetFlags passes both ints unchanged. For example, MwbCfgCode39RequireChecksum (2) |
		/// MwbCfgCode39DontRequireStop (4) | MwbCfgCode39ExtendedMode (8) gives 14.
		/// MwbCfgGlobalRotate90 (4) and MwbCfgGlobalRotate180 (8) use the same bits as the last
		/// two, so a value alone does not show which set it came from.
		/// </summary>
		static IntPtr id_MWBsetFlags_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetFlags' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBsetFlags", "(II)I", "")]
		public static unsafe int MWBsetFlags (int p0, int p1)
		{
			if (id_MWBsetFlags_II == IntPtr.Zero)
				id_MWBsetFlags_II = JNIEnv.GetStaticMethodID (class_ref, "MWBsetFlags", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetFlags_II, __args);
		}

		/// <summary>
		/// MWBsetLevel passes p0 unchanged. No constant here names a level value, and no range
		/// check happens before the call.
		/// </summary>
		static IntPtr id_MWBsetLevel_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBsetLevel", "(I)I", "")]
		public static unsafe int MWBsetLevel (int p0)
		{
			if (id_MWBsetLevel_I == IntPtr.Zero)
				id_MWBsetLevel_I = JNIEnv.GetStaticMethodID (class_ref, "MWBsetLevel", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetLevel_I, __args);
		}

		/// <summary>
		/// MWBsetMinLength passes both ints unchanged, and nothing rejects zero or negative values
		/// before they reach Java.
		/// </summary>
		static IntPtr id_MWBsetMinLength_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetMinLength' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("MWBsetMinLength", "(II)I", "")]
		public static unsafe int MWBsetMinLength (int p0, int p1)
		{
			if (id_MWBsetMinLength_II == IntPtr.Zero)
				id_MWBsetMinLength_II = JNIEnv.GetStaticMethodID (class_ref, "MWBsetMinLength", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetMinLength_II, __args);
		}

		/// <summary>
		/// MWBsetParam passes three ints unchanged. The constants pair up as follows:
		/// MwbParIdResultPrefix (16) with MwbParValueResultPrefixNever 0, Always 1 or Default 2;
		/// MwbParIdEciMode (8) with EciDisabled 0 or EciEnabled 1; MwbParIdVerifyLocation (32) with
		/// Off 0 or On 1.
		/// </summary>
		static IntPtr id_MWBsetParam_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetParam' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("MWBsetParam", "(III)I", "")]
		public static unsafe int MWBsetParam (int p0, int p1, int p2)
		{
			if (id_MWBsetParam_III == IntPtr.Zero)
				id_MWBsetParam_III = JNIEnv.GetStaticMethodID (class_ref, "MWBsetParam", "(III)I");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetParam_III, __args);
		}

		/// <summary>
		/// MWBsetResultType passes p0 unchanged. MwbResultTypeRaw is 1 and MwbResultTypeMw is 2,
		/// and nothing here rejects other numbers.
		/// </summary>
		static IntPtr id_MWBsetResultType_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetResultType' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("MWBsetResultType", "(I)I", "")]
		public static unsafe int MWBsetResultType (int p0)
		{
			if (id_MWBsetResultType_I == IntPtr.Zero)
				id_MWBsetResultType_I = JNIEnv.GetStaticMethodID (class_ref, "MWBsetResultType", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetResultType_I, __args);
		}

		/// <summary>
		/// This is the Rect overload of MWBsetScanningRect: an int and an android.graphics.Rect go
		/// in, and an int comes out. It creates no Java object of its own, so there is no local
		/// reference to delete and no try/finally.
		/// </summary>
		static IntPtr id_MWBsetScanningRect_ILandroid_graphics_Rect_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetScanningRect' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.graphics.Rect']]"
		[Register ("MWBsetScanningRect", "(ILandroid/graphics/Rect;)I", "")]
		public static unsafe int MWBsetScanningRect (int p0, global::Android.Graphics.Rect p1)
		{
			if (id_MWBsetScanningRect_ILandroid_graphics_Rect_ == IntPtr.Zero)
				id_MWBsetScanningRect_ILandroid_graphics_Rect_ = JNIEnv.GetStaticMethodID (class_ref, "MWBsetScanningRect", "(ILandroid/graphics/Rect;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// The JValue takes the Java handle of the Rect peer, after which the peer is not
			// otherwise used until the KeepAlive below.
			__args [1] = new JValue (p1);
		int __ret = JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetScanningRect_ILandroid_graphics_Rect_, __args);
			// KeepAlive comes after the call, so the Rect peer stays reachable while Java reads
			// the handle it was given.
			GC.KeepAlive (p1);
			return __ret;
		}

		static IntPtr id_MWBsetScanningRect_IFFFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBsetScanningRect' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='float']]"
		[Register ("MWBsetScanningRect", "(IFFFF)I", "")]
		public static unsafe int MWBsetScanningRect (int p0, float p1, float p2, float p3, float p4)
		{
			if (id_MWBsetScanningRect_IFFFF == IntPtr.Zero)
				id_MWBsetScanningRect_IFFFF = JNIEnv.GetStaticMethodID (class_ref, "MWBsetScanningRect", "(IFFFF)I");
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			return JNIEnv.CallStaticIntMethod (class_ref, id_MWBsetScanningRect_IFFFF, __args);
		}

		/// <summary>
		/// MWBvalidateVIN has the JNI signature ([B)I: a byte array goes in, and an int comes out.
		/// As with the other byte[] methods, p0 is copied in and copied back, so any change Java
		/// makes to the array appears in the caller's array.
		/// </summary>
		static IntPtr id_MWBvalidateVIN_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner']/method[@name='MWBvalidateVIN' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("MWBvalidateVIN", "([B)I", "")]
		public static unsafe int MWBvalidateVIN (byte[] p0)
		{
			if (id_MWBvalidateVIN_arrayB == IntPtr.Zero)
				id_MWBvalidateVIN_arrayB = JNIEnv.GetStaticMethodID (class_ref, "MWBvalidateVIN", "([B)I");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallStaticIntMethod (class_ref, id_MWBvalidateVIN_arrayB, __args);
				return __ret;
			} finally {
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
					}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWLocation']"
		[global::Android.Runtime.Register ("com/valtetix/BarcodeScanner$MWLocation", DoNotGenerateAcw=true)]
		public sealed class MWLocation : global::Java.Lang.Object {

			/// <summary>
			/// Field ID for the Java p1 field. It is resolved on first get or set against
			/// MWLocation's own class_ref, which inside this nested class hides the outer
			/// BarcodeScanner one.
			/// </summary>
			static IntPtr p1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWLocation']/field[@name='p1']"
			[Register ("p1")]
			public global::Android.Graphics.PointF P1 {
				// Reads the PointF object field. GetObject wraps the returned reference as a
				// managed PointF peer and, with TransferLocalRef, takes that local reference over.
				// Each read is a new JNI call, so two reads can return different objects if Java
				// changed the field in between.
				get {
					if (p1_jfieldId == IntPtr.Zero)
						p1_jfieldId = JNIEnv.GetFieldID (class_ref, "p1", "Landroid/graphics/PointF;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, p1_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores value into the Java field. The getter and setter both fill p1_jfieldId,
				// so whichever runs first pays for the lookup.
				set {
					if (p1_jfieldId == IntPtr.Zero)
						p1_jfieldId = JNIEnv.GetFieldID (class_ref, "p1", "Landroid/graphics/PointF;");
					// ToLocalJniHandle gives a new local reference to value's Java object, and the
					// finally block deletes it after SetField. The Java field keeps its own
					// reference to the object, so deleting the local one does not clear the field.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, p1_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// P2 works the same way as P1, against the Java p2 field, with its own cached field
			/// ID.
			/// </summary>
			static IntPtr p2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWLocation']/field[@name='p2']"
			[Register ("p2")]
			public global::Android.Graphics.PointF P2 {
				get {
					if (p2_jfieldId == IntPtr.Zero)
						p2_jfieldId = JNIEnv.GetFieldID (class_ref, "p2", "Landroid/graphics/PointF;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, p2_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (p2_jfieldId == IntPtr.Zero)
						p2_jfieldId = JNIEnv.GetFieldID (class_ref, "p2", "Landroid/graphics/PointF;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, p2_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// P3 works the same way as P1, against the Java p3 field, with its own cached field
			/// ID.
			/// </summary>
			static IntPtr p3_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWLocation']/field[@name='p3']"
			[Register ("p3")]
			public global::Android.Graphics.PointF P3 {
				get {
					if (p3_jfieldId == IntPtr.Zero)
						p3_jfieldId = JNIEnv.GetFieldID (class_ref, "p3", "Landroid/graphics/PointF;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, p3_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (p3_jfieldId == IntPtr.Zero)
						p3_jfieldId = JNIEnv.GetFieldID (class_ref, "p3", "Landroid/graphics/PointF;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, p3_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// P4 works the same way as P1, against the Java p4 field, with its own cached field
			/// ID.
			/// </summary>
			static IntPtr p4_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWLocation']/field[@name='p4']"
			[Register ("p4")]
			public global::Android.Graphics.PointF P4 {
				get {
					if (p4_jfieldId == IntPtr.Zero)
						p4_jfieldId = JNIEnv.GetFieldID (class_ref, "p4", "Landroid/graphics/PointF;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, p4_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (p4_jfieldId == IntPtr.Zero)
						p4_jfieldId = JNIEnv.GetFieldID (class_ref, "p4", "Landroid/graphics/PointF;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, p4_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for the Java points field, whose JNI type [Landroid/graphics/PointF; is an
			/// array of PointF rather than a single point like P1 to P4.
			/// </summary>
			static IntPtr points_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWLocation']/field[@name='points']"
			[Register ("points")]
			public global::System.Collections.Generic.IList<global::Android.Graphics.PointF> Points {
				get {
					if (points_jfieldId == IntPtr.Zero)
						points_jfieldId = JNIEnv.GetFieldID (class_ref, "points", "[Landroid/graphics/PointF;");
					// JavaArray<PointF>.FromJniHandle turns the field's array reference into an
					// IList<PointF>. Because of TransferLocalRef, it also takes over the local
					// reference returned by GetObjectField.
					return global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.FromJniHandle (JNIEnv.GetObjectField (Handle, points_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (points_jfieldId == IntPtr.Zero)
						points_jfieldId = JNIEnv.GetFieldID (class_ref, "points", "[Landroid/graphics/PointF;");
					// ToLocalJniHandle builds a Java PointF[] local reference from the managed
					// list for SetField. The finally block deletes that local reference once the
					// field holds the array.
					IntPtr native_value = global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, points_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// MWLocation's own class-reference cache, separate from the outer class's field of the
			/// same name. Each nested type resolves its fields against its own Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// Looks up the nested Java class by the $-separated name that Java uses for
					// nested classes, and caches the global reference in java_class_handle.
					return JNIEnv.FindClass ("com/valtetix/BarcodeScanner$MWLocation", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports the MWLocation Java class to the Java.Lang.Object base, so it can be
			/// compared with the class of the wrapped object.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed type that pairs with ThresholdClass. The constructor below compares
			/// GetType() against this same type to detect subclasses.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (MWLocation); }
			}

			/// <summary>
			/// Wraps an existing Java MWLocation reference, for example the one the LocationPoints
			/// getter of MWResult receives. Because it is internal, code outside this assembly
			/// cannot attach a peer this way.
			/// </summary>
			internal MWLocation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of the Java constructor that takes a float[] (signature ([F)V), filled on
			/// the first exact-type construction.
			/// </summary>
			static IntPtr id_ctor_arrayF;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWLocation']/constructor[@name='BarcodeScanner.MWLocation' and count(parameter)=1 and parameter[1][@type='float[]']]"
			[Register (".ctor", "([F)V", "")]
			public unsafe MWLocation (float[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
				// The float array is copied into a Java array before either creation path, because
				// both paths pass it to the Java constructor through __args.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
			// A managed subclass is created through its runtime type with the same argument
			// buffer, so the Java constructor still receives p0.
			if (GetType () != typeof (MWLocation)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "([F)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "([F)V", __args);
				return;
			}
			if (id_ctor_arrayF == IntPtr.Zero)
				id_ctor_arrayF = JNIEnv.GetMethodID (class_ref, "<init>", "([F)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayF, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayF, __args);
				} finally {
						// Copies the Java array back into p0 and deletes the local reference, on
						// both creation paths and on failure. The block is skipped entirely when
						// p0 is null.
						if (p0 != null) {
							JNIEnv.CopyArray (native_p0, p0);
							JNIEnv.DeleteLocalRef (native_p0);
						global::System.GC.KeepAlive (p0);
						}
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']"
		[global::Android.Runtime.Register ("com/valtetix/BarcodeScanner$MWResult", DoNotGenerateAcw=true)]
		public sealed class MWResult : global::Java.Lang.Object {

			/// <summary>
			/// Field ID for the Java bytes field, a byte array. The property reads and writes the
			/// whole array through IList&lt;byte&gt;.
			/// </summary>
			static IntPtr bytes_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='bytes']"
			[Register ("bytes")]
			public global::System.Collections.Generic.IList<byte> Bytes {
				get {
					if (bytes_jfieldId == IntPtr.Zero)
						bytes_jfieldId = JNIEnv.GetFieldID (class_ref, "bytes", "[B");
					return global::Android.Runtime.JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, bytes_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (bytes_jfieldId == IntPtr.Zero)
						bytes_jfieldId = JNIEnv.GetFieldID (class_ref, "bytes", "[B");
					IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, bytes_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for bytesLength, an int field stored beside bytes. The two properties are
			/// written independently, so setting Bytes does not change BytesLength, and setting
			/// BytesLength does not change Bytes.
			/// </summary>
			static IntPtr bytesLength_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='bytesLength']"
			[Register ("bytesLength")]
			public int BytesLength {
				get {
					if (bytesLength_jfieldId == IntPtr.Zero)
						bytesLength_jfieldId = JNIEnv.GetFieldID (class_ref, "bytesLength", "I");
					return JNIEnv.GetIntField (Handle, bytesLength_jfieldId);
				}
				set {
					if (bytesLength_jfieldId == IntPtr.Zero)
						bytesLength_jfieldId = JNIEnv.GetFieldID (class_ref, "bytesLength", "I");
					JNIEnv.SetField (Handle, bytesLength_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for encryptedResult, a Java String field handled with the same string
			/// conversions as Text and TypeName below.
			/// </summary>
			static IntPtr encryptedResult_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='encryptedResult']"
			[Register ("encryptedResult")]
			public string EncryptedResult {
				get {
					if (encryptedResult_jfieldId == IntPtr.Zero)
						encryptedResult_jfieldId = JNIEnv.GetFieldID (class_ref, "encryptedResult", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, encryptedResult_jfieldId);
					// GetString converts the field's String to a managed string and releases the
					// local reference returned by GetObjectField.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (encryptedResult_jfieldId == IntPtr.Zero)
						encryptedResult_jfieldId = JNIEnv.GetFieldID (class_ref, "encryptedResult", "Ljava/lang/String;");
					// NewString makes a Java String from value for SetField. The local reference
					// is deleted afterwards, while the field keeps its own reference to the
					// String.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, encryptedResult_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// ImageHeight is a plain int field: the getter calls GetIntField and the setter calls
			/// SetField. No local reference is created, so there is no try/finally.
			/// </summary>
			static IntPtr imageHeight_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='imageHeight']"
			[Register ("imageHeight")]
			public int ImageHeight {
				get {
					if (imageHeight_jfieldId == IntPtr.Zero)
						imageHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "imageHeight", "I");
					return JNIEnv.GetIntField (Handle, imageHeight_jfieldId);
				}
				set {
					if (imageHeight_jfieldId == IntPtr.Zero)
						imageHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "imageHeight", "I");
					JNIEnv.SetField (Handle, imageHeight_jfieldId, value);
				}
			}

			/// <summary>
			/// ImageWidth is an int field handled exactly like ImageHeight, with its own cached
			/// field ID.
			/// </summary>
			static IntPtr imageWidth_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='imageWidth']"
			[Register ("imageWidth")]
			public int ImageWidth {
				get {
					if (imageWidth_jfieldId == IntPtr.Zero)
						imageWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "imageWidth", "I");
					return JNIEnv.GetIntField (Handle, imageWidth_jfieldId);
				}
				set {
					if (imageWidth_jfieldId == IntPtr.Zero)
						imageWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "imageWidth", "I");
					JNIEnv.SetField (Handle, imageWidth_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for isGS1, a Java boolean (JNI type Z), which GetBooleanField returns as a
			/// C# bool.
			/// </summary>
			static IntPtr isGS1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='isGS1']"
			[Register ("isGS1")]
			public bool IsGS1 {
				get {
					if (isGS1_jfieldId == IntPtr.Zero)
						isGS1_jfieldId = JNIEnv.GetFieldID (class_ref, "isGS1", "Z");
					return JNIEnv.GetBooleanField (Handle, isGS1_jfieldId);
				}
				set {
					if (isGS1_jfieldId == IntPtr.Zero)
						isGS1_jfieldId = JNIEnv.GetFieldID (class_ref, "isGS1", "Z");
					JNIEnv.SetField (Handle, isGS1_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for isKanji, another Java boolean read and written like IsGS1.
			/// </summary>
			static IntPtr isKanji_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='isKanji']"
			[Register ("isKanji")]
			public bool IsKanji {
				get {
					if (isKanji_jfieldId == IntPtr.Zero)
						isKanji_jfieldId = JNIEnv.GetFieldID (class_ref, "isKanji", "Z");
					return JNIEnv.GetBooleanField (Handle, isKanji_jfieldId);
				}
				set {
					if (isKanji_jfieldId == IntPtr.Zero)
						isKanji_jfieldId = JNIEnv.GetFieldID (class_ref, "isKanji", "Z");
					JNIEnv.SetField (Handle, isKanji_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for locationPoints, which holds a nested MWLocation object. Reading it
			/// returns an MWLocation peer, whose P1 to P4 and Points properties then read that
			/// object's own fields.
			/// </summary>
			static IntPtr locationPoints_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='locationPoints']"
			[Register ("locationPoints")]
			public global::Com.Valtetix.BarcodeScanner.MWLocation LocationPoints {
				get {
					if (locationPoints_jfieldId == IntPtr.Zero)
						locationPoints_jfieldId = JNIEnv.GetFieldID (class_ref, "locationPoints", "Lcom/valtetix/BarcodeScanner$MWLocation;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, locationPoints_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.BarcodeScanner.MWLocation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (locationPoints_jfieldId == IntPtr.Zero)
						locationPoints_jfieldId = JNIEnv.GetFieldID (class_ref, "locationPoints", "Lcom/valtetix/BarcodeScanner$MWLocation;");
					// value's Java handle becomes a new local reference for SetField, and the
					// reference is deleted afterwards. The MWLocation peer itself is left as it
					// was.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, locationPoints_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// ModuleSizeX is a float field (JNI type F), read with GetFloatField and written with
			/// SetField. ModuleSizeY below works the same way.
			/// </summary>
			static IntPtr moduleSizeX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='moduleSizeX']"
			[Register ("moduleSizeX")]
			public float ModuleSizeX {
				get {
					if (moduleSizeX_jfieldId == IntPtr.Zero)
						moduleSizeX_jfieldId = JNIEnv.GetFieldID (class_ref, "moduleSizeX", "F");
					return JNIEnv.GetFloatField (Handle, moduleSizeX_jfieldId);
				}
				set {
					if (moduleSizeX_jfieldId == IntPtr.Zero)
						moduleSizeX_jfieldId = JNIEnv.GetFieldID (class_ref, "moduleSizeX", "F");
					JNIEnv.SetField (Handle, moduleSizeX_jfieldId, value);
				}
			}

			static IntPtr moduleSizeY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='moduleSizeY']"
			[Register ("moduleSizeY")]
			public float ModuleSizeY {
				get {
					if (moduleSizeY_jfieldId == IntPtr.Zero)
						moduleSizeY_jfieldId = JNIEnv.GetFieldID (class_ref, "moduleSizeY", "F");
					return JNIEnv.GetFloatField (Handle, moduleSizeY_jfieldId);
				}
				set {
					if (moduleSizeY_jfieldId == IntPtr.Zero)
						moduleSizeY_jfieldId = JNIEnv.GetFieldID (class_ref, "moduleSizeY", "F");
					JNIEnv.SetField (Handle, moduleSizeY_jfieldId, value);
				}
			}

			/// <summary>
			/// ModulesCountX is an int field, unlike the float module sizes above. ModulesCountY
			/// below works the same way.
			/// </summary>
			static IntPtr modulesCountX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='modulesCountX']"
			[Register ("modulesCountX")]
			public int ModulesCountX {
				get {
					if (modulesCountX_jfieldId == IntPtr.Zero)
						modulesCountX_jfieldId = JNIEnv.GetFieldID (class_ref, "modulesCountX", "I");
					return JNIEnv.GetIntField (Handle, modulesCountX_jfieldId);
				}
				set {
					if (modulesCountX_jfieldId == IntPtr.Zero)
						modulesCountX_jfieldId = JNIEnv.GetFieldID (class_ref, "modulesCountX", "I");
					JNIEnv.SetField (Handle, modulesCountX_jfieldId, value);
				}
			}

			static IntPtr modulesCountY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='modulesCountY']"
			[Register ("modulesCountY")]
			public int ModulesCountY {
				get {
					if (modulesCountY_jfieldId == IntPtr.Zero)
						modulesCountY_jfieldId = JNIEnv.GetFieldID (class_ref, "modulesCountY", "I");
					return JNIEnv.GetIntField (Handle, modulesCountY_jfieldId);
				}
				set {
					if (modulesCountY_jfieldId == IntPtr.Zero)
						modulesCountY_jfieldId = JNIEnv.GetFieldID (class_ref, "modulesCountY", "I");
					JNIEnv.SetField (Handle, modulesCountY_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for skew, a float field read with GetFloatField.
			/// </summary>
			static IntPtr skew_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='skew']"
			[Register ("skew")]
			public float Skew {
				get {
					if (skew_jfieldId == IntPtr.Zero)
						skew_jfieldId = JNIEnv.GetFieldID (class_ref, "skew", "F");
					return JNIEnv.GetFloatField (Handle, skew_jfieldId);
				}
				set {
					if (skew_jfieldId == IntPtr.Zero)
						skew_jfieldId = JNIEnv.GetFieldID (class_ref, "skew", "F");
					JNIEnv.SetField (Handle, skew_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for subtype, an int field passed through unchanged.
			/// </summary>
			static IntPtr subtype_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='subtype']"
			[Register ("subtype")]
			public int Subtype {
				get {
					if (subtype_jfieldId == IntPtr.Zero)
						subtype_jfieldId = JNIEnv.GetFieldID (class_ref, "subtype", "I");
					return JNIEnv.GetIntField (Handle, subtype_jfieldId);
				}
				set {
					if (subtype_jfieldId == IntPtr.Zero)
						subtype_jfieldId = JNIEnv.GetFieldID (class_ref, "subtype", "I");
					JNIEnv.SetField (Handle, subtype_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for text, a Java String field. Its getter and setter convert strings the
			/// same way as EncryptedResult.
			/// </summary>
			static IntPtr text_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='text']"
			[Register ("text")]
			public string Text {
				get {
					if (text_jfieldId == IntPtr.Zero)
						text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, text_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (text_jfieldId == IntPtr.Zero)
						text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, text_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for type, an int field. TypeName below is a separate String field, so
			/// changing one does not update the other.
			/// </summary>
			static IntPtr type_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='type']"
			[Register ("type")]
			public int Type {
				get {
					if (type_jfieldId == IntPtr.Zero)
						type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
					return JNIEnv.GetIntField (Handle, type_jfieldId);
				}
				set {
					if (type_jfieldId == IntPtr.Zero)
						type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
					JNIEnv.SetField (Handle, type_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for typeName, a Java String field converted like Text.
			/// </summary>
			static IntPtr typeName_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/field[@name='typeName']"
			[Register ("typeName")]
			public string TypeName {
				get {
					if (typeName_jfieldId == IntPtr.Zero)
						typeName_jfieldId = JNIEnv.GetFieldID (class_ref, "typeName", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, typeName_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (typeName_jfieldId == IntPtr.Zero)
						typeName_jfieldId = JNIEnv.GetFieldID (class_ref, "typeName", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, typeName_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// MWResult's own class-reference cache, resolved from the $-separated nested class
			/// name on first use.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/valtetix/BarcodeScanner$MWResult", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MWResult); }
			}

			/// <summary>
			/// Wraps an existing Java MWResult reference. This is the path GetResult in MWResults
			/// relies on when GetObject needs a new peer.
			/// </summary>
			internal MWResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of MWResult's no-argument constructor. This static belongs to MWResult and
			/// is distinct from BarcodeScanner.id_ctor.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResult']/constructor[@name='BarcodeScanner.MWResult' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public MWResult () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
			// Same subclass check as in the outer constructor: a derived managed type is created
			// through its runtime type, not through MWResult's cached constructor ID.
			if (GetType () != typeof (MWResult)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResults']"
		[global::Android.Runtime.Register ("com/valtetix/BarcodeScanner$MWResults", DoNotGenerateAcw=true)]
		public sealed class MWResults : global::Java.Lang.Object {

			/// <summary>
			/// Field ID for count, an int field. It is stored apart from results, so setting Count
			/// does not resize the list, and changing the list does not update Count.
			/// </summary>
			static IntPtr count_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResults']/field[@name='count']"
			[Register ("count")]
			public int Count {
				get {
					if (count_jfieldId == IntPtr.Zero)
						count_jfieldId = JNIEnv.GetFieldID (class_ref, "count", "I");
					return JNIEnv.GetIntField (Handle, count_jfieldId);
				}
				set {
					if (count_jfieldId == IntPtr.Zero)
						count_jfieldId = JNIEnv.GetFieldID (class_ref, "count", "I");
					JNIEnv.SetField (Handle, count_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID for results, declared in Java as java.util.ArrayList. That is why the
			/// property is a non-generic IList whose items come back typed as object.
			/// </summary>
			static IntPtr results_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResults']/field[@name='results']"
			[Register ("results")]
			public global::System.Collections.IList Results {
				get {
					if (results_jfieldId == IntPtr.Zero)
						results_jfieldId = JNIEnv.GetFieldID (class_ref, "results", "Ljava/util/ArrayList;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, results_jfieldId);
					// JavaList.FromJniHandle turns the ArrayList reference into an IList and,
					// through TransferLocalRef, takes over the local reference.
					return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (results_jfieldId == IntPtr.Zero)
						results_jfieldId = JNIEnv.GetFieldID (class_ref, "results", "Ljava/util/ArrayList;");
					// JavaList.ToLocalJniHandle produces a Java list local reference for value,
					// which is deleted after SetField stores it.
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, results_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for version, an int field read and written directly.
			/// </summary>
			static IntPtr version_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResults']/field[@name='version']"
			[Register ("version")]
			public int Version {
				get {
					if (version_jfieldId == IntPtr.Zero)
						version_jfieldId = JNIEnv.GetFieldID (class_ref, "version", "I");
					return JNIEnv.GetIntField (Handle, version_jfieldId);
				}
				set {
					if (version_jfieldId == IntPtr.Zero)
						version_jfieldId = JNIEnv.GetFieldID (class_ref, "version", "I");
					JNIEnv.SetField (Handle, version_jfieldId, value);
				}
			}

			/// <summary>
			/// MWResults' own class-reference cache, independent of the BarcodeScanner, MWLocation
			/// and MWResult caches.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/valtetix/BarcodeScanner$MWResults", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MWResults); }
			}

			/// <summary>
			/// Wraps an existing Java MWResults reference without creating a new object.
			/// </summary>
			internal MWResults (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of the Java constructor taking a byte[] (signature ([B)V), the only
			/// constructor this type offers to managed code.
			/// </summary>
			static IntPtr id_ctor_arrayB;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResults']/constructor[@name='BarcodeScanner.MWResults' and count(parameter)=1 and parameter[1][@type='byte[]']]"
			[Register (".ctor", "([B)V", "")]
			public unsafe MWResults (byte[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
				// p0 is copied into a Java array before either creation path, because both pass
				// __args to the Java constructor.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
			// A managed subclass is created through its runtime type with the same byte-array
			// argument, so the Java side still receives p0.
			if (GetType () != typeof (MWResults)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "([B)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "([B)V", __args);
				return;
			}
			if (id_ctor_arrayB == IntPtr.Zero)
				id_ctor_arrayB = JNIEnv.GetMethodID (class_ref, "<init>", "([B)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayB, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayB, __args);
				} finally {
						// Copies the Java array back into p0 and deletes the local reference,
						// whichever creation path ran and even on failure. The block is skipped
						// when p0 is null.
						if (p0 != null) {
							JNIEnv.CopyArray (native_p0, p0);
							JNIEnv.DeleteLocalRef (native_p0);
						global::System.GC.KeepAlive (p0);
						}
				}
			}

			/// <summary>
			/// getResult is an instance method, so its ID comes from GetMethodID rather than
			/// GetStaticMethodID, and it is called on this object's Handle with CallObjectMethod.
			/// The int index is passed unchanged, and no check against Count happens here. The
			/// returned object is wrapped as an MWResult peer through GetObject with
			/// TransferLocalRef.
			/// </summary>
			static IntPtr id_getResult_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='BarcodeScanner.MWResults']/method[@name='getResult' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getResult", "(I)Lcom/valtetix/BarcodeScanner$MWResult;", "")]
			public unsafe global::Com.Valtetix.BarcodeScanner.MWResult GetResult (int p0)
			{
				if (id_getResult_I == IntPtr.Zero)
					id_getResult_I = JNIEnv.GetMethodID (class_ref, "getResult", "(I)Lcom/valtetix/BarcodeScanner$MWResult;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Valtetix.BarcodeScanner.MWResult> (JNIEnv.CallObjectMethod  (Handle, id_getResult_I, __args), JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
