// Stand-in for the scanner SDK namespaces the app imports without using a type from them
// (Honeywell cross-platform AIDC, the Honeywell barcode service, the DataMan SDK's own namespace,
// Evtetro's barcode binding); DWDataCapture.Barcode is the target of a `using static`.
namespace Honeywell.AIDC.CrossPlatform { internal sealed class NamespacePlaceholder { } }
namespace BarcodeAPI.V1_1_1.Desktop { internal sealed class NamespacePlaceholder { } }
namespace BarcodeAPI.src.honeywell.barcodeservice { internal sealed class NamespacePlaceholder { } }
namespace AndroidDataManSDK.V2 { internal sealed class NamespacePlaceholder { } }
namespace Com.Evtetro.Barcode.Mobility { internal sealed class NamespacePlaceholder { } }
namespace DWDataCapture { public static class Barcode { } }
