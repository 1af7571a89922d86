/*
 * Keeps the device's program settings as indented JSON in the app's personal folder.
 * GlobalProgramSettings.Settings loads them once, when that class is first used, and Save writes
 * the current values back to the same file.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Environment = System.Environment;

namespace Evtetro.Common
{
    // The device's program settings (server, port, switches), kept in a file in the app's data folder.
    public static class GlobalProgramSettings
    {
        /// <summary>
        /// Assigning a new object here does not save it; Save must be called.
        /// </summary>
        public static ClsSettings Settings { get; set; } = ClsSettings.Load();
    }

    public class ClsSettings
    {
        private const string FileName = "ProgramSettings.json";

        public class DefaultSettings
        {
            public string Server { get; set; } = "";
            /// <summary>
            /// The port is kept as text, and the default is 50000.
            /// </summary>
            public string Port { get; set; } = "50000";
            public string EditPassword { get; set; } = "";
            public bool EnableLogging { get; set; }
            public bool UseOfflineMode { get; set; }
            public bool EnableSync100 { get; set; }
            public bool DemoMode { get; set; }
            public bool UseWhiteTheme { get; set; }
            public bool ShowKeyboard { get; set; }
            public bool AlwaysShowKeyboard { get; set; }
            public bool ShowTrueUOM { get; set; }
        }

        public DefaultSettings Default { get; set; } = new DefaultSettings();

        /// <summary>
        /// Excluded from the JSON because it is derived from the folder and the fixed file name.
        /// </summary>
        [JsonIgnore]
        public string FullFileName => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileName);

        public static ClsSettings Load()
        {
            var settings = new ClsSettings();
            try
            {
                // If the file is missing, or holds JSON null, the defaults are used.
                if (File.Exists(settings.FullFileName))
                    settings = JsonConvert.DeserializeObject<ClsSettings>(File.ReadAllText(settings.FullFileName)) ?? new ClsSettings();
            }
            catch (Exception ex)
            {
                // Read or parse errors are logged and the defaults are returned, so Load does not
                // throw.
                LogWriterClass.WriteErrorLog("ClsSettings.Load", ex);
            }
            return settings;
        }

        public void Save()
        {
            // Overwrites the whole file; write errors reach the caller.
            File.WriteAllText(FullFileName, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
