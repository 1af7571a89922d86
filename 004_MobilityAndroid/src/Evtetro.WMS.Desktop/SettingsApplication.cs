/*
 * Runs the device settings screen as a field-driven application. CreateInputFields builds the text
 * fields and switches, Init fills them from stored settings, and each field's Enter, Test, Lookup
 * or switch callback saves its own value. The server and port are written together into
 * DesktopClient settings, the global program settings and DeviceSettings.DefaultSetup, and saving
 * the port reloads company data and closes the screen. Switch preferences live in Xamarin.Forms
 * application properties and are flipped by the Toggle methods, which speak the change when
 * AudioValues is true. An optional settings password keeps Server and Port read-only until it is
 * entered, and server discovery sends UDP probes across a port range and collects the replies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.Business;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Model;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.Common;
using Evtetro.Common.Model;
using Evtetro.Common.References;
using System.Text;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Callbacks find their fields by name with GetField, so Init, which calls CreateInputFields,
    /// must run before any field action or switch fires.
    /// </summary>
    public class SettingsApplication : EvtetroApplication
    {
        private bool hasServer = false;
        /// <summary>
        /// Becomes true once the settings password has been entered, or once CreateInputFields
        /// finds that none applies. Init sets it back to false before rebuilding the fields, so
        /// every opening of the screen decides again.
        /// </summary>
        private bool _pwdVerified = false;
        /// <summary>
        /// While true, ToggleAudioCuesAsync and ToggleAudioValuesAsync return without flipping
        /// anything. This keeps the false values that ToggleValidationAudioAsync writes into both
        /// switches from being flipped back.
        /// </summary>
        private bool changingValidationAudio = false;
        /// <summary>
        /// Server and port captured when the demo account is switched on and written back when it
        /// is switched off. They live only in this instance, so restoring gives empty strings
        /// unless the demo was enabled on the same instance.
        /// </summary>
        private string oldAddress = string.Empty;
        private string oldPort = string.Empty;
        /// <summary>
        /// Copies of the stored server and port taken by Init, with the port refreshed again by
        /// ServerProceedAsync.
        /// </summary>
        private string sAddress = string.Empty;
        private string sPort = string.Empty;
        private string externalIp = string.Empty;

        /// <summary>
        /// One discovered server: the address that answered a UDP probe and the probe port it
        /// answered on. A chosen entry is copied into the Server and Port fields by
        /// ServerLookupAsync.
        /// </summary>
        public class UdpServer
        {
            public string Address { get; set; }
            public int Port { get; set; }
        }

        /// <summary>
        /// Filled concurrently by one PortCheckerAsync task per probed port and cleared at the
        /// start of each search.
        /// </summary>
        HashSet<UdpServer> servers = new HashSet<UdpServer>();
        /// <summary>
        /// Serializes the Add calls on servers, because HashSet is not safe for concurrent writers
        /// and the probe tasks can receive replies at the same time.
        /// </summary>
        object locker = new object();

        public SettingsApplication() : base("Settings", "Settings", ApplicationMode.All)
        {

        }

        /// <summary>
        /// Create the input fields this applications uses.
        /// </summary>
        public virtual void CreateInputFields()
        {
            // Starts with the password field built but hidden. Near the end of this method,
            // SetInputToPassword makes it visible and current when a password is required.
            Field pwdField = new Field()
            {
                Name = "EditPassword",
                Visible = true,
                ReadOnly = false,
                Label = "Edit Password",
                MaxLength = 16,
                Actions = new List<FieldAction>()
                {
                    new FieldAction("Enter", Evtetro.WMS.Desktop.Properties.Resources.Tool_Enter, EditPasswordProceed, ""),
                    new FieldAction("Keys", Evtetro.WMS.Desktop.Properties.Resources.Tool_Keyboard, Show_Keyboard, "")
                }
            };

            // The Server field is the only one with Lookup, which starts the UDP server search; a
            // Lookup action triggers ServerLookupAsync.
            Field srvField = new Field()
            {
                Name = "Server",
                Visible = true,
                ReadOnly = false,
                Label = "Server",
                MaxLength = 100,
                Actions = new List<FieldAction>()
                {
                    new FieldAction("Enter", Evtetro.WMS.Desktop.Properties.Resources.Tool_Enter, ServerProceed, ""),
                    new FieldAction("Keys", Evtetro.WMS.Desktop.Properties.Resources.Tool_Keyboard, Show_Keyboard, "")
                }
            };
            srvField.Actions.Add(new FieldAction("Lookup", Evtetro.WMS.Desktop.Properties.Resources.Tool_Lookup, ServerLookup, ""));

            try
            {
                this.Fields = new List<Field>() {pwdField, srvField };
                // Port, DeviceId, ConnectIt and most switches are shown only when a Server setting
                // already exists. ServerProceedAsync makes them visible once an address is saved.
                this.Fields.Add(new Field()
                {
                    Name = "Port",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = false,
                    Label = "Port",
                    NumericOnly = true,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Evtetro.WMS.Desktop.Properties.Resources.Tool_Enter, PortProceed, ""),
                        new FieldAction("Keys", Evtetro.WMS.Desktop.Properties.Resources.Tool_Keyboard, Show_Keyboard, ""),
                        new FieldAction("Test", Evtetro.WMS.Desktop.Properties.Resources.Tool_Server, Test_Server, "Test /\nReload")
                    },
                    ContextActions = new List<FieldAction>()
                    {
                        new FieldAction("Speed Test", Evtetro.WMS.Desktop.Properties.Resources.Tool_Gauge, SpeedTest, ""),
                        new FieldAction("Sync", Evtetro.WMS.Desktop.Properties.Resources.Tool_Server, ShowSyncLog, "")
                    }
                });
                // Read-only and not focusable: it only displays DeviceSettings.DeviceId, which
                // Init and ServerProceedAsync write in.
                this.Fields.Add(new Field()
                {
                    Name = "DeviceId",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = true,
                    Focusable = false,
                    Label = "DeviceId",
                    IsFullWidthTextbox = true,
                    Actions = new List<FieldAction>()
                    {
                    }
                });

                this.Fields.Add(new Field()
                {
                    Name = "Version",
                    Visible = true,
                    ReadOnly = true,
                    Focusable = false,
                    Label = "Version",
                    Actions = new List<FieldAction>()
                    {
                    }
                });
                this.Fields.Add(new Field()
                {
                    Name = "ConnectIt",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = true,
                    Focusable = false,
                    Label = "ConnectIt",
                    Actions = new List<FieldAction>()
                    {
                    }
                });
                // The demo switch is the reverse of the other fields: it shows when no server is
                // stored, or when demo mode is already on so that it can be turned off.
                this.Fields.Add(new Field(ToggleDemoAccount)
                {
                    Name = "Demo",
                    Visible = (DesktopClient.GetStringSetting("Server").IsNullOrEmpty() || DesktopClient.DemoMode) ? true : false,
                    ReadOnly = false,
                    Focusable = false,
                    Label = "Demo Account",
                    HasSwitch = true,
                    Actions = new List<FieldAction>()
                    {
                    }
                });
                // A missing BtScannerAttached property means not attached. The key is not seeded
                // here; ToggleScannerAttachedAsync writes it on the first flip.
                bool boolValue = false;
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("BtScannerAttached"))
                {
                    boolValue = (bool)Xamarin.Forms.Application.Current.Properties["BtScannerAttached"];
                }
                // Always true, so the switch's visibility depends only on whether a server is
                // stored.
                bool showScannerSwitch = true;
                this.Fields.Add(new Field(ToggleScannerAttached)
                {
                    Name = "ScannerAttached",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) && showScannerSwitch,
                    ReadOnly = false,
                    Focusable = false,
                    Label = "BT Scanner Attached",
                    HasSwitch = true,
                    ReadString = "Blue tooth scanner is attached",
                    Actions = new List<FieldAction>()
                    {
                    }, ValueAsBoolean = boolValue
                });
            }
            catch (Exception ex)
            {
                // A failure while building fields is logged and execution continues with whatever
                // fields were added. The later GetField lookups assume that Server and Port exist.
                Evtetro.Common.LogWriterClass.WriteErrorLog("CreateInputFields", ex, "None");
            }
            // The keyboard and Enter-key switches are added only when DesktopClient reports a
            // scanner attached.
            if (DesktopClient.IsScannerAttached)
            {
                // The stored boolean is turned into a switch value of "1" or "0": true converts to
                // 1, false to 0.
                this.Fields.Add(new Field(ToggleKeyboardAlwaysVisible)
                {
                    Name = "VisibleKeyboard",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = false,
                    Focusable = false,
                    Label = "Keyboard Visible",
                    HasSwitch = true,
                    Actions = new List<FieldAction>()
                    {
                    },
                    Value = Math.Abs(Convert.ToInt32(Evtetro.Common.GlobalProgramSettings.Settings.Default.AlwaysShowKeyboard)).ToString()
                });
            }

            // ShowEnterKey defaults to true. A missing key is written back with that default so
            // that ToggleEnterAlwaysVisibleAsync and later reads find it.
            bool showEnter = true;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("ShowEnterKey"))
            {
                showEnter = (bool)Xamarin.Forms.Application.Current.Properties["ShowEnterKey"];
            }
            else
            {
                Xamarin.Forms.Application.Current.Properties["ShowEnterKey"] = true;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }

            if (DesktopClient.IsScannerAttached)
            {
                this.Fields.Add(new Field(ToggleEnterAlwaysVisible)
                {
                    Name = "ShowEnterKey",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = false,
                    Focusable = false,
                    Label = "Show Enter",
                    HasSwitch = true,
                    Actions = new List<FieldAction>()
                    {
                    },
                    ValueAsBoolean = showEnter
                });
            }

            // Each stored switch follows the same pattern: read the property if present, otherwise
            // seed it with its default and save, then build the switch from the value.
            bool disabled = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSoLogs"))
            {
                disabled = (bool)Xamarin.Forms.Application.Current.Properties["DisableSoLogs"];
            }
            else
            {
                Xamarin.Forms.Application.Current.Properties["DisableSoLogs"] = false;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }

            this.Fields.Add(new Field(ToggleSOLogs)
            {
                Name = "DisableSoLogs",
                Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                ReadOnly = false,
                Focusable = false,
                Label = "Disable SO Logs",
                HasSwitch = true,
                ValueAsBoolean = disabled,
                Actions = new List<FieldAction>()
                {
                }
            });


            // LogLevel is stored as an int, not a bool: 0 is minimum and 1 is verbose, and the
            // switch is on only for 1.
            int logLvl = 0;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("LogLevel"))
            {
                logLvl = (int)Xamarin.Forms.Application.Current.Properties["LogLevel"];
            }
            else
            {
                Xamarin.Forms.Application.Current.Properties["LogLevel"] = 0;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }

            this.Fields.Add(new Field(ToggleLogLevel)
            {
                Name = "LogLevel",
                Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                ReadOnly = false,
                Focusable = false,
                Label = "Verbose Logging",
                HasSwitch = true,
                ValueAsBoolean = logLvl==1?true:false,
                Actions = new List<FieldAction>()
                {
                }
            });

            bool isDisabled = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSignalR"))
            {
                isDisabled = (bool)Xamarin.Forms.Application.Current.Properties["DisableSignalR"];
            }
            else
            {
                Xamarin.Forms.Application.Current.Properties["DisableSignalR"] = false;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }

            this.Fields.Add(new Field(ToggleSignalR)
            {
                Name = "DisableSignalR",
                Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                ReadOnly = false,
                Focusable = false,
                Label = "Disable SignalR",
                HasSwitch = true,
                ValueAsBoolean = isDisabled,
                Actions = new List<FieldAction>()
                {
                }
            });

            // The three audio switches exist only with the WH_AUDIO_ASSISTANCE module key. This
            // branch also seeds the AudioValues key that the Toggle methods cast unconditionally.
            if (DeviceSettings.HasModKey("WH_AUDIO_ASSISTANCE"))
            {
                bool validationAudio = false;
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("ValidationAudio"))
                {
                    validationAudio = (bool)Xamarin.Forms.Application.Current.Properties["ValidationAudio"];
                    // Validation audio excludes the other two audio options. When it is already
                    // on, AudioCues and AudioValues are forced off and saved before their switches
                    // are built from those properties.
                    if (validationAudio)
                    {
                        Xamarin.Forms.Application.Current.Properties["AudioCues"] = false;
                        Xamarin.Forms.Application.Current.Properties["AudioValues"] = false;
                        Xamarin.Forms.Application.Current.SavePropertiesAsync();
                    }
                }
                else
                {
                    Xamarin.Forms.Application.Current.Properties["ValidationAudio"] = false;
                    Xamarin.Forms.Application.Current.SavePropertiesAsync();
                }

                this.Fields.Add(new Field(ToggleValidationAudio)
                {
                    Name = "ValidationAudio",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = false,
                    Focusable = false,
                    Label = "Validation Audio",
                    HasSwitch = true,
                    Actions = new List<FieldAction>()
                    {
                    },
                    ValueAsBoolean = validationAudio
                });
                bool cue = false;
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AudioCues"))
                {
                    cue = (bool)Xamarin.Forms.Application.Current.Properties["AudioCues"];
                }
                else
                {
                    Xamarin.Forms.Application.Current.Properties["AudioCues"] = false;
                    Xamarin.Forms.Application.Current.SavePropertiesAsync();
                }
                // Locked while validation audio is on; ToggleValidationAudioAsync unlocks it when
                // validation audio is turned off.
                this.Fields.Add(new Field(ToggleAudioCues)
                {
                    Name = "AudioCues",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = (validationAudio),
                    Focusable = false,
                    Label = String.Format("Audio Cues (popups and labels)"),
                    HasSwitch = true,
                    Actions = new List<FieldAction>()
                    {
                    },
                    ValueAsBoolean = cue
                });
                bool cue2 = false;
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AudioValues"))
                {
                    cue2 = (bool)Xamarin.Forms.Application.Current.Properties["AudioValues"];
                }
                else
                {
                    Xamarin.Forms.Application.Current.Properties["AudioValues"] = false;
                    Xamarin.Forms.Application.Current.SavePropertiesAsync();
                }
                this.Fields.Add(new Field(ToggleAudioValues)
                {
                    Name = "AudioValues",
                    Visible = (!DesktopClient.GetStringSetting("Server").IsNullOrEmpty()) ? true : false,
                    ReadOnly = (validationAudio),
                    Focusable = false,
                    Label = String.Format("Audio Values (user entries)"),
                    HasSwitch = true,
                    Actions = new List<FieldAction>()
                    {
                    },
                    ValueAsBoolean = cue2
                });
            }
            else if (DeviceSettings.Setup?.Companies != null && DeviceSettings.Setup.Companies.Any())
            {
                // Without the audio module, but once company setup data has loaded, all three
                // audio properties are forced off and saved. This keeps announcements silent.
                Xamarin.Forms.Application.Current.Properties["ValidationAudio"] = false;
                Xamarin.Forms.Application.Current.Properties["AudioCues"] = false;
                Xamarin.Forms.Application.Current.Properties["AudioValues"] = false;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }

            // The same Update action instance is added to both Server and Port. Either field can
            // then start the ConnectIt service update.
            if (DeviceSettings.CurrentProfile.AllowServerUpdateActivities)
            {
                FieldAction action = new FieldAction("Update", Evtetro.WMS.Desktop.Properties.Resources.Tool_reload, UpdateConnectIt, "Update Server");
                GetField("Server").Actions.Add(action);
                GetField("Port").Actions.Add(action);
            }
          
            // The screen has no application-level actions; every command hangs off a field.
            this.Actions = new List<FieldAction>();
            
            // The default is Server as the current field with the password hidden. The branches
            // below may switch to the password field and lock Server and Port instead.
            pwdField.Visible = false;
            this.CurrentField = srvField;
         
            // In demo mode, Server and Port stay read-only and the password check is skipped
            // entirely.
            if (DesktopClient.DemoMode)
            {
                GetField("Server").ReadOnly = DesktopClient.DemoMode;
                GetField("Port").ReadOnly = DesktopClient.DemoMode;
            }
            else if (!_pwdVerified)
            {
                // A signed-in user with an ERP code is checked against their own profile: a
                // required, non-empty SettingsPassword forces the password prompt.
                if (DeviceSettings.CurrentUser != null && !DeviceSettings.CurrentUser.ERPCode.IsNullOrEmpty())
                {
                    if (DeviceSettings.CurrentUser.WMSProfile.RequireSettingsPassword &&
                        !DeviceSettings.CurrentUser.WMSProfile.SettingsPassword.IsNullOrEmpty())
                    {
                        SetInputToPassword();
                    }
                    else if (GlobalProgramSettings.Settings.Default.EditPassword.IsNullOrEmpty())
                    {
                        // When no device-wide edit password is stored yet, the first user with a
                        // settings password donates it. The no-user branch below can then still
                        // ask for one.
                        var usrWithPwd = DeviceSettings.Setup.Users.Where(s => !s.WMSProfile.SettingsPassword.IsNullOrEmpty())
                            .FirstOrDefault();
                        if (usrWithPwd != null && !usrWithPwd.WMSProfile.SettingsPassword.IsNullOrEmpty())
                        {
                            GlobalProgramSettings.Settings.Default.EditPassword = usrWithPwd.WMSProfile.SettingsPassword;
                            GlobalProgramSettings.Settings.Save();
                        }
                    }
                }
                else
                {
                    // With no signed-in user, the stored edit password guards the screen, but only
                    // if some active user's profile requires a settings password.
                    if (!GlobalProgramSettings.Settings.Default.EditPassword.IsNullOrEmpty())
                    {
                        if (DeviceSettings.Setup.Users.Any(u => u.WMSProfile.RequireSettingsPassword && u.Active))
                        {
                            // A placeholder user carries the stored password, because
                            // EditPasswordProceedAsync compares the entry against
                            // DeviceSettings.CurrentUser's profile.
                            DeviceSettings.CurrentUser = new WMSUser()
                            {
                                WMSProfile = new WMSProfile()
                                {
                                    RequireSettingsPassword = true,
                                    SettingsPassword = GlobalProgramSettings.Settings.Default.EditPassword.Trim()
                                }
                            };
                            SetInputToPassword();
                        }
                        else
                            _pwdVerified = true;
                    }
                    else
                        _pwdVerified = true;
                }
            }
            

            // Makes whichever field was chosen above, Server or EditPassword, visible even if the
            // field setup left it hidden.
            this.CurrentField.Visible = true;

            hasServer = !GlobalProgramSettings.Settings.Default.Server.IsNullOrEmpty();
            // With no server configured, a UDP server search starts by itself after a 500 ms
            // delay. It is marshalled to the main thread because it drives dialogs and fields, and
            // any failure is only logged.
            if (GlobalProgramSettings.Settings.Default.Server.IsNullOrEmpty())
            {
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            await ServerLookupAsync();
                        }
                        catch (Exception ex)
                        {
                            Evtetro.Common.LogWriterClass.WriteErrorLog("ServerLookupAsync call", ex, "None");
                        }
                    });
                });
            }
           
        }

        /// <summary>
        /// Moves input to the password field and locks Server and Port. EditPasswordProceedAsync
        /// reverses this when the right password is entered.
        /// </summary>
        private void SetInputToPassword()
        {
            this.CurrentField = GetField("EditPassword");
            this.CurrentField.Visible = true;
            GetField("Server").ReadOnly = true;
            GetField("Port").ReadOnly = true;
        }

        /// <summary>
        /// Opens the ServiceUpdate application on top of this one. Its closing event brings the
        /// settings view back in step.
        /// </summary>
        private void UpdateConnectIt()
        {
            ServiceUpdate updater = new ServiceUpdate();
            updater.OnEvtetroApplicationClosing += UpdaterOnEvtetroApplicationClosing;
            DesktopClient.RunApplication(updater, false);
        }

        /// <summary>
        /// Restores the current field's value into the active text box and turns server checking
        /// back on, since Init turned it off. After 5 seconds it refreshes the ConnectIt field from
        /// settings, off the calling thread.
        /// </summary>
        private void UpdaterOnEvtetroApplicationClosing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            DesktopClient.activeTextBox.Text = CurrentField.Value;
            DesktopClient.CheckForServer.EnableCheckForServer();

            Task.Run(async () =>
            {
                await Task.Delay(5000);

                this.GetField("ConnectIt").Value = DesktopClient.GetStringSetting("ConnectIt");
                DesktopClient.SetTextBoxText(DesktopClient.GetStringSetting("ConnectIt"), this.GetField("ConnectIt"));
            });
            
        }


        /// <summary>
        /// Rebuilds all fields on each call and turns off the periodic server check while settings
        /// are being edited; PortProceedAsync or the update's closing handler turns it back on.
        /// With no stored server, input goes straight to the Server field.
        /// </summary>
        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            _pwdVerified = false;
            this.CreateInputFields();
            DesktopClient.CheckForServer.DisableCheckForServer();

            this.GetField("Server").Value = sAddress = DesktopClient.GetStringSetting("Server");
            this.GetField("Port").Value = sPort = DesktopClient.GetStringSetting("Port");
            this.GetField("DeviceId").Value = Evtetro.WMS.Desktop.Services.DeviceSettings.DeviceId;
            this.GetField("Version").Value = AppInfo.VersionString;
            this.GetField("ConnectIt").Value = DesktopClient.GetStringSetting("ConnectIt");
            if (string.IsNullOrEmpty(GetField("Server").Value))
            {
                DesktopClient.ActivateInputFor("Server");
            }
        }

        /// <summary>
        /// Fire-and-forget wrapper for the field action: the call returns before the async work
        /// finishes. The other parameterless Proceed and Toggle wrappers work the same way.
        /// </summary>
        public void EditPasswordProceed()
        {
            EditPasswordProceedAsync();
        }

        /// <summary>
        /// Checks the trimmed text box entry against the current user's profile password. On a
        /// match it saves the password to global settings, hides the password field and unlocks
        /// Server and Port. On a mismatch it shows an error and clears the field. Any exception is
        /// swallowed.
        /// </summary>
        public async Task EditPasswordProceedAsync()
        {
            try
            {
                var pwd = DesktopClient.activeTextBox.Text.Trim();
                if (!pwd.Equals(DeviceSettings.CurrentUser.WMSProfile.SettingsPassword))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Invalid password!");
                    CurrentField.Value = string.Empty;
                }
                else
                {
                    _pwdVerified = true;
                    GlobalProgramSettings.Settings.Default.EditPassword = pwd;
                    GlobalProgramSettings.Settings.Save();

                    GetField("EditPassword").Visible = false;
                    GetField("EditPassword").ReadOnly = true;
                    GetField("Server").ReadOnly = false;
                    GetField("Port").ReadOnly = false;
                    this.CurrentField = GetField("Server");
                }
                // Refocuses whichever field is current after the check: the cleared password field
                // on failure, or Server on success.
                DesktopClient.ActivateInputFor(CurrentField);
            }
            catch (Exception)
            {
            }
        }

        public void ServerProceed()
        {
            ServerProceedAsync();
        }

        /// <summary>
        /// Saves the entered server address and then moves input to Port. An empty entry saves
        /// nothing; it only updates the Demo switch, shows a warning and returns.
        /// </summary>
        public async Task ServerProceedAsync()
        {
            if (DesktopClient.GetInputText().IsNullOrEmpty())
            {
                GetField("Demo").Visible = (DesktopClient.activeTextBox.Text.IsNullOrEmpty() || DesktopClient.DemoMode) ? true : false;
                DesktopClient.UpdateView("Demo", true);

                await DesktopClient.ShowMessageBoxAsync($"Missing Server", $"Please press enter to save the server address before entering the port number.");
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }
            string text = DesktopClient.activeTextBox.Text.NullToEmptyString().ToLower().Replace("http://", "").Replace("https://", "");
            DesktopClient.Settings["Server"] = CurrentField.Value = text;
            DesktopClient.SetSetting("Server", text);
            GlobalProgramSettings.Settings.Default.Server = text;
            GlobalProgramSettings.Settings.Save();
            // Points the default setup at the new address and clears both current warehouses,
            // since they belonged to the previous server.
            DeviceSettings.DefaultSetup.WebAddress = text;
            DeviceSettings.CurrentWarehouse = null;
            DeviceSettings.CurrentWarehouseTo = null;

            // Once an address exists, every field except the password field becomes visible,
            // including those CreateInputFields hid for an empty server.
            foreach (Field field in Fields)
            {
                if (!field.Name.Equals("EditPassword"))
                    field.Visible = true;
            }

            this.GetField("Port").Value = sPort = DesktopClient.GetStringSetting("Port");
            this.GetField("DeviceId").Value = Evtetro.WMS.Desktop.Services.DeviceSettings.DeviceId;
            this.GetField("Version").Value = AppInfo.VersionString;
            this.GetField("ConnectIt").Value = DesktopClient.GetStringSetting("ConnectIt");
            GetField("Server").Value = DesktopClient.GetStringSetting("Server");
            GetField("IPAddress").Value = externalIp;

            // The Demo switch stays visible only if the text box was emptied in the meantime or
            // demo mode is on.
            GetField("Demo").Visible = (DesktopClient.activeTextBox.Text.IsNullOrEmpty() || DesktopClient.DemoMode) ? true : false;
            DesktopClient.UpdateView("Demo", true);

            DesktopClient.activeTextBox.Handled = true;

            DesktopClient.ActivateInputFor("Port");
        }

        public void PortProceed()
        {
            PortProceedAsync();
        }

        /// <summary>
        /// Saves the port in the same three stores as the server. It then turns server checking
        /// back on, reloads company data, resets the current user, closes the screen and clears
        /// LoginPerformed, so a fresh login follows. It returns true in every case.
        /// </summary>
        public async Task<bool> PortProceedAsync()
        {
            // The Port field uses NumericOnly, and the text is copied into the field before its
            // Text is read for the settings.
            DesktopClient.Settings["Port"] = CurrentField.Value = DesktopClient.activeTextBox.Text;
            DesktopClient.SetSetting("Port", CurrentField.Text);
            GlobalProgramSettings.Settings.Default.Port = CurrentField.Text;
            GlobalProgramSettings.Settings.Save();
            DeviceSettings.DefaultSetup.Port = CurrentField.Value;

            DesktopClient.activeTextBox.Handled = true;
            DesktopClient.CheckForServer.EnableCheckForServer();

            DesktopClient.LoadCompanyData(true, 90000, true);
            DeviceSettings.CurrentUser = new WMSUser();
            DesktopClient.CloseCurrentApplication();

            DesktopClient.LoginPerformed = false;

            return true;
        }

        public void Test_Server()
        {
            TestServerAsync();
        }
        /// <summary>
        /// Calls the Test/Get endpoint and shows the reported server versions, time, CPU and memory
        /// in a dialog. A null result, or an exception while building the dialog text, shows
        /// "Server is not available".
        /// </summary>
        private async Task TestServerAsync()
        {
            // Copies a port typed but not yet saved into DesktopClient.Settings before the
            // request. The field is reset to GetStringSetting("Port") at the end.
            if (DesktopClient.activeTextBox.StyleId.Contains("Port"))
            {
                DesktopClient.Settings["Port"] = CurrentField.Value = DesktopClient.activeTextBox.Text;
            }

            var request = await DesktopClient.GetJsonAsync<SystemTest>(
                $"Test/Get",
                $"Please wait. Testing server...");
            string sMsg = "";
            if (request != null)
            {
                try
                {
                    await DesktopClient.ShowMessageBoxAsync($"Server Test",
                        $"ConnectIt Version: {request.ConnectItVersion.NullToEmptyString()}\nMAS Version: {request.MASVersion.NullToEmptyString()}\n{request.PortalCompanyCount}\nServer Date Time: {request.CurrentDateTime}\nCPU type: {(request.Is_x64?"x64":"x86")}\nCPU#: {request.CPUCount.NullToEmptyString()}\n{request.CPU_Usage.NullToEmptyString()}\n{request.Total_Machine_Memory.NullToEmptyString()}\n{request.Available_RAM.NullToEmptyString()}");
                }
                catch (Exception ex)
                {
                    sMsg = ex.Message;
                }

                if (!string.IsNullOrEmpty(sMsg))
                {
                    await DesktopClient.ShowMessageBoxAsync($"Server Test", $"Server is not available\n{sMsg}");
                }
            }
            else
            {
                await DesktopClient.ShowMessageBoxAsync($"Server Test", $"Server is not available\n{sMsg}");
            }

            if (CurrentField.Name.Equals("Port"))
            {
                CurrentField.Value = DesktopClient.activeTextBox.Text = DesktopClient.GetStringSetting("Port");
            }
        }

        public void ToggleDemoAccount()
        {
            ToggleDemoAccountAsync();
        }

        /// <summary>
        /// Turns demo mode on by feeding fixed demo server and port values through the normal
        /// Server and Port save paths. Turning it off restores the address and port captured when
        /// it was turned on.
        /// </summary>
        private async Task ToggleDemoAccountAsync()
        {
            bool cancel = false;
            // Confirmation is needed only when a real server is set and demo mode is off.
            // Declining resets the switch and returns with nothing changed.
            cancel = !GetField("Server").Value.IsNullOrEmpty() && !DesktopClient.DemoMode;
            if (cancel)
            {
                cancel = (await DesktopClient.ShowMessageBoxAsync($"Confirm Demo Account", $"Enabling this option will remove current server settings.  Are you sure you wish to enable the Demo account?", true) != DialogResult.Yes);
            }
            if (cancel)
            {
                GetField("Demo").ValueAsBoolean = false;
                return;
            }

            // The new state is the inverse of the current demo mode. It is written to the switch
            // and to DesktopClient.DemoMode in one chain.
            bool demo = (GetField("Demo").ValueAsBoolean = !DesktopClient.DemoMode);

            if ((DesktopClient.DemoMode = demo))
            {
                oldAddress = GetField("Server").Value;
                oldPort = GetField("Port").Value;

                CurrentField = GetField("Server");
                // ServerProceed reads DesktopClient.activeTextBox, so a new text box holding the
                // demo host name stands in for user input.
                DesktopClient.activeTextBox = new TextBoxExtended
                {
                    Text = CurrentField.Value = "DEMO.SERVER.EXAMPLE"
                };
                // Not awaited: ServerProceedAsync runs on its own while this method continues with
                // the port. A fixed DeviceId is then shown.
                this.ServerProceed();

                GetField("DeviceId").Value = "0011AABB22CC";

                CurrentField = GetField("Port");
                DesktopClient.activeTextBox.Text = CurrentField.Value = "443";

                // Saving the port here also closes the settings screen and clears the login, as
                // for a manually entered port.
                await this.PortProceedAsync();
            }
            else
            {
                // Only the in-memory settings and fields are restored here. The global program
                // settings are not rewritten, and the DeviceId goes back to
                // MainForm.DeviceIdNoName.
                GetField("Server").Value = oldAddress;
                DesktopClient.Settings["Server"] = oldAddress;
                GetField("Port").Value = DesktopClient.Settings["Port"] = oldPort;
                GetField("DeviceId").Value = DeviceSettings.DeviceId = MainForm.DeviceIdNoName;
            }

            // Server and Port are read-only while demo mode is on and editable again when it is
            // off.
            GetField("Server").ReadOnly = DesktopClient.DemoMode;
            GetField("Port").ReadOnly = DesktopClient.DemoMode;

            DesktopClient.UpdateView("DeviceId", true);
        }

        /// <summary>
        /// Flips the DesktopClient flag directly; the KeyboardVisible switch's value is read from
        /// GlobalProgramSettings when the fields are built.
        /// </summary>
        public void ToggleKeyboardAlwaysVisible()
        {
            DesktopClient.AlwaysShowKeyboardMode = !DesktopClient.AlwaysShowKeyboardMode;
        }

        public void ToggleBoldFonts()
        {
            ToggleBoldFontsAsync();
        }

        /// <summary>
        /// Flips and saves the BoldFont property, which defaults to false when missing. It speaks
        /// the new state only when AudioValues is true.
        /// </summary>
        public async Task ToggleBoldFontsAsync()
        {
            bool boolValue = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("BoldFont"))
            {
                boolValue = (bool)Xamarin.Forms.Application.Current.Properties["BoldFont"];
            }
            boolValue = !boolValue;
            Xamarin.Forms.Application.Current.Properties["BoldFont"] = boolValue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();

            // The cast assumes the AudioValues key exists. CreateInputFields writes it in both
            // audio branches, and the other Toggle methods rely on it the same way.
            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                string sBool = "not ";

                if (boolValue)
                {
                    sBool = "";
                }
                await DesktopClient.SpeakTextAsync($"Darker fonts are now {sBool} enabled.");
            }
        }

        public void TogglePauseScanner()
        {
            TogglePauseScannerAsync();
        }

        /// <summary>
        /// PauseScanner defaults to true when missing, so the first flip stores false. The new
        /// value is also pushed to the app header model.
        /// </summary>
        public async Task TogglePauseScannerAsync()
        {
            bool boolValue = true;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("PauseScanner"))
            {
                boolValue = (bool)Xamarin.Forms.Application.Current.Properties["PauseScanner"];
            }
            boolValue = !boolValue;
            Xamarin.Forms.Application.Current.Properties["PauseScanner"] = boolValue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
            DesktopClient.AppHeaderModel.PauseScanner = boolValue;
            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                string sBool = "not ";

                if (boolValue)
                {
                    sBool = "";
                }
                await DesktopClient.SpeakTextAsync($"Scanner will {sBool} pause when a dialog is shown.");
            }
        }

        public void ToggleSOLogs()
        {
            ToggleSOLogsAsync();
        }

        /// <summary>
        /// Flips DisableSoLogs, where true means logging is off. The spoken message is built from
        /// the stored value, so turning logs off says "now enabled".
        /// </summary>
        public async Task ToggleSOLogsAsync()
        {
            bool boolValue = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSoLogs"))
            {
                boolValue = (bool)Xamarin.Forms.Application.Current.Properties["DisableSoLogs"];
            }
            boolValue = !boolValue;
            Xamarin.Forms.Application.Current.Properties["DisableSoLogs"] = boolValue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                string sBool = "not ";

                if (boolValue)
                {
                    sBool = "";
                }
                await DesktopClient.SpeakTextAsync($"S O logging is now {sBool} enabled.");
            }
        }

        public void ToggleSignalR()
        {
            ToggleSignalRAsync();
        }

        /// <summary>
        /// Flips DisableSignalR and saves it, where true means disabled.
        /// </summary>
        public async Task ToggleSignalRAsync()
        {
            bool boolValue = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSignalR"))
            {
                boolValue = (bool)Xamarin.Forms.Application.Current.Properties["DisableSignalR"];
            }
            boolValue = !boolValue;
            Xamarin.Forms.Application.Current.Properties["DisableSignalR"] = boolValue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                string sBool = "not ";

                if (boolValue)
                {
                    sBool = "";
                }
                await DesktopClient.SpeakTextAsync($"Signal R service is now {sBool} enabled.");
            }
            // Disabling disconnects the hub if one exists. Re-enabling does not reconnect it from
            // here.
            if (boolValue)
            {
                DesktopClient.Hub?.Disconnect();
            }
        }

        public void ToggleLogLevel()
        {
            ToggleLogLevelAsync();
        }

        /// <summary>
        /// Switches the stored LogLevel between 0 and 1 and applies it to
        /// DesktopClient.UserLogLevel by casting the int to DesktopClient.LogLevel.
        /// </summary>
        public async Task ToggleLogLevelAsync()
        {
            int boolValue = 0;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("LogLevel"))
            {
                boolValue = (int)Xamarin.Forms.Application.Current.Properties["LogLevel"];
            }
            // Any stored value other than 0 flips to 0, so a value such as 2 turns into 0, not 1.
            boolValue = (boolValue == 0 ? 1 : 0);
            Xamarin.Forms.Application.Current.Properties["LogLevel"] = boolValue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                if (boolValue == 1)
                    await DesktopClient.SpeakTextAsync($"Logging is now set to Verbose");
                else
                    await DesktopClient.SpeakTextAsync($"Logging is now set to Minimum");
            }
            DesktopClient.UserLogLevel = (DesktopClient.LogLevel) boolValue;
        }

        public void ToggleEnterAlwaysVisible()
        {
            ToggleEnterAlwaysVisibleAsync();
        }

        /// <summary>
        /// ShowEnterKey defaults to true, matching the default CreateInputFields seeds, so the
        /// first flip stores false.
        /// </summary>
        public async Task ToggleEnterAlwaysVisibleAsync()
        {
            bool boolValue = true;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("ShowEnterKey"))
            {
                boolValue = (bool)Xamarin.Forms.Application.Current.Properties["ShowEnterKey"];
            }
            boolValue = !boolValue;
            Xamarin.Forms.Application.Current.Properties["ShowEnterKey"] = boolValue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                string sBool = "not ";

                if (boolValue)
                {
                    sBool = "";
                }
                await DesktopClient.SpeakTextAsync($"Always show Enter is now {sBool} enabled.");
            }
        }

        public void ToggleValidationAudio()
        {
            ToggleValidationAudioAsync();
        }

        /// <summary>
        /// Turning validation audio on forces both other audio options off and locks their
        /// switches. Turning it off only unlocks them and leaves their stored values as they are.
        /// </summary>
        private async Task ToggleValidationAudioAsync()
        {
            // Set for the whole method, so the AudioCues and AudioValues callbacks ignore the
            // switch changes made here.
            changingValidationAudio = true;
            bool validate = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("ValidationAudio"))
            {
                validate = (bool)Xamarin.Forms.Application.Current.Properties["ValidationAudio"];
            }
            validate = !validate;
            Xamarin.Forms.Application.Current.Properties["ValidationAudio"] = validate;

            if (validate)
            {
                Xamarin.Forms.Application.Current.Properties["AudioCues"] = false;
                Xamarin.Forms.Application.Current.Properties["AudioValues"] = false;
                GetField("AudioCues").ValueAsBoolean = false;
                GetField("AudioValues").ValueAsBoolean = false;
            }
            // The switches are refreshed before the save is awaited, so the view reflects the new
            // lock state immediately.
            GetField("AudioCues").ReadOnly = validate;
            GetField("AudioValues").ReadOnly = validate;
            DesktopClient.UpdateView("AudioCues", true);
            DesktopClient.UpdateView("AudioValues", true);
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();

            // After validation audio is turned on, AudioValues has just been set to false, so this
            // announcement is spoken only when turning validation audio off with AudioValues
            // already on.
            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                string sBool = "not ";

                if (validate)
                {
                    sBool = "";
                }
                await DesktopClient.SpeakTextAsync($"A confirmation tone will {sBool} be played after a value has been entered into a prompt field.");
            }
            changingValidationAudio = false;
        }

        public void ToggleAudioCues()
        {
            ToggleAudioCuesAsync();
        }

        /// <summary>
        /// Flips AudioCues unless ToggleValidationAudioAsync is in progress, and speaks the change
        /// only when AudioValues is true.
        /// </summary>
        public async Task ToggleAudioCuesAsync()
        {
            if (changingValidationAudio)
            {
                return;
            }
            bool cue = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AudioCues"))
            {
                cue = (bool)Xamarin.Forms.Application.Current.Properties["AudioCues"];
            }
            cue = !cue;
            Xamarin.Forms.Application.Current.Properties["AudioCues"] = cue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();

            if ((bool)Xamarin.Forms.Application.Current.Properties["AudioValues"])
            {
                string sBool = "not ";

                if (cue)
                {
                    sBool = "";
                }
                await DesktopClient.SpeakTextAsync($"I will {sBool} read the label for the prompt fields.");
            }
        }

        public void ToggleAudioValues()
        {
            ToggleAudioValuesAsync();
        }

        /// <summary>
        /// Flips AudioValues unless ToggleValidationAudioAsync is in progress.
        /// </summary>
        public async Task ToggleAudioValuesAsync()
        {
            if (changingValidationAudio)
            {
                return;
            }
            bool cue = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AudioValues"))
            {
                cue = (bool)Xamarin.Forms.Application.Current.Properties["AudioValues"];
            }
            cue = !cue;
            Xamarin.Forms.Application.Current.Properties["AudioValues"] = cue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();

            // Spoken regardless of the new value, so turning the option off is still announced
            // aloud.
            string sBool = "not ";

            if (cue)
            {
                sBool = "";
            }
            await DesktopClient.SpeakTextAsync($"I will {sBool} read the values entered into the prompt fields.");

        }
        /// <summary>
        /// Downloads an external IP-echo page and returns the text between the first ": " and the
        /// following "&lt;/". For example, "...Address: X&lt;/body&gt;" gives "X". Any exception
        /// returns "Not available".
        /// </summary>
        public string GetExternalIP()
        {
            try
            {
                String direction = "http://checkip.dyndns.com/";
                string IP = new WebClient().DownloadString(direction);

                int first = IP.IndexOf(": ", StringComparison.OrdinalIgnoreCase) + 2;
                int last = IP.IndexOf("</", first, StringComparison.OrdinalIgnoreCase);
                return IP.Substring(first, last - first);
            }
            catch
            {
                return "Not available";
            }
        }

        /// <summary>
        /// When either the Server field or the stored server is empty, it warns, moves input back
        /// to Server and returns true. It returns false otherwise.
        /// </summary>
        public override async Task<bool> EvtetroApplicationClosing()
        {
            if (string.IsNullOrEmpty(GetField("Server").Value) || string.IsNullOrEmpty(GlobalProgramSettings.Settings.Default.Server))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Please setup the SERVER before leaving.");
                CurrentField = GetField("Server");
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Measures download speed from the server's speed-test file and upload speed by posting
        /// that data back, then shows both. The screen is locked during the test, and any failure
        /// is logged and reported in a dialog.
        /// </summary>
        public virtual async void SpeedTest()
        {
            var watch = new Stopwatch();
            // Like TestServerAsync, this puts the text box value into the Port setting first, so
            // the URLs below use the typed port.
            DesktopClient.Settings["Port"] = CurrentField.Value = DesktopClient.activeTextBox.Text;
            long down = 0;
            byte[] data;
            
            DesktopClient.LockScreen("Testing network throughput...", true);
            try
            {
                using (WebClient client = new WebClient())
                {
                    watch.Start();
                    var url =
                        $"https://{DesktopClient.GetStringSetting("Server")}:{DesktopClient.GetStringSetting("Port")}/api/test/getspeedtestfile?mb={1}&ticks={DateTime.Now.Ticks}";
                    // Relayed connections send the path through the relay endpoint:
                    // ".../api/test/getspeedtestfile?mb=1" becomes
                    // ".../api/Relay?path=test/getspeedtestfile?mb=1". The ticks parameter differs
                    // on every call.
                    if (DesktopClient.IsRelayed)
                    {
                        url = url.Replace("api/", "api/Relay?path=");
                    }

                    data = await client.DownloadDataTaskAsync(url);
                    watch.Stop();

                    // Bytes per second using integer arithmetic: 2,000,000 bytes in 400 ms gives
                    // 5,000 × 1000 = 5,000,000.
                    down = (data.Length) / watch.ElapsedMilliseconds * 1000;

                }

                // A first download under 3 seconds is repeated with mb=50 for a longer sample, and
                // that result replaces the first.
                if (watch.ElapsedMilliseconds < 3000)
                {
                    using (WebClient client = new WebClient())
                    {
                        watch.Restart();
                        var url =
                            $"https://{DesktopClient.GetStringSetting("Server")}:{DesktopClient.GetStringSetting("Port")}/api/test/getspeedtestfile?mb={50}&ticks={DateTime.Now.Ticks}";
                        if (DesktopClient.IsRelayed)
                        {
                            url = url.Replace("api/", "api/Relay?path=");
                        }

                        data = await client.DownloadDataTaskAsync(url);
                        watch.Stop();

                        down = (data.Length) / watch.ElapsedMilliseconds * 1000;
                    }
                }

                //Upload

                var tcs = new TaskCompletionSource<ResponseSet>();
                // The upload runs on a worker thread, and its ResponseSet is handed back through
                // the TaskCompletionSource. The data last downloaded is what gets posted.
                await Task.Run(() =>
                {

                    var upload =
                        $"https://{DesktopClient.GetStringSetting("Server")}:{DesktopClient.GetStringSetting("Port")}/api/test/PostSpeedTestFile?id=test";
                    if (DesktopClient.IsRelayed)
                    {
                        upload = upload.Replace("api/", "api/Relay?path=");
                    }
                    var result = FileSourceUploader.UploadFileToRemoteUrl(upload,
                        "test", DeviceSettings.DeviceId, data);

                    tcs.SetResult(result);
                });

                var response = await tcs.Task;

                var speed = 0L;

                if (response.BooleanValue)
                {
                    // Upload rate is DecimalValue divided by Int64Value, times 1000. For example,
                    // 6,000,000 and 1,500 give 4,000,000. When the response reports failure, speed
                    // stays 0 and its ErrorDescription is shown instead.
                    speed = ((long)response.DecimalValue / response.Int64Value) * 1000;
                }

                DesktopClient.UnlockScreen();

                await DesktopClient.ShowMessageBoxAsync("Speed Test Results", $"Network Speed:\n Download: {ExtensionMethod.SizeSuffix(down)}\n Upload: {(speed>0 ? ExtensionMethod.SizeSuffix(speed) : response.ErrorDescription)}");

            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("Settings.SpeedTest", ex, "None");
                // The error dialog is shown from a separate task, so SpeedTest returns without
                // waiting for it.
                Task.Run(async () =>
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Could not perform the network speed test.");
                });
            }

        }

        public void ShowSyncLog()
        {
            this.Navigation.PushAsync(new Sync100Settings());
        }

        public void ShowSpeechSettings()
        {
            this.Navigation.PushAsync(new TextToSpeechPage());
        }

        private void ToggleScannerAttached()
        {
            ToggleScannerAttachedAsync();
        }

        /// <summary>
        /// Flips and saves BtScannerAttached, which defaults to false when missing. No announcement
        /// is spoken, and CreateInputFields reads the new value when it next runs.
        /// </summary>
        private async Task ToggleScannerAttachedAsync()
        {
            bool boolValue = false;
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("BtScannerAttached"))
            {
                boolValue = (bool)Xamarin.Forms.Application.Current.Properties["BtScannerAttached"];
            }
            boolValue = !boolValue;
            Xamarin.Forms.Application.Current.Properties["BtScannerAttached"] = boolValue;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
        }

        private void ServerLookup()
        {
            ServerLookupAsync();
        }

        /// <summary>
        /// Searches for servers under a locked screen and reports when none answered. A single
        /// answer is taken without asking, while several are offered in a lookup list. The choice
        /// is saved through the normal Server and then Port paths, so selecting one closes the
        /// screen.
        /// </summary>
        private async Task ServerLookupAsync()
        {
            DesktopClient.LockScreen("Searching for ConnectIt servers...", true);
            await GetServersAsync();
            DesktopClient.UnlockScreen();
            await Task.Delay(500);
            if (!servers.Any())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "No servers found");
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }
            // With one server there is no dialog. The lookup can return null when dismissed, and
            // then nothing is saved.
            var selectServer = servers.Count()==1
                ? servers.First()
                : await DesktopClient.ShowLookupAsync("Server Lookup", null, servers);

            if (selectServer != null)
            {
                var ser = selectServer;
                CurrentField = GetField("Server");
                GetField("Server").Value = DesktopClient.activeTextBox.Text = ser.Address;
                // ServerProceedAsync moves input to Port, so CurrentField is set again before the
                // port is saved.
                await ServerProceedAsync();

                CurrentField = GetField("Port");
                CurrentField.Value = DesktopClient.activeTextBox.Text = ser.Port.ToString();
                await PortProceedAsync();
              
            }
        }

        /// <summary>
        /// Clears earlier results and probes every port from 50000 to 50100 inclusive, 101 ports,
        /// at once. It waits until all probes end and then logs how long the search took.
        /// </summary>
        private async Task GetServersAsync()
        {
            servers.Clear();
            var stopwatch = Stopwatch.StartNew();
            List<int> results = new List<int>();
            for (int count = 50000; count <= 50100; count++)
            {
                results.Add(count);
            }

            await Task.WhenAll(results.Select(PortCheckerAsync));
            stopwatch.Stop();
            Evtetro.Common.LogWriterClass.WriteLog("Settings.GetServersAsync", $"Time to find servers: {stopwatch.ElapsedMilliseconds}ms", "");
        }

        /// <summary>
        /// Sends one probe per port and records each sender that replies. Replies are read until a
        /// Receive times out after 300 ms, and the timeout exception ends the loop. All exceptions
        /// are swallowed, so a port with no reply adds nothing.
        /// </summary>
        private Task PortCheckerAsync(int port)
        {
            return Task.Run(() =>
            {
                var sendBytes = Encoding.ASCII.GetBytes("Warehouse100");
                bool timedout = true;
                try
                {
                    using (var udpClient = new UdpClient())
                    {
                        var Remote = new IPEndPoint(IPAddress.Any, 0);
                        // Broadcast is enabled so the probe can go to
                        // DesktopClient.ServerSearchAddress when that is a broadcast address.
                        udpClient.EnableBroadcast = true;
                        udpClient.Client.ReceiveTimeout = 300;
                        udpClient.Send(sendBytes, sendBytes.Length,
                            new IPEndPoint(DesktopClient.ServerSearchAddress, port));
                        // The flag is never cleared, so this loop keeps collecting replies until
                        // Receive throws after the timeout.
                        while (timedout)
                        {
                            udpClient.Receive(ref Remote);
                            // Receive has filled Remote with the sender's endpoint, whose address
                            // is stored with the probe port, not the sender's port.
                            lock (locker)
                            {
                                servers.Add(new UdpServer()
                                {
                                    Address = Remote.Address.ToString(),
                                    Port = port
                                });
                            }
                        }

                        udpClient.Close();
                    }
                }
                catch (Exception)
                {

                }
            });
        }


    }
}
