/*
 * Models a chat message stored as a SQLite row that raises change notifications for its read and
 * hidden user lists. Both lists are kept as single strings of user ids joined by ';'. Instance
 * members change the message's own strings, while static helpers take and return a plain string so
 * a list can be updated without a ChatMessage. Lookups upper-case the stored text before
 * comparing, and appended entries are upper-cased.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Evtetro.WMS.Sync.Helpers;
using SignalRMessaging.Classes;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class ChatMessage : IChatEntity, INotifyPropertyChanged, IBusinessStringEntity
    {
        /// <summary>
        /// Starts as an empty string so HasReadUserList and IsRead have text to split on a new
        /// message.
        /// </summary>
        private string _hasReadUsers = "";
        /// <summary>
        /// Default Constructor - do nothing
        /// </summary>
        public ChatMessage() { }

        /// <summary>
        /// New ChatMessage Constructor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="priority"></param>
        public ChatMessage(string sender, Priority priority = Priority.Normal)
        {
            // Stamps a new message with a fresh GUID string as its key, the local creation time,
            // and TimeStamp as milliseconds since 1970 UTC from ToUnixTime.
            SenderId = sender;
            CreatedDate = DateTime.Now;
            ID = Guid.NewGuid().ToString();
            Priority = priority;
            TimeStamp = DateTime.Now.ToUnixTime();
        }

        /// <summary>
        /// String key of the SQLite row; the sender constructor fills it with a GUID.
        /// </summary>
        [PrimaryKey]
        public string ID { get; set; }

        /// <summary>
        /// The list of recipients for this ChatMessage
        /// </summary>
        public string Recipients { get; set; }

        public string SenderId { get; set; }

        public string Message { get; set; }

        public Priority Priority { get; set; }

        /// <summary>
        /// A ';'-separated list of users, split as is by GroupList.
        /// </summary>
        public string GroupOfUsers { get; set; }

        public string LinkData { get; set; }

        public int LinkTargetActivity { get; set; }
       
        /// <summary>
        /// Milliseconds since the Unix epoch in UTC, as set by the sender constructor.
        /// </summary>
        public long TimeStamp { get; set; }

        public string NotificationID { get; set; }

        /// <summary>
        /// A ';'-joined list of ids of users who have read the message; the setter raises
        /// PropertyChanged only when the text actually changes.
        /// </summary>
        public string HasReadUsers
        {
            get { return _hasReadUsers; }
            set
            {
                if (_hasReadUsers != value)
                {
                    _hasReadUsers = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Appends userId when it is not already listed. An empty list takes the id as given, and
        /// later ids are added as ';' plus the upper-cased id, so "AMY" followed by HasRead("bob")
        /// gives "AMY;BOB". An empty id is ignored.
        /// </summary>
        public void HasRead(string userId)
        {
            if (string.IsNullOrEmpty(userId)) return;
            if (string.IsNullOrEmpty(HasReadUsers)) { HasReadUsers = userId; return; }
            if (HasReadUserList.All(u => u != userId))
                HasReadUsers += string.Format(";{0}", userId.ToUpper());
        }

        /// <summary>
        /// Same rule as the instance HasRead, but on a passed string: it returns the updated text,
        /// raises no notification and drops empty entries when splitting.
        /// </summary>
        public static string HasRead(string hasReadUsers, string userId)
        {
            if (string.IsNullOrEmpty(userId)) return hasReadUsers;
            if (string.IsNullOrEmpty(hasReadUsers)) { hasReadUsers = userId; return hasReadUsers; }
            if (hasReadUsers.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).All(u => u != userId))
                hasReadUsers += string.Format(";{0}", userId.ToUpper());
            return hasReadUsers;
        }


        private string _isHiddenUsers = string.Empty;
        /// <summary>
        /// The getter turns a stored null into an empty string so IsHiddenUsersList and IsHidden
        /// can always split it.
        /// </summary>
        public string IsHiddenUsers
        {
            get
            {
                _isHiddenUsers = _isHiddenUsers ?? "";
                return _isHiddenUsers;
            }
            set
            {
                if (_isHiddenUsers != value)
                {
                    _isHiddenUsers = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// An upper-cased split on ';' that keeps empty entries, so an empty list yields one empty
        /// string.
        /// </summary>
        public List<string> IsHiddenUsersList
        {
            get { return IsHiddenUsers.ToUpper().Split(';').ToList(); }
        }

        /// <summary>
        /// Case-insensitive membership test that upper-cases both sides; it returns false for an
        /// empty list or an empty id.
        /// </summary>
        public bool IsHidden(string userId)
        {
            if (string.IsNullOrEmpty(_isHiddenUsers) || string.IsNullOrEmpty(userId)) return false;
            return IsHiddenUsersList.Any(u => u == userId.ToUpper());
        }


        /// <summary>
        /// Add userId to IsHidden users if it is not already in the list.
        /// </summary>
        /// <param name="isHiddenUsers"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string HasSetHidden(string isHiddenUsers, string userId)
        {
            // Works like the static HasRead on the hidden list: an empty id returns the input
            // unchanged, and an empty list returns the id alone.
            if (string.IsNullOrEmpty(userId)) return isHiddenUsers;
            if (string.IsNullOrEmpty(isHiddenUsers)) { isHiddenUsers = userId; return isHiddenUsers; }
            if (isHiddenUsers.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).All(u => u != userId))
                isHiddenUsers += string.Format(";{0}", userId.ToUpper());
            return isHiddenUsers;
        }



        /// <summary>
        /// Optionally adds userId through the static HasRead, then drops empty entries and sorts
        /// the rest. For example, "C;A" with "b" becomes "C;A;B" and then "A;B;C".
        /// </summary>
        public static string SortList(string group, string userId = "")
        {
            if (!string.IsNullOrEmpty(userId))
                group = HasRead(group, userId);

                var lst = group.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList().OrderBy(g=> g);
                group = string.Join(";", lst);
           
            return group;
        }

        /// <summary>
        /// Upper-cases and sorts the whole list, then removes one occurrence of the upper-cased id,
        /// so "bob;amy" minus "Bob" returns "AMY". The result comes back upper-cased and sorted
        /// even when the id is not found.
        /// </summary>
        public static string RemoveFromList(string group, string userId)
        {
            var list = group.ToUpper().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList().OrderBy(g => g).ToList();
            list.Remove(userId.ToUpper());
            group = string.Join(";", list);
            return group;
        }

        /// <summary>
        /// Same check as IsHidden, made against the read list.
        /// </summary>
        public bool IsRead(string userId)
        {
            if (string.IsNullOrEmpty(_hasReadUsers) || string.IsNullOrEmpty(userId)) return false;
            return HasReadUserList.Any(u => u == userId.ToUpper());
        }

        /// <summary>
        /// A string split list of all users that have read this message.
        /// </summary>
        public List<string> HasReadUserList
        {
            get { return _hasReadUsers.ToUpper().Split(';').ToList(); }
        }

        public DateTime CreatedDate { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Splits on ';' and keeps empty entries; it throws when Recipients is null.
        /// </summary>
        public List<string> RecipientList
        {
            get { return Recipients.Split(';').ToList(); }
        }

        public List<string> GroupList
        {
            get { return GroupOfUsers.Split(';').ToList(); }
        }

        public bool UnSent { get; set; }

        /// <summary>
        /// Not a persistent property.
        /// Helper for display purposes.
        /// </summary>
        [Ignore]
        public ChatUser Sender { get; set; }

        /// <summary>
        /// Copies the handler to a local before the null check so that a subscriber removed between
        /// the check and the call cannot cause a null invocation. CallerMemberName supplies the
        /// calling property's name.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
