// Stand-in for the ZXing (Java port) namespaces the app imports; only the alias target
// DecoderResult = com.google.zxing.common.DecoderResult has to exist as a type.
namespace com.google.zxing { internal sealed class NamespacePlaceholder { } }
namespace com.google.zxing.common { public sealed class DecoderResult { } }
namespace com.google.zxing.qrcode.decoder { internal sealed class NamespacePlaceholder { } }
