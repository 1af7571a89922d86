// Stand-in for Microsoft.AppCenter (+ .Analytics, .Crashes): nothing is sent anywhere; the start and
// the log lines are recorded in AppCenter.Records and printed by the device (log lines from LogLevel up).
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
		public static LogLevel LogLevel { get; set; } = LogLevel.Warn;

		public static List<string> Records { get; } = new List<string> ();

		public static void Start (string appSecret, params Type [] services) =>
			Record (LogLevel.Assert, "AppCenter started with " + string.Join (", ", Array.ConvertAll (services, s => s.Name)));

		internal static void Record (LogLevel level, string line)
		{
			lock (Records)
				Records.Add (line);
			if (level >= LogLevel)
				global::Platform.DeviceHost.Print ("[appcenter] " + line);
		}
	}

	public enum LogLevel
	{
		Verbose = 2,
		Debug = 3,
		Info = 4,
		Warn = 5,
		Error = 6,
		Assert = 7,
		None = 99,
	}

	public static class AppCenterLog
	{
		public static void Info (string logTag, string message) => AppCenter.Record (LogLevel.Info, "I/" + logTag + ": " + message);
	}
}

namespace Microsoft.AppCenter.Analytics
{
	public static class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
	// No crash reports are kept between runs, so there is never one to send: the callbacks and
	// events are held but not called.
	public static class Crashes
	{
		public static Func<ErrorReport, IEnumerable<ErrorAttachmentLog>> GetErrorAttachments { get; set; }
		public static Func<ErrorReport, bool> ShouldProcessErrorReport { get; set; }
		public static Func<bool> ShouldAwaitUserConfirmation { get; set; }

		public static event EventHandler<SendingErrorReportEventArgs> SendingErrorReport;
		public static event EventHandler<SentErrorReportEventArgs> SentErrorReport;
		public static event EventHandler<FailedToSendErrorReportEventArgs> FailedToSendErrorReport;
	}

	public class ErrorReport
	{
		public Exception Exception { get; set; }
		public AndroidErrorDetails AndroidDetails { get; set; }
	}

	public class AndroidErrorDetails
	{
		public string ThreadName { get; set; }
	}

	public class ErrorAttachmentLog
	{
		public string Text { get; private set; }
		public string FileName { get; private set; }

		public static ErrorAttachmentLog AttachmentWithText (string text, string fileName) =>
			new ErrorAttachmentLog { Text = text, FileName = fileName };
	}

	public class SendingErrorReportEventArgs : EventArgs
	{
		public ErrorReport Report { get; set; }
	}

	public class SentErrorReportEventArgs : EventArgs
	{
		public ErrorReport Report { get; set; }
	}

	public class FailedToSendErrorReportEventArgs : EventArgs
	{
		public ErrorReport Report { get; set; }
		public object Exception { get; set; }
	}
}
