/*
 * Declares the contract for a real-time connection service that connects to a server,
 * authenticates users, exchanges chat messages, tracks user activity and queue counts, and
 * requests or deletes sync files and uploads collected data. Connection and authentication state,
 * colors and queue counts are exposed as settable properties. Incoming messages are raised through
 * OnMessageReceived. Most operations are asynchronous, and some return a bool or response result.
 */
namespace Evtetro.WMS.Sync.Services
{
    using Evtetro.WMS.Desktop.DataAccess;
    using SignalRMessaging.SignalR.Models;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Evtetro.WMS.Sync.Model;
    using Xamarin.Forms;
    using WMSUser = Evtetro.WMS.Desktop.DataAccess.WMSUser;
    using WMSSetup = Evtetro.WMS.Desktop.DataAccess.WMSSetup;

    public interface ISignalRService
    {
        bool IsConnected { get; set; }
        bool IsAuthenticated { get; set; }
        bool IsUserAuthenticated { get; set; }
        string GroupName { get; set; }
        List<OfflineName> OfflineNames { get; set; }

        string MessagesUserId2 { get; set; }
        Color ServerColor { get; set; }
        Color DeviceColor { get; set; }
        Color UserColor { get; set; }

        string DeviceColorName { get; }

        /// <summary>
        /// Handlers receive a plain string argument, unlike the ChatMessage type taken by the send
        /// methods.
        /// </summary>
        event EventHandler<string> OnMessageReceived;

        int PickingQueue { get; set; }
        int PackingQueue { get; set; }
        int ReceivingQueue { get; set; }

        Task<bool> Connect();
        void Disconnect();
        Task Send(string message);
        Task GetMyMessages(bool reload, Action completeAction);
        Task GetMyQueuedRecords();
        Task AnnounceUser(string deviceId, string userID, string name, bool isLoggedIn, string groupName = "");
        /// <summary>
        /// The parameterless overload reports success as a bool, while the deviceId overload below
        /// returns the aliased WMSSetup object itself.
        /// </summary>
        Task<bool> GetWMSSetup();
        Task<bool> ValidateUser(string testPassword, WMSUser user);
        Task<ResponseRecordList<Record100SyncRequest>> RequestSyncFile(List<Record100SyncRequest> records, bool forceUpdate);
        Task<bool> DeleteSyncFile(string filename);
        Task UpdateChatUser();
        Task UpdateUserCompany(string company);
        Task UpdateUserActivityName(string activity);
        Task UpdateUserActivity(int activity);
        Task UpdateUserActiveTarget(string target);
        Task UpdateUserActiveSubTarget(string subtarget);
        Task UpdateUserActiveWarehouse(string warehouse);
        Task GetUsers();
        Task SendMessage(string connectionId, ChatMessage message);
        /// <summary>
        /// When only sender, recipients and text are passed, the defaults give Normal priority,
        /// empty link data and a linkTarget of -1.
        /// </summary>
        Task<string> CreateAndSendMessage(string sender, string recipients, string message, Priority priority = Priority.Normal, string linkData = "", int linkTarget = -1);
        Task SendMessageMany(ChatMessage message);
        Task BroadcastMessage(ChatMessage message);
        Task<WMSSetup> GetWMSSetup(string deviceId);
        string FindUsersNameFromUserId(string userId);
        /// <summary>
        /// The ids arrive as one string rather than a list, and removeMe is true unless the caller
        /// passes false.
        /// </summary>
        string CreateDisplayNamesFromUserIds(string listOfIds, bool removeMe = true);
        void SetConversationUsers(string userId1, string userId2);
        Task<ResponseSet> UploadCollectedData(List<PopulateMaster> lines);
        void AddWMSUsers(List<WMSUser> users);
    }
}
