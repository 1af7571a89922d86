/*
 * A code and description pair that identifies a driver.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class Driver
    {
        public Driver() { }

        public string Code { get; set; }
        public string Description { get; set; }
    }
}
