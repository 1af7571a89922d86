using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm
    {
        private bool _started;

        /// <summary>
        /// The main form starts (Init: settings, launcher, home screen, server check) once it is placed in the app's navigation page, before App.OnStart.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The flag is set before Init runs, so a later re-parenting never starts it twice.
            // Removal, which leaves Parent null, does not start it either.
            if (Parent != null && !_started)
            {
                _started = true;
                Init().LogExceptions();
            }
        }

        /// <summary>
        /// Tells the user why the server would not give the setup at start-up (its MessageForUser or ErrorDescription).
        /// </summary>
        private async void ShowSetupErrorsDuringStartupMessage()
        {
            // MessageForUser takes precedence over ErrorDescription. With no Setup, both are null
            // and nothing is shown.
            string message = DeviceSettings.Setup == null ? null : DeviceSettings.Setup.MessageForUser;
            if (string.IsNullOrEmpty(message))
            {
                message = DeviceSettings.Setup == null ? null : DeviceSettings.Setup.ErrorDescription;
            }

            // Without the server's own reason GetWMSSetup has already told the user that the server could not be reached.
            if (!string.IsNullOrEmpty(message))
            {
                await DesktopClient.ShowMessageBoxAsync("Server Error", message);
            }
        }
    }
}
