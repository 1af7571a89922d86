/*
 * Defines the payload types passed as messages between parts of the app. Most carry no data and
 * signal by their type alone, such as pause and resume, start and stop of sync, and server connect
 * or disconnect. Others carry text, a reload type, a download URL, file path and progress, an
 * unread count for a user, a conversation ID or a record-load count.
 */
using System;
using Evtetro.WMS.Sync.Model;

namespace Evtetro.WMS.Sync.Messages
{
    public class BasicMessage
    {
        public BasicMessage()
        {

        }
        public BasicMessage(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }

    public class PauseAppMessage { }
    public class ResumeAppMessage {
    public ResumeAppMessage()
    {

    }

    /// <summary>
    /// When the parameterless constructor is used, StopTime stays at DateTime.MinValue.
    /// </summary>
    public ResumeAppMessage(DateTime stopTime)
    {
        StopTime = stopTime;
    }
    public DateTime StopTime { get; set; }
}

    public class StartForgroundSyncMessage { }
    public class StopForgroundSyncMessage { }

    public class StartForgroundReloadMessage {
        public LoadStaticDataType ReloadType { get; set; }
    }
   

    public class ServerConnectedMessage { }

    public class ServerDisconnectedMessage { }

    public class DownloadBuildMessage
    {
        public DownloadBuildMessage()
        {

        }
        public string Message { get; set; }
        public DownloadBuildMessage(string message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// Percentage is set on its own, and nothing here derives it from the byte counts, so a sender
    /// must fill it in alongside them.
    /// </summary>
    public class DownloadProgressMessage
    {
        public long BytesWritten { get; set; }
        public long TotalBytesWritten { get; set; }
        public long TotalBytesExpectedToWrite { get; set; }
        public int Percentage { get; set; }
    }

    public class DownloadMessage
    {
        public string Url { get; set; }
    }

    public class DownloadFinishedMessage
    {
        public string Url { get; set; }
        public string FilePath { get; set; }
    }

    public class CancelledMessage { }

    public class UnreadCountMessage
    {
        public int MessageCount { get; set; }
        public string UserId { get; set; }

        public UnreadCountMessage()
        {

        }

        public UnreadCountMessage(int count, string userId)
        {
            MessageCount = count;
            UserId = userId;
        }
    }

    public class OpenConversationMessage
    {
        public string MessageId { get; set; }

        public OpenConversationMessage(string messageId)
        {
            MessageId = messageId;
        }
    }

    public class LoadDataRecordMessage
    {
        /// <summary>
        /// These fields are readonly, so their values are fixed at construction; message and
        /// progress default to empty strings, not null.
        /// </summary>
        public readonly int Count;
        public readonly string Message;
        public readonly string Progress;

        public LoadDataRecordMessage(int count, string message = "", string progress = "")
        {
            Count = count;
            Message = message;
            Progress = progress;
        }
    }

    /// <summary>
    /// Passes the count straight to the EnterpriseQueueCount base constructor; this subclass adds
    /// only a distinct type that receivers can match on.
    /// </summary>
    public class EnterprisePickingQueueCount : EnterpriseQueueCount
    {
        public EnterprisePickingQueueCount(int count) : base(count) { }
    }

    public class StartBackgroundSyncMessage { }

    public class StopBackgroundSyncMessage { }
}
