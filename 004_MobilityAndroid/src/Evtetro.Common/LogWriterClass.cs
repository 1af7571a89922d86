/*
 * Writes two local text logs under a Logs folder in MyDocuments: a daily general log and one error
 * log, with error entries also sent to the server through DesktopClient.SendDeviceLogToServer.
 * Every write is handed to Task.Run and returns at once, and inside the task a per-file lock
 * serializes the read and rewrite. Each entry is prepended: the whole file is read, the new entry
 * is written at the start followed by the old text, then the stream length is set to its position,
 * capped at 2097152 bytes for the general log and 65536 for the error log. General logging stays
 * off until EnableLog is set, while error logging is always on.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.Claims;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop;
using Device = Xamarin.Forms.Device;
using Environment = System.Environment;
using Xamarin.Forms;

namespace Evtetro.Common
{
    public static class LogWriterClass
    {
        /// <summary>
        /// Guards the error file and is shared by both WriteErrorLog overloads, so their rewrites
        /// of that file never interleave.
        /// </summary>
        private static readonly Object Locker = new Object();
        /// <summary>
        /// Guards the daily general log file and _lastLogFile.
        /// </summary>
        private static readonly Object LogLocker = new Object();
        private static readonly string m_fileNameError = null;
        private static readonly string m_fileName = null;
        private static readonly string m_basePath = null;
        private const int ERROR_SIZE = 65536;
        private const int FILE_SIZE = 2097152;

        /// <summary>
        /// Name of the daily file used by the last write; empty at start, so the first write in a
        /// process runs the ten-day cleanup.
        /// </summary>
        private static string _lastLogFile = string.Empty;

        /// <summary>
        /// False by default, so WriteLog discards everything until it is set; the error log methods
        /// ignore this flag.
        /// </summary>
        public static Boolean EnableLog { get; set; }

        #region File System Methods

        /// <summary>
        /// Constructor, called when the first time this class is called.
        /// </summary>
        static LogWriterClass()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Logs");

            m_basePath = path;

            #region create log file
            string FileNameWithExtension = "Warehouse";

            if (string.IsNullOrEmpty(FileNameWithExtension))
                FileNameWithExtension = WindowsIdentity.GetCurrent().Name;

            if (!Directory.Exists(m_basePath))
            {
                Directory.CreateDirectory(m_basePath);
            }

            // This undated name is only a template: LogFileName inserts the current date before
            // the extension, so writes never go to this exact path.
            m_fileName = Path.Combine(m_basePath, "Warehouse." + FileNameWithExtension + ".log");
            #endregion
            #region delete log file
            // Deletes any file at the undated path at startup; failures are swallowed so type
            // initialization still completes. Dated daily files are not touched here.
            try
            {
                if (File.Exists(m_fileName))
                    File.Delete(m_fileName);
            }
            catch (Exception)
            {
            }
            #endregion
            #region create error file
            m_fileNameError = Path.Combine(m_basePath, "Errors." + FileNameWithExtension + ".log");

            #endregion
        }

        public static String LogFileName
        {
            // Recomputed on every call, so the name rolls over at local midnight:
            // Warehouse.Warehouse.log becomes Warehouse.Warehouse followed by the yyyyMMdd date
            // and .log.
            get { return m_fileName.Replace(".log", DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        public static String ErrorLogFileName
        {
            get { return m_fileNameError; }
        }

        public static void WriteLogEx(string moduleName, string message, params object[] parameters)
        {
            // string.Format is applied only when arguments are passed, so a message with literal
            // braces and no arguments is logged unchanged instead of throwing FormatException.
            if (parameters != null && parameters.Length > 0)
            {
                WriteLog(moduleName, string.Format(message, parameters));
            }
            else
            {
                WriteLog(moduleName, message);
            }
        }

        public static void WriteLog(string moduleName, string message, string extra = "")
        {
            if (!EnableLog)
                return;

            bool disableThisLog = false;
            // A DisableSoLogs entry in the application properties can switch this log off at
            // runtime; when the key is missing it is created as false and a save is started
            // without being awaited.
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSoLogs"))
            {
                disableThisLog = (bool)Xamarin.Forms.Application.Current.Properties["DisableSoLogs"];
            }
            else
            {
                Xamarin.Forms.Application.Current.Properties["DisableSoLogs"] = false;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }

            if (disableThisLog)
                return;

            try
            {
                // The caller never waits for the write, and since each call runs as its own task,
                // entries from separate calls may reach the file in a different order than they
                // were logged.
                Task.Run(() =>
                {
                    var newMessage = string.Format("{0,-20} {1,-15} Message: {2}   Extra:{3}", moduleName, DateTime.Now.ToString(), message, extra);
                    var lastMessage = string.Empty;
                    lock (LogLocker)
                    {
                        if (File.Exists(LogFileName))
                        {
                            // The full previous content is read under the lock so the new entry
                            // can go in front of it; the newest entries therefore appear first.
                            lastMessage = File.ReadAllText(LogFileName, System.Text.Encoding.ASCII);
                        }

                        // OpenOrCreate starts at offset zero and writes over the old bytes;
                        // SetLength below cuts off whatever lies beyond the stream position, or
                        // cuts at 2097152 bytes when the position is larger.
                        FileStream fs = new FileStream(LogFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.NewLine = "\r\n";
                            sw.WriteLine(newMessage);
                            sw.WriteLine(lastMessage);

                            long length = fs.Position > 2097152 ? 2097152 : fs.Position; //### Make the file 2MB or less.
                            fs.SetLength(length);
                        }
                        // On the first write of a process or of a new day, deletes the daily file
                        // dated exactly ten days earlier: the first write on day D removes the
                        // file for D minus 10. Only that one date is checked, so files older than
                        // it are not removed by this step.
                        if (_lastLogFile != LogFileName)
                        {
                            _lastLogFile = LogFileName;
                            var oldLogFile = m_fileName.Replace(".log", DateTime.Now.AddDays(-10).ToString("yyyyMMdd") + ".log");
                            if (File.Exists(oldLogFile))
                                File.Delete(oldLogFile);
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        public static void WriteErrorLogEx(string moduleName, string message, params object[] parameters)
        {
            if (parameters != null && parameters.Length > 0)
            {
                WriteErrorLog(moduleName, string.Format(message, parameters));
            }
            else
            {
                WriteErrorLog(moduleName, message);
            }
        }

        /// <summary>
        /// Unlike WriteLog, this ignores EnableLog and DisableSoLogs. Inside the task the entry is
        /// sent to the server first, then prepended to the error file under Locker; the format
        /// string ends in a newline and WriteLine adds "\r\n" after it.
        /// </summary>
        public static void WriteErrorLog(string moduleName, string message, string extra = "")
        {
            try
            {
                Task.Run(() =>
                {
                    var logMessage = string.Format("{0,-20} {1,-15}  Message: {2}   Extra:{3}\n", moduleName, DateTime.Now.ToString(), message, extra);
                    DesktopClient.SendDeviceLogToServer(moduleName, logMessage);

                    string LastErrorMessage = "";

                    lock (Locker)
                    {
                        if (File.Exists(m_fileNameError))
                            LastErrorMessage = File.ReadAllText(m_fileNameError,System.Text.Encoding.ASCII);

                        FileStream fs = new FileStream(m_fileNameError, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.NewLine = "\r\n";
                            sw.WriteLine(logMessage);
                            sw.WriteLine(LastErrorMessage);

                            long length = fs.Position > 65536 ? 65536 : fs.Position; // 64K is large enough.
                            fs.SetLength(length);
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the exception's Source as the module name; a null Source shows as an empty module
        /// column, and extra defaults to "None".
        /// </summary>
        public static void WriteErrorLog(Exception ex)
        {
            WriteErrorLog(ex.Source, ex);
        }

        /// <summary>
        /// Builds a multi-line block with source, message and stack trace plus one level of
        /// InnerException; deeper inner exceptions are not written. The same text goes to the
        /// server and then in front of the existing error file content.
        /// </summary>
        public static void WriteErrorLog(string moduleName, Exception ex, string extra = "None")
        {
            try
            {
                Task.Run(() =>
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("{0,-20} {1,-15} Extra: {2}", moduleName, DateTime.Now.ToString(), extra));
                    sb.AppendLine(string.Format("          Source:  {0}", ex.Source));
                    sb.AppendLine(string.Format("          Message: {0}", ex.Message));
                    sb.AppendLine(string.Format("          Stack:   {0}", ex.StackTrace));

                    if (ex.InnerException != null)
                    {
                        sb.AppendLine(string.Format("          Inner Exception"));
                        sb.AppendLine(string.Format("             Source:  {0}", ex.InnerException.Source));
                        sb.AppendLine(string.Format("             Message: {0}", ex.InnerException.Message));
                        sb.AppendLine(string.Format("             Stack:   {0}", ex.InnerException.StackTrace));
                    }

                    DesktopClient.SendDeviceLogToServer(moduleName, sb.ToString());
                    
                    string LastErrorMessage = "";

                    lock (Locker)
                    {

                        // This overload reads the old content with File.ReadAllText's default
                        // encoding, while the string overload reads it as ASCII.
                        if (File.Exists(m_fileNameError))
                            LastErrorMessage = File.ReadAllText(m_fileNameError);

                        FileStream fs = new FileStream(m_fileNameError, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.NewLine = "\r\n";
                            sw.WriteLine(sb.ToString() + "\r\n" + LastErrorMessage);

                            long length = fs.Position > 65536 ? 65536 : fs.Position; // 64K is large enough.
                            fs.SetLength(length);
                        }
                    }
                });
            }
            catch (Exception exTrack)
            {
                // Exceptions thrown inside the task do not reach this handler; only those raised
                // while starting it are reported through DesktopClient.TrackError.
                DesktopClient.TrackError(exTrack, "Error", "WriteErrorLog");
            }
        }

        #endregion
    }
}
