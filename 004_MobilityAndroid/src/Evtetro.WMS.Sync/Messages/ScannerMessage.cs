/*
 * A message that pairs text with an image stream; the stream is optional and stays null when the
 * second argument is omitted.
 */
using System.IO;

namespace Evtetro.WMS.Sync.Messages
{
    public class ScannerMessage
    {
        public string Message { get; set; }
        public Stream ImageStream { get; set; }

        public ScannerMessage(string message, Stream imageStream = null)
        {
            Message = message;
            ImageStream = imageStream;
        }
    }
}
