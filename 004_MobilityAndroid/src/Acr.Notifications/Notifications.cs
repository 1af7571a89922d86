/*
 * Posts Android notifications either immediately or after a delay, and keeps the bookkeeping
 * needed to cancel them. Send gives each message a new GUID string and a sequential int id. _ids
 * maps the GUID to that id so Cancel can remove the posted notification, and _scheduled maps the
 * GUID to the CancellationTokenSource of a pending delay. Notify builds a notification whose tap
 * opens NotificationActivity with the GUID, and removes the GUID from _scheduled when it fires.
 * Each map is guarded by locking on the map itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Plugin.Vibrate;

namespace Acr.Notifications {

    /// <summary>
    /// Android notifications: each message goes to the notification drawer and opens
    /// NotificationActivity (with its "MessageID") when tapped.
    /// </summary>
    public class Notifications : INotifications {

        /// <summary>
        /// The single shared instance, created when the type is first used.
        /// </summary>
        public static INotifications Instance { get; } = new Notifications();

        private readonly Dictionary<string, int> _ids = new Dictionary<string, int>();
        private readonly Dictionary<string, CancellationTokenSource> _scheduled = new Dictionary<string, CancellationTokenSource>();
        /// <summary>
        /// The last id handed out; ids start at 1 and are only incremented under the _ids lock, so
        /// they stay unique within a run.
        /// </summary>
        private int _lastId;

        public int Badge { get; set; }

        /// <summary>
        /// Fetched from the application context on every access rather than cached.
        /// </summary>
        private static NotificationManager Manager =>
            Application.Context.GetSystemService(Context.NotificationService) as NotificationManager;

        public string Send(string title, string message, string sound = null, TimeSpan? when = null) {
            var messageId = Guid.NewGuid().ToString();
            int id;
            lock (_ids) {
                // Allocating the id and recording it share one lock, so two concurrent sends
                // cannot get the same id.
                id = ++_lastId;
                _ids[messageId] = id;
            }
            // A null, zero or negative delay posts immediately and schedules nothing.
            if (when == null || when.Value <= TimeSpan.Zero) {
                Notify(id, messageId, title, message);
                return messageId;
            }
            var cancel = new CancellationTokenSource();
            lock (_scheduled) {
                _scheduled[messageId] = cancel;
            }
            // With OnlyOnRanToCompletion, a cancelled token ends the delay as cancelled and Notify
            // never runs. For example, a delay of 5 minutes posts after 5 minutes unless Cancel
            // comes first.
            Task.Delay(when.Value, cancel.Token).ContinueWith(t => Notify(id, messageId, title, message), TaskContinuationOptions.OnlyOnRanToCompletion);
            return messageId;
        }

        public string Send(Notification notification) {
            return Send(notification.Title, notification.Message, notification.Sound, notification.When);
        }

        /// <summary>
        /// Stops any pending delay first, then drops the id and clears the posted notification. It
        /// returns false for an unknown or already cancelled GUID. A message that has already fired
        /// still has its id, so it returns true.
        /// </summary>
        public bool Cancel(string messageId) {
            lock (_scheduled) {
                if (_scheduled.TryGetValue(messageId, out var cancel)) {
                    cancel.Cancel();
                    _scheduled.Remove(messageId);
                }
            }
            int id;
            lock (_ids) {
                if (!_ids.TryGetValue(messageId, out id)) {
                    return false;
                }
                _ids.Remove(messageId);
            }
            Manager.Cancel(id);
            return true;
        }

        /// <summary>
        /// Cancels every pending delay, forgets all ids, and clears every notification of the app
        /// from the drawer.
        /// </summary>
        public void CancelAll() {
            lock (_scheduled) {
                foreach (var cancel in _scheduled.Values) {
                    cancel.Cancel();
                }
                _scheduled.Clear();
            }
            lock (_ids) {
                _ids.Clear();
            }
            Manager.CancelAll();
        }

        public void Vibrate(int ms = 300) {
            CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(ms));
        }

        private void Notify(int id, string messageId, string title, string message) {
            lock (_scheduled) {
                // Once the message fires it is no longer pending, so a later Cancel only clears
                // the posted notification.
                _scheduled.Remove(messageId);
            }
            var context = Application.Context;
            var intent = new Intent(context, typeof(Evtetro.WMS.Desktop.NotificationActivity));
            intent.PutExtra("MessageID", messageId);
            // The id is also the PendingIntent request code, so each message keeps its own intent
            // and MessageID extra. OneShot lets the intent fire only once, and AutoCancel removes
            // the notification when it is tapped.
            var notification = new Android.App.Notification.Builder(context)
                .SetAutoCancel(true)
                .SetContentTitle(title)
                .SetContentText(message)
                .SetSmallIcon(2131165367)
                .SetContentIntent(PendingIntent.GetActivity(context, id, intent, PendingIntentFlags.OneShot))
                .Build();
            // Posting again with the same id replaces that notification.
            Manager.Notify(id, notification);
        }
    }
}
