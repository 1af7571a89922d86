/*
 * Holds constant names used by the desktop activities, such as setting keys.
 */
namespace Evtetro.WMS.Desktop.Activities
{
    public static class Constants
    {
        // Keys of DesktopClient.Settings.
        public static class SettingName
        {
            public const string UserId = "UserId";
        }
    }
}
