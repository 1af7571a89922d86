/*
 * Models a chat participant with change notification on its properties, so bound views update when
 * connection, presence or activity changes. ID is an alias for ConnectionId, and ActiveTarget and
 * ActTarget read and write the same field. UserId and Name can hold several users: AddUserId
 * appends an upper-cased id with ';' and a display name with ', ', while RemoveUserId takes the id
 * out of UserId only. Setters return early on an unchanged value, except LoggedIn, which notifies
 * on every set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Evtetro.WMS.Sync.Helpers;
using SignalRMessaging.Classes;

namespace Evtetro.WMS.Sync.Model
{
    public class ChatUser : IChatEntity, System.ComponentModel.INotifyPropertyChanged
    {
        private string _connectionId;
        private string _name;
        private string _userId;
        private string _deviceId;
        private bool _onLine;
        private DateTime _connectStateTime;
        private DateTime _loggedDateTime;

        public ChatUser()
        {
            // Both timestamps start at construction in local time, so a new user never carries
            // DateTime.MinValue.
            _loggedDateTime = DateTime.Now;
            _connectStateTime = DateTime.Now;
        }

        /// <summary>
        /// Key alias: reads and writes go through ConnectionId, so a chat user is keyed by its
        /// connection.
        /// </summary>
        public string ID
        {
            get { return ConnectionId; }
            set { ConnectionId = value; }
        }

        public string ConnectionId
        {
            get { return _connectionId; }
            set
            {
                if (value == _connectionId) return;
                _connectionId = value;
                // Also notifies for ID, because ID is read from this same field.
                OnPropertyChanged();
                OnPropertyChanged("ID");
            }
        }

        public string Name
        {
            // Falls back to UserId when no display name is set.
            get { return _name ?? _userId; }
            set
            {
                if (value == _name) return;
                _name = value;
                OnPropertyChanged();
            }
        }

        public string UserId
        {
            get { return _userId; }
            set
            {
                if (value == _userId) return;
                _userId = value;
                OnPropertyChanged();
            }
        }

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (value == _deviceId) return;
                _deviceId = value;
                OnPropertyChanged();
            }
        }

        public bool OnLine
        {
            get { return _onLine; }
            set
            {
                if (value.Equals(_onLine)) return;
                _onLine = value; 
                OnPropertyChanged();
            }
        }

        public DateTime ConnectStateTime
        {
            get { return _connectStateTime; }
            set
            {
                if (value.Equals(_connectStateTime)) return;
                _connectStateTime = value;
                OnPropertyChanged();
            }
        }

        private bool _loggedIn;
        /// <summary>
        /// LoggedDateTime moves to the local current time only when the flag actually flips, but
        /// PropertyChanged is raised on every set, even an unchanged one.
        /// </summary>
        public bool LoggedIn
        {
            get { return _loggedIn; }
            set
            {
                if (_loggedIn != value)
                    LoggedDateTime = DateTime.Now;
                _loggedIn = value;
                OnPropertyChanged();
            }
        }

        public DateTime LoggedDateTime
        {
            get { return _loggedDateTime;}
            // The private setter means only LoggedIn changes this value, and it raises no
            // notification of its own.
            private set
            {
                _loggedDateTime = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The local copy keeps a handler removed between the null check and the call from
            // causing a null invocation.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private string _activeCompany;
        public string ActiveCompany
        {
            get { return _activeCompany; }
            set
            {
                if (value == _activeCompany) return;
                _activeCompany = value;
                OnPropertyChanged();
            }
        }

        private string _activeWarehouse;
        public string ActiveWarehouse
        {
            get { return _activeWarehouse; }
            set
            {
                if (value == _activeWarehouse) return;
                _activeWarehouse = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Backing fields for Activity and ActivityName, and for the target shared by ActiveTarget
        /// and ActTarget.
        /// </summary>
        private int _activity;
        private string _activityName;
        private string _activeTarget;
        /// <summary>
        /// Returns the shared target trimmed at the end and empty instead of null, while ActTarget
        /// returns the raw value. A set through either property raises only that property's name.
        /// </summary>
        public string ActiveTarget { get { return _activeTarget.NullToEmptyString(); }
            set
            {
                if (value == _activeTarget) return;
                _activeTarget = value;
                OnPropertyChanged();
            }
        }

        public string ActivityName
        {
            get { return _activityName; }
            set
            {
                if (value == _activityName) return;
                _activityName = value;
                OnPropertyChanged();
            }
        }

        public int Activity 
        { 
                get { return _activity; }
                set
                {
                    if (value == _activity) return;
                    _activity = value;
                    OnPropertyChanged();
                }
        }

        public string ActTarget
        {
            get { return _activeTarget; }
            set
            {
                if (value == _activeTarget) return;
                _activeTarget = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns true only when the id was appended; an empty id or one already listed returns
        /// false with no change. For example, UserId "AMY" and Name "Amy" with AddUserId("bob", "")
        /// give "AMY;BOB" and "Amy, BOB", because an empty name falls back to the upper-cased id.
        /// </summary>
        public bool AddUserId(string userId, string name)
        {
            var bExists = false;
            if (string.IsNullOrEmpty(userId)) return false;
            if ((UserId ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).All(u => u != userId.ToUpper()))
            {
                UserId += string.Format(";{0}", userId.ToUpper());
                Name += !name.IsNullOrEmpty() ? ", " + name : ", " + userId.ToUpper();
                bExists = true;
            }
            return bExists;
        }

        /// <summary>
        /// Removes one exact match of the upper-cased id from the ';' list, drops empty entries and
        /// leaves Name as it is; nothing reports whether an entry was removed.
        /// </summary>
        public void RemoveUserId(string userId)
        {
            if (string.IsNullOrEmpty(userId)) return;
            var uid = (UserId ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            uid.Remove(userId.ToUpper());
            UserId = string.Join(";", uid);
        }

        private string _activeSubTarget;
        public string ActiveSubTarget
        {
            get { return _activeSubTarget; }
            set
            {
                if (value == _activeSubTarget) return;
                _activeSubTarget = value;
                OnPropertyChanged();
            }
        }
    }
}
