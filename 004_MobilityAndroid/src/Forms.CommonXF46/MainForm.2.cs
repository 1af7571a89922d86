using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm
    {
        /// <summary>
        /// Tells the user why the setup could not be read from the server at start-up.
        /// </summary>
        private async void ShowSetupErrorsDuringStartupMessage()
        {
            string message = DeviceSettings.Setup == null ? null : DeviceSettings.Setup.MessageForUser;
            if (string.IsNullOrEmpty(message))
            {
                message = DeviceSettings.Setup == null ? null : DeviceSettings.Setup.ErrorDescription;
            }

            if (string.IsNullOrEmpty(message))
            {
                message = "The setup could not be read from the server.\nPlease confirm server settings and the ConnectIt server is online, then try again.";
            }

            await DesktopClient.ShowMessageBoxAsync("Server Error", message);
        }
    }
}
