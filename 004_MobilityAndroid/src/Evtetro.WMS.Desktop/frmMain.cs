/*
 * Declares an empty MsgBoxForm class that has only a default constructor.
 */
namespace Evtetro.WMS.Desktop
{
    public class MsgBoxForm
    {
        public MsgBoxForm()
        {

        }
    }
}
