namespace SignalRMessaging.SignalR.Models
{
    /// <summary>
    /// An entry of ISignalRService.OfflineNames (no field of it is read in this tree).
    /// </summary>
    public class OfflineName
    {
    }
}
