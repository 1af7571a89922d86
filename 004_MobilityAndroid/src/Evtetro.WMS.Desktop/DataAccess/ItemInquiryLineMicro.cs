/*
 * Carries one inquiry row as four strings; LineCount is a string, not a number, so it must be
 * parsed before any arithmetic.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ItemInquiryLineMicro
    {
        public string ID { get; set; }
        public string Code { get; set; }
        public string Details { get; set; }
        public string LineCount { get; set; }
    }
}
