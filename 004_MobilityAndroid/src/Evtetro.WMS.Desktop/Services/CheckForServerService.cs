/*
 * Polls the server through PingService on a System.Timers.Timer and reports connected,
 * unauthorized or offline through eventServerStatus. Each check stops the timer, pings, and
 * updates IsConnected, ConnectItVersion, the logging flags and the "ConnectIt" setting. If polling
 * is still enabled, it then arms a new timer: 30 s after success, or 15 s after a failure or while
 * in update-check mode. DisableCheckForServer only clears bRunTask, so a check already in flight
 * completes but does not schedule another.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Timers;
using Evtetro.Common;

namespace Evtetro.WMS.Desktop.Services
{
    public class CheckForServerEventArgs : EventArgs
    {
        public readonly bool IsConnected;
        public readonly string Message;

        public CheckForServerEventArgs(bool isConnected, string message)
        {
            IsConnected = isConnected;
            Message = message;
        }
    }

    public class CheckForServerService
    {
        private readonly PingService _pingService;
        private Timer timer;

        /// <summary>
        /// Interval used after a successful ping when not in update-check mode.
        /// </summary>
        private const long waitTimeGood = 30000; // 30 sec
        /// <summary>
        /// Interval used after any failed ping, and after every ping while _inUpdateCheck is set.
        /// </summary>
        private const long waitTimeOff = 15000; // 15 sec
        private bool _inUpdateCheck;
        private bool bRunTask = false;
        private bool _isConnected = false;
        private bool _enableLogging = false;

        public CheckForServerService()
        {
            _pingService = new PingService();
            timer = new Timer();
            timer.Enabled = false;
            timer.Interval = 30000;
            // Created disabled; the first check comes from EnableCheckForServer, not from this
            // timer.
            timer.Elapsed += (a, b) => { StartChecking(); };
        }

        public event CheckForServerEvent eventServerStatus;

        public bool IsTimerEnabled => timer.Enabled && bRunTask;
        public string ConnectItVersion { get; set; }

        public bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; }
        }

        public bool EnableLogging
        {
            get { return _enableLogging; }
            set { _enableLogging = value; }
        }

        public void EnableCheckForServer()
        {
            // A repeat call does nothing, so at most one polling chain is started this way.
            if (bRunTask) return;
            bRunTask = true;
            StartChecking();
        }

        public void DisableCheckForServer()
        {
            bRunTask = false;
        }

        public void StartChecking()
        {
            // Stops the timer first, so a pending Elapsed event does not start a second check
            // alongside this one. The check runs whatever the value of bRunTask, and bRunTask ends
            // this method unchanged.
            timer.Stop();
            var temp = bRunTask;
            bRunTask = false;
            var checkTask = new Task(() => { GoCheckServerForConnection(); });
            bRunTask = temp;
            Task.Run(() => { checkTask.Start(); });
        }

        public void SetForUpdateCheck()
        {
            // Turning polling off and on again gets past the guard in EnableCheckForServer, so a
            // check starts immediately and polling continues every 15 s.
            DisableCheckForServer();
            timer.Stop();
            timer.Interval = waitTimeOff;
            _inUpdateCheck = true;
            EnableCheckForServer();
        }

        /// <summary>
        /// Leaves bRunTask false, so StartChecking runs one final check and
        /// GoCheckServerForConnection does not arm a new timer afterwards.
        /// </summary>
        public void ResetUpdateCheck()
        {
            _inUpdateCheck = false;
            DisableCheckForServer();
            timer.Stop();
            timer.Interval = waitTimeOff;
            StartChecking();
        }


        /// <summary>
        /// async void with an empty catch, so any exception in a check is dropped and no later
        /// check is scheduled from that path.
        /// </summary>
        private async void GoCheckServerForConnection()
        {
            timer.Stop();
            try
            {
                Debug.WriteLine("Start checking");
                var response = await _pingService.GetPingAsync(error =>
                {
                    // The error callback marks the server offline and re-arms the timer at 15 s
                    // when polling is enabled.
                    _isConnected = false;
                    RaiseMessage(false, "offline");
                    timer.Interval = waitTimeOff;
                    if (bRunTask) timer.Start();
                });

                ConnectItVersion = response.StringValue.NullToEmptyString();
                // A server value of 1 turns logging on; LogWriterClass logs when either the local
                // setting or this server flag is set.
                EnableLogging = response.Int32Value == 1;

                DesktopClient.Settings["ConnectIt"] = ConnectItVersion;
                LogWriterClass.EnableLog =
                    GlobalProgramSettings.Settings.Default.EnableLogging ||
                    EnableLogging;

                long newTimerValue = _inUpdateCheck ? waitTimeOff : waitTimeGood;
                if (response.BooleanValue)
                {
                    IsConnected = true;
                    RaiseMessage(true, "connected");
                    newTimerValue = _inUpdateCheck ? waitTimeOff : waitTimeGood;
                }
                else
                {
                    // Any error text containing "unauth", in any letter case, is reported as
                    // unauthorized; every other failure is reported as offline. Both cases
                    // reschedule at 15 s.
                    if (response.ErrorDescription.ToLower().Contains("unauth"))
                    {
                        IsConnected = false;
                        RaiseMessage(false, "unauthorized");
                    }
                    else
                    {
                        IsConnected = false;
                        RaiseMessage(false, "offline");
                    }

                    newTimerValue = waitTimeOff;
                }

                timer.Interval = newTimerValue;
                if (bRunTask)
                {
                    // A fresh timer replaces the field with the chosen interval and the same
                    // Elapsed handler.
                    this.timer = new Timer();
                    this.timer.Enabled = false;
                    timer.Interval = newTimerValue;
                    timer.Elapsed += (a, b) => { StartChecking(); };
                    timer.Start();
                }
            }
            catch { }
        }


        /// <summary>
        /// Listeners receive null as the sender; the status is carried only in the event arguments.
        /// </summary>
        public void RaiseMessage(bool connected, string message)
        {
            if (eventServerStatus != null)
                eventServerStatus(null, new CheckForServerEventArgs(connected, message));
        }
    }
}
