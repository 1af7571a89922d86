/*
 * Holds one hub connection to the server and uses it for three calls: requesting the offline sync
 * file, deleting it and uploading the lines collected in batch mode. Connect builds the connection
 * from the Server and Port settings, and the sync calls go through InvokeAsync, which calls
 * Connect first, so a dropped connection is rebuilt on the next call. UpdateUserActiveTarget
 * instead sends only while already connected. The remaining interface members do nothing, or
 * return a default or their own input.
 */
namespace Evtetro.WMS.Sync.Services
{
    using Evtetro.WMS.Desktop;
    using Evtetro.WMS.Desktop.DataAccess;
    using Evtetro.WMS.Desktop.Utilities;
    using Microsoft.AspNetCore.SignalR.Client;
    using Microsoft.Extensions.DependencyInjection;
    using SignalRMessaging.SignalR.Models;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Evtetro.WMS.Sync.Model;
    using Xamarin.Forms;
    using WMSUser = Evtetro.WMS.Desktop.DataAccess.WMSUser;
    using WMSSetup = Evtetro.WMS.Desktop.DataAccess.WMSSetup;

    /// <summary>
    /// The device's connection to the server's hub (https://{Server}:{Port}/hubs/wms): the offline sync file, the upload of
    /// the data collected in batch mode and the user's activity. Chat, messages and user lists are not used by this app.
    /// </summary>
    public class SignalRService : ISignalRService
    {
        /// <summary>
        /// Null until the first Connect; each Connect made while not connected replaces it with a
        /// newly built connection.
        /// </summary>
        private HubConnection _connection;

        /// <summary>
        /// Read from the live connection state, so it turns false by itself after a drop; assigning
        /// it has no effect.
        /// </summary>
        public bool IsConnected { get => _connection?.State == HubConnectionState.Connected; set { } }
        public bool IsAuthenticated { get; set; }
        public bool IsUserAuthenticated { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Starts as an empty list so callers can enumerate it without a null check; nothing in
        /// this class adds to it.
        /// </summary>
        public List<OfflineName> OfflineNames { get; set; } = new List<OfflineName>();

        public string MessagesUserId2 { get; set; }
        public Color ServerColor { get; set; }
        public Color DeviceColor { get; set; }
        public Color UserColor { get; set; }

        /// <summary>
        /// Always the empty string.
        /// </summary>
        public string DeviceColorName => string.Empty;

        public event EventHandler<string> OnMessageReceived;

        public int PickingQueue { get; set; }
        public int PackingQueue { get; set; }
        public int ReceivingQueue { get; set; }

        // Connects as the logged-in user's device (the REST calls' Authorization and Product headers), unless Settings disables SignalR.
        public async Task<bool> Connect()
        {
            // A DisableSignalR property that is present must hold a bool, since this cast sits
            // outside the try and would throw for any other type.
            if (Application.Current.Properties.TryGetValue("DisableSignalR", out var disabled) && (bool)disabled)
                return false;
            if (IsConnected)
                return true;
            try
            {
                _connection = new HubConnectionBuilder()
                    .WithUrl($"https://{DesktopClient.GetStringSetting("Server")}:{DesktopClient.GetStringSetting("Port")}/hubs/wms", options =>
                    {
                        // The token is taken once, when the connection is built; a later reconnect
                        // builds a new connection and so takes a new token.
                        options.Headers["Authorization"] = $"Basic {new TokenGenerator().GetToken()}";
                        options.Headers["Product"] = "Mobility";
                    })
                    .AddJsonProtocol(options => options.PayloadSerializerOptions.PropertyNamingPolicy = null)
                    .Build();
                // A failed start, such as an unreachable server or a rejected header, lands in the
                // catch below and yields false.
                await _connection.StartAsync().ConfigureAwait(false);
                // Both flags are set only after a successful start, and nothing in this class sets
                // them back to false.
                IsAuthenticated = IsUserAuthenticated = true;
                return true;
            }
            catch (Exception ex)
            {
                Evtetro.Common.LogWriterClass.WriteErrorLog("SignalRService.Connect", ex, "None");
                return false;
            }
        }

        public void Disconnect()
        {
            _connection?.StopAsync();
        }

        // A call to the hub, connecting first when the connection was lost (the server restarted, or the device was offline).
        private async Task<T> InvokeAsync<T>(string method, params object[] args)
        {
            // For example, after the server restarts the state is no longer Connected, so Connect
            // builds and starts a new connection before the call. When SignalR is disabled or the
            // start fails, callers get a faulted task instead of a result.
            if (!await Connect().ConfigureAwait(false))
                throw new InvalidOperationException("The server's hub cannot be reached.");
            return await _connection.InvokeCoreAsync<T>(method, args).ConfigureAwait(false);
        }

        /// <summary>
        /// The hub method name comes from nameof, so renaming one of these C# methods also renames
        /// the server method it calls.
        /// </summary>
        public Task<ResponseRecordList<Record100SyncRequest>> RequestSyncFile(List<Record100SyncRequest> records, bool forceUpdate) =>
            InvokeAsync<ResponseRecordList<Record100SyncRequest>>(nameof(RequestSyncFile), records, forceUpdate);

        public Task<bool> DeleteSyncFile(string filename) => InvokeAsync<bool>(nameof(DeleteSyncFile), filename);

        public Task<ResponseSet> UploadCollectedData(List<PopulateMaster> lines) => InvokeAsync<ResponseSet>(nameof(UploadCollectedData), lines);

        public async Task UpdateUserActiveTarget(string target)
        {
            // No reconnect here: while disconnected, the target update is dropped without an
            // error.
            if (IsConnected)
                await _connection.InvokeAsync(nameof(UpdateUserActiveTarget), target).ConfigureAwait(false);
        }

        // Not called by this app.
        public Task Send(string message) => Task.CompletedTask;
        /// <summary>
        /// Each of these returns a completed task or a default value, so callers see success with
        /// no call to the hub.
        /// </summary>
        public Task GetMyMessages(bool reload, Action completeAction) => Task.CompletedTask;
        public Task GetMyQueuedRecords() => Task.CompletedTask;
        public Task AnnounceUser(string deviceId, string userID, string name, bool isLoggedIn, string groupName = "") => Task.CompletedTask;
        public Task<bool> GetWMSSetup() => Task.FromResult(false);
        public Task<bool> ValidateUser(string testPassword, WMSUser user) => Task.FromResult(false);
        public Task UpdateChatUser() => Task.CompletedTask;
        public Task UpdateUserCompany(string company) => Task.CompletedTask;
        public Task UpdateUserActivityName(string activity) => Task.CompletedTask;
        public Task UpdateUserActivity(int activity) => Task.CompletedTask;
        public Task UpdateUserActiveSubTarget(string subtarget) => Task.CompletedTask;
        public Task UpdateUserActiveWarehouse(string warehouse) => Task.CompletedTask;
        public Task GetUsers() => Task.CompletedTask;
        public Task SendMessage(string connectionId, ChatMessage message) => Task.CompletedTask;
        public Task<string> CreateAndSendMessage(string sender, string recipients, string message, Priority priority = Priority.Normal, string linkData = "", int linkTarget = -1) => Task.FromResult(string.Empty);
        public Task SendMessageMany(ChatMessage message) => Task.CompletedTask;
        public Task BroadcastMessage(ChatMessage message) => Task.CompletedTask;
        public Task<WMSSetup> GetWMSSetup(string deviceId) => Task.FromResult<WMSSetup>(null);
        /// <summary>
        /// Returns the id itself as the display name.
        /// </summary>
        public string FindUsersNameFromUserId(string userId) => userId;
        public string CreateDisplayNamesFromUserIds(string listOfIds, bool removeMe = true) => listOfIds;
        public void SetConversationUsers(string userId1, string userId2) { }
        public void AddWMSUsers(List<WMSUser> users) { }
    }
}
