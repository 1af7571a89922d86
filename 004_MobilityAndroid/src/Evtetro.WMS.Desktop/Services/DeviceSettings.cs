/*
 * Keeps the device's session state behind one static instance: server setup, connection defaults,
 * current user, company, source and destination warehouses, printer configuration and device
 * identity. GetWMSSetup loads the setup, rewrites users, warehouses, companies, batch lookups and
 * profiles into the repositories, swaps the setup in and raises SetupCompleted. Many boolean
 * properties turn the setup's modification list, profile option keys or HasModKey into feature
 * switches. Warehouse setters search UserWarehouses, so CurrentUser and CurrentCompany must be set
 * before a warehouse is chosen. Device-info posts, a settings request and log uploads run as
 * fire-and-forget tasks, and PBKDF2 helpers store hashes as iterations:salt:key strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using RestSharp;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using CI = Evtetro.Common.GlobalProgramSettings;
using Environment = System.Environment;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class DeviceSettings
    {
        /// <summary>
        /// Starts as an empty setup rather than null, so the modification flags and version checks
        /// can be read before the first load. GetWMSSetup replaces the whole object on success. On
        /// failure it replaces it only when the response carries a MessageForUser.
        /// </summary>
        private WMSSetup
            _setup = new WMSSetup();

        /// <summary>
        /// Supplies WebAddress, Port and CompanyCode for every server address built here: image
        /// addresses, the settings request, log uploads and the unreachable-server message. This
        /// class only reads it; it changes only when replaced through DefaultSetup.
        /// </summary>
        private DefSetup
            _defSetup = new DefSetup();

        /// <summary>
        /// Created with an empty WMSProfile, so code that reads CurrentUser.WMSProfile before
        /// anyone logs in finds an object. The modification flags treat a null profile as allowing
        /// modifications, but CurrentUser itself must not be null, because they dereference it.
        /// </summary>
        private WMSUser
            _user = new WMSUser
            {
                WMSProfile = new WMSProfile()
            };

        /// <summary>
        /// Its ERPCode filters UserWarehouses, DefaultWarehouseERPCode and both warehouse-code
        /// setters. It starts as an empty Company so those comparisons do not throw before a
        /// company is chosen.
        /// </summary>
        private Company _currentCompany = new Company();
        /// <summary>
        /// Can become null: the CurrentWarehouse setter stores whatever it is given, and
        /// CurrentWarehouseCode stores null when the requested code is not among the user's
        /// warehouses. Readers should go through the CurrentWarehouse getter, which substitutes a
        /// fresh Warehouse.
        /// </summary>
        private Warehouse _currentWarehouse = new Warehouse();
        /// <summary>
        /// Destination warehouse. Unlike the source field, its setter swaps a null for a new
        /// Warehouse, so this field stays non-null and CurrentWarehouseToCode can read its ERPCode
        /// without a null check.
        /// </summary>
        private Warehouse _currentWarehouseTo = new Warehouse();
        /// <summary>
        /// Static, so it is shared across the process. Only the DefaultWarehouseERPCode setter
        /// writes it, and only while the flag tested there is true.
        /// </summary>
        private static string _defaultWarehouseCode = string.Empty;
        /// <summary>
        /// Empty until DeviceId is assigned or first read. The DeviceId getter fills it from
        /// MainForm.DeviceIdNoName while it is still empty.
        /// </summary>
        private string _deviceId = "";
        /// <summary>
        /// Null until PrinterConfig is assigned or GetPrintConfig runs. GetPrintConfig can also
        /// leave it null when the first record it receives is null.
        /// </summary>
        private PrintConfig _printerConfig;
        /// <summary>
        /// Created once with the instance and exposed only through the read-only BatchModuleCode
        /// property, so this class offers no way to replace it.
        /// </summary>
        private ModuleCode _batchModuleCode = new ModuleCode();
        /// <summary>
        /// Process-wide cache for DeviceName. Once a named portal device is found, the name is kept
        /// for the rest of the process, because nothing in this class clears it, even after the
        /// setup is reloaded.
        /// </summary>
        private static string deviceName = null;
        /// <summary>
        /// One shared service for the whole process. FinishedLoadingEvent detaches itself from this
        /// service's page-download event.
        /// </summary>
        private readonly static ItemInquiryService _itemInquiryService = new ItemInquiryService();
        /// <summary>
        /// The initial value is never returned, because DigitPattern overwrites this shared field
        /// on every read.
        /// </summary>
        private static string _digitPattern = "0.##";
        private bool _currentCompanyUseMultiBin = false;

        public static int DecimalsNumber = 4;
        /// <summary>
        /// Re-entry guard for GetWMSSetup. A load sets it when it starts and clears it on its
        /// normal exits. While it is set, calls without forceReload return true at once and load
        /// nothing.
        /// </summary>
        private static bool setupIsBusy = false;

        public static DeviceSettings Instance => _instance;
        /// <summary>
        /// The single instance behind every static accessor. Its field initialisers create empty
        /// setup, user, company and warehouse objects, so the static properties hand back usable
        /// objects from the first access.
        /// </summary>
        readonly static DeviceSettings _instance = new DeviceSettings();
        /// <summary>
        /// Private backing delegate for the static SetupCompleted event. As a field, it can be
        /// copied to a local before GetWMSSetup invokes it. Handlers receive a null sender because
        /// the event is static.
        /// </summary>
        static EventHandler<SetupCompletedEventArgs> SetupCompletedEvent;
        public static event EventHandler<SetupCompletedEventArgs> SetupCompleted
        {
            add => SetupCompletedEvent += value;
            remove => SetupCompletedEvent -= value;
        }
        public static PrintConfig PrinterConfig
        {
            // When no configuration is stored, each read returns a new PrintConfig that is never
            // saved back, so edits to that object are lost on the next read. Assign through the
            // setter to keep a configuration.
            get => Instance._printerConfig ?? Instance._printerConfig ?? new PrintConfig();
            set => Instance._printerConfig = value;
        }

        /// <summary>
        /// Instance property, read as DeviceSettings.Instance.IsEnterprise. A null setup counts as
        /// not enterprise instead of throwing.
        /// </summary>
        public bool IsEnterprise
        {
            get
            {
                var result = false;
                if (_setup != null)
                {
                    result = _setup.IsEnterprise;
                }
                return result;
            }
        }

        /// <summary>
        /// Replacing the setup here changes what every modification flag and version check reports.
        /// They all read the instance's setup on each access and cache nothing.
        /// </summary>
        public static WMSSetup Setup
        {
            get => Instance._setup;
            set => Instance._setup = value;
        }

        public static DefSetup DefaultSetup
        {
            get => Instance._defSetup;
            set => Instance._defSetup = value;
        }

        public static WMSUser CurrentUser
        {
            get => Instance._user;
            set => Instance._user = value;
        }

        /// <summary>
        /// Reads CurrentUser.ERPCode directly, so it throws if CurrentUser has been set to null.
        /// GetWMSSetup upper-cases ERPCode on every loaded user, so a user taken from a loaded
        /// setup gives an upper-case value.
        /// </summary>
        public static string masUserID => CurrentUser.ERPCode;

        public static WMSProfile CurrentProfile
        {
            // Never returns null. A missing user or profile yields a new empty WMSProfile that is
            // not stored, so the profile-option flags can call HasOptionKey without null checks.
            get => (CurrentUser == null) || (CurrentUser.WMSProfile == null)
                       ? new WMSProfile()
                       : CurrentUser.WMSProfile;
        }

        public static IList<Warehouse> UserWarehouses
        {
            get
            {
                // Always returns a new list. It is empty when the user, profile, warehouse list or
                // company is missing. Otherwise it keeps the profile warehouses whose
                // CompanyERPCode equals the current company's ERPCode, ordered by ERPCode. For
                // example, warehouses B and A in company 01 plus C in company 02, with 01 current,
                // give [A, B].
                var result = new List<Warehouse>();
                if ((CurrentUser != null)
                    && (CurrentUser.WMSProfile != null)
                    && (CurrentUser.WMSProfile.Warehouses != null)
                    && (CurrentUser.WMSProfile.Warehouses.Count > 0)
                    && (CurrentCompany != null))
                {
                    var wList = CurrentUser.WMSProfile.Warehouses.Where(w
                            => w.CompanyERPCode == CurrentCompany.ERPCode)
                        .OrderBy(w => w.ERPCode).ToList();
                    if (wList.Count > 0)
                    {
                        result = wList;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// When the profile has warehouses, the text comes from CurrentUser.ProfileWarehouseList
        /// for the current company code. Otherwise the result is a string of two single-quote
        /// characters, not an empty string.
        /// </summary>
        public static string UserWarehouseList => (CurrentUser != null)
                                                  && (CurrentUser.WMSProfile != null)
                                                  && (CurrentUser.WMSProfile.Warehouses != null)
                                                  && (CurrentUser.WMSProfile.Warehouses.Count > 0)
                                                      ? CurrentUser.ProfileWarehouseList(CurrentCompanyCode)
                                                      : "''";

        public static Company CurrentCompany
        {
            get => Instance._currentCompany;
            set
            {
                Instance._currentCompany = value;

                var companyCode = string.Empty;
                // Copies ERPCode into CompanyCode so both fields of the current company hold the
                // same code. A null company, or one without an ERPCode, is stored unchanged.
                if ((Instance._currentCompany != null) && (Instance._currentCompany.ERPCode != null))
                {
                    Instance._currentCompany.CompanyCode = Instance._currentCompany.ERPCode;
                    companyCode = Instance._currentCompany.ERPCode;
                }
            }
        }

        public static bool CurrentCompanyUseMultiBin
        {
            get => Instance._currentCompanyUseMultiBin;
            set => Instance._currentCompanyUseMultiBin = value;
        }

        /// <summary>
        /// Returns an empty string only when no company object is set. A company whose ERPCode is
        /// null yields null.
        /// </summary>
        public static string CurrentCompanyCode => Instance._currentCompany != null ? Instance._currentCompany.ERPCode : "";

        public static Warehouse CurrentWarehouse
        {
            // A null field reads as a new, unsaved Warehouse. Callers never get null, but they
            // also cannot tell an unset warehouse from an empty one.
            get => Instance._currentWarehouse ?? new Warehouse();
            set
            {
                var warehouseCode = string.Empty;
                // The field already holds value when the test below runs, so the inequality
                // compares value with itself. Only a null ERPCode reaches the CurrentWarehouseCode
                // setter, which ignores null. In effect this setter stores value as given,
                // including null, and the mutual calls between the two setters end after one step.
                Instance._currentWarehouse = value;
                if (value != null)
                {
                    if (Instance._currentWarehouse.ERPCode == null
                        || ((Instance._currentWarehouse.ERPCode != null) && (Instance._currentWarehouse.ERPCode != value.ERPCode)))
                    {
                        CurrentWarehouseCode = Instance._currentWarehouse.ERPCode;
                    }
                    else
                    {
                        warehouseCode = Instance._currentWarehouse.ERPCode;
                    }
                }
            }
        }

        public static string DefaultWarehouseERPCode
        {
            get
            {
                // The flag tested here resolves through HasModKey, which returns false for its
                // key. The code therefore comes from CurrentUser.DefaultWarehouseERPCode, and the
                // static field is not consulted.
                var warehouseCode = HasSkyLine2
                                        ? _defaultWarehouseCode
                                        : CurrentUser.DefaultWarehouseERPCode;
                // The chosen code is returned only if the current profile lists a warehouse with
                // that code in the current company; otherwise the result is empty. For example, a
                // default of 02 with the profile holding only 01 for the current company gives an
                // empty string.
                return CurrentProfile.Warehouses.FirstOrDefault(w
                         => w.CompanyERPCode == CurrentCompanyCode
                            && w.ERPCode == warehouseCode)
                    != null
                           ? warehouseCode
                           : string.Empty;
            }
            set
            {
                // Writes are dropped unless the flag is true, so an assignment need not change
                // what the getter returns.
                if (HasSkyLine2)
                {
                    _defaultWarehouseCode = value;
                }
            }
        }

        public static Warehouse CurrentWarehouseTo
        {
            get => Instance._currentWarehouseTo;
            set
            {
                // A non-null value is stored first, so the following code comparison tests value
                // against itself. Only a null ERPCode calls CurrentWarehouseToCode, and that
                // setter ignores null. A null value is replaced by an empty Warehouse rather than
                // stored.
                if (value != null)
                {
                    Instance._currentWarehouseTo = value;
                    if (Instance._currentWarehouseTo.ERPCode == null
                        || ((Instance._currentWarehouseTo.ERPCode != null) && (Instance._currentWarehouseTo.ERPCode != value.ERPCode)))
                    {
                        CurrentWarehouseToCode = Instance._currentWarehouseTo.ERPCode;
                    }
                }
                else
                {
                    Instance._currentWarehouseTo = new Warehouse();
                }
            }
        }

        public static string CurrentWarehouseCode
        {
            // Returns null when the stored warehouse has no ERPCode, and an empty string only when
            // no warehouse is stored.
            get => Instance._currentWarehouse == null ? string.Empty : Instance._currentWarehouse.ERPCode;
            set
            {
                var newWarehouseCode = value;
                if (value != null)
                {
                    // A lookup runs when no warehouse is stored, its code is empty or different,
                    // or it belongs to another company than the current one. Setting the code
                    // already selected in the same company changes nothing. The lookup reads
                    // CurrentCompany.ERPCode, so CurrentCompany must not be null here.
                    if ((Instance._currentWarehouse == null) || string.IsNullOrEmpty(Instance._currentWarehouse.ERPCode)
                        || ((Instance._currentWarehouse.ERPCode != null) && (Instance._currentWarehouse.ERPCode != value))
                        || Instance._currentCompany.ERPCode != Instance._currentWarehouse.CompanyCode)
                    {
                        if (UserWarehouses.Count > 0)
                        {
                            // Searches only the user's warehouses for the current company. For
                            // example, with 01 selected and 02 requested, the current company's 02
                            // warehouse is selected if the profile lists it. CurrentWarehouse then
                            // stores it without calling back here, because its ERPCode is set.
                            var foundWarehouse = UserWarehouses.FirstOrDefault(w => w.ERPCode == newWarehouseCode
                                                                                    && w.CompanyERPCode == CurrentCompany.ERPCode);
                            if (foundWarehouse != null)
                            {
                                CurrentWarehouse = foundWarehouse;
                            }
                            else
                            {
                                // An unknown code clears the selection to null instead of keeping
                                // the previous warehouse. Afterwards CurrentWarehouse reads as an
                                // empty Warehouse and CurrentWarehouseCode returns an empty
                                // string.
                                CurrentWarehouse = null;
                                Repositories.WarehouseRepository.Items.Any(w => w.ERPCode == newWarehouseCode
                                                                                && w.CompanyCode == CurrentCompany.ERPCode);
                            }
                        }
                        else
                        {
                            // When the user has no warehouses for the current company, the
                            // selection is left as it was. The message box call is not awaited, so
                            // the setter returns without waiting for it.
                            Console.WriteLine("There are no warehouses available for selection.");
                            DesktopClient.ShowMessageBoxAsync("Warehouses Missing", "There are no warehouses available for selection.", false);
                        }
                    }
                }
            }
        }

        public static string CurrentWarehouseToCode
        {
            // The CurrentWarehouseTo setter never stores null, so this read does not need a null
            // check. A destination without an ERPCode returns null.
            get => Instance._currentWarehouseTo.ERPCode;
            set
            {
                if (value != null)
                {
                    try
                    {
                        // Same test as for the source warehouse, with two differences. An
                        // unmatched code leaves the destination unchanged instead of clearing it.
                        // Any exception in the lookup, for example from a null current company, is
                        // shown in a message box rather than thrown.
                        if ((Instance._currentWarehouseTo == null)
                            || (Instance._currentWarehouseTo.ERPCode == null)
                            || ((Instance._currentWarehouseTo.ERPCode != null) && (Instance._currentWarehouseTo.ERPCode != value))
                            || Instance._currentCompany.ERPCode != Instance._currentWarehouseTo.CompanyCode)
                        {
                            if (UserWarehouses.Count > 0)
                            {
                                var foundWarehouse = UserWarehouses.FirstOrDefault(w
                                => w.ERPCode == value
                                && w.CompanyERPCode == CurrentCompany.ERPCode);
                                if (foundWarehouse != null)
                                {
                                    // The found warehouse has an ERPCode, so the
                                    // CurrentWarehouseTo setter stores it without calling back
                                    // into this setter.
                                    CurrentWarehouseTo = foundWarehouse;
                                }
                            }
                            else
                            {
                                Console.WriteLine("There are no warehouses available for selection.");
                                DesktopClient.ShowMessageBoxAsync("Warehouses Missing", "There are no warehouses available for selection.", false);
                            }
                        }
                    }
                    catch (System.Exception exception)
                    {
                        Console.WriteLine("Warehouse Error", exception.Message);
                        // This message box is not awaited either, so the setter returns normally
                        // after an error.
                        DesktopClient.ShowMessageBoxAsync("Warehouse Error", exception.Message, false);
                    }
                }
            }
        }

        public static string DeviceId
        {

            get
            {
                // Demo mode always answers with a fixed identifier, checked before the stored
                // value. A value assigned through the setter is ignored while demo mode is on.
                if (DesktopClient.DemoMode)
                {
                    return "0011AABB22CC";
                }

                // An empty or null stored id triggers the lookup, and the result is cached. If the
                // lookup also yields an empty value, it is tried again on the next read.
                if (Instance._deviceId.IsNullOrEmpty())
                {
                    //   This is a fail-safe ONLY.
                    //   You should be storing the mac address in DeviceSettings when MainActivity starts the program
                    Instance._deviceId = MainForm.DeviceIdNoName;
                }

                return Instance._deviceId;
            }
            set => Instance._deviceId = value;
        }

        /// <summary>
        /// The Name of the device as set in the portal... falls back to using the MAC Address if no Name is found
        /// </summary>
        public static string DeviceName
        {
            get
            {
                if (deviceName == null)
                {
                    // Matches by prefix: the first device whose DeviceKey starts with DeviceId
                    // wins. A DeviceId of AB would match the key AB12 as well as AB. Setup.Devices
                    // must not be null and each DeviceKey must be non-null, or this throws.
                    var portalDevice = Setup.Devices.FirstOrDefault(d
                        => d.DeviceKey.StartsWith(DeviceId));
                    if (portalDevice != null)
                    {
                        deviceName = portalDevice.DeviceName;
                    }
                }

                // If no device matched, or the matching device has a null name, the cache stays
                // null. The search then repeats on the next read, and the DeviceId is returned
                // instead.
                return deviceName ?? DeviceId;
            }
        }

        public static ItemInquiryService ItemInquiryService => _itemInquiryService;

        public static string DigitPattern
        {
            get
            {
                // Rebuilds the pattern from the current company on each read: "0." followed by one
                // # per decimal place in quantities. For example, 3 places give 0.###, so 2.5
                // formats as 2.5 and 2.1234 as 2.123. Zero or negative places leave just "0.",
                // which shows no decimals. CurrentCompany must not be null.
                _digitPattern = "0.";
                var noOfDigits = CurrentCompany.NumberOfDecimalPlacesInQty;
                for (var i = 0; i < noOfDigits; i++)
                {
                    _digitPattern += "#";
                }
                return _digitPattern;
            }
        }

        public static ModuleCode BatchModuleCode => Instance._batchModuleCode;

        /// <summary>
        /// The four version checks compare the loaded setup's version number with rising
        /// thresholds, so each later check implies the earlier ones. For example, a value of 6.15
        /// makes the first two true and the last two false.
        /// </summary>
        public static bool IsSage2018OrNewer => Instance._setup.SageVersionDouble >= 6.0;

        public static bool IsSage2019OrNewer => Instance._setup.SageVersionDouble >= 6.1;

        public static bool IsSage2020OrNewer => Instance._setup.SageVersionDouble >= 6.2;

        public static bool IsSage2021OrNewer => Instance._setup.SageVersionDouble >= 7.0;

        /// <summary>
        /// Requires the third version check (6.2 or above) first. It then looks up the company by
        /// ERPCode in the loaded setup and converts that company's expiration-date flag with the
        /// extension call. An unknown company code, or an older version, gives false.
        /// </summary>
        public static bool IsSage2020ExpirationEnabled(string companyCode)
        {
            if (!IsSage2020OrNewer)
            {
                return false;
            }
            var foundCompany = Instance._setup.Companies.FirstOrDefault(c => c.ERPCode == companyCode);
            return foundCompany != null && foundCompany.EnableLotSerialExpirationDates.FromSageBool();
        }

        /// <summary>
        /// Returns null, not an empty string, when there is no image name or no web address. The
        /// placeholders take the web address, the default setup's CompanyCode and the image name,
        /// inserted as given. With address W, company 01 and file a.png, the result is
        /// W/api/item/01/GetImage/a.png. No scheme or port is added here.
        /// </summary>
        public static string CreateImageAddress(string imageFile)
        {
            if (string.IsNullOrEmpty(imageFile) || Instance._defSetup.WebAddress == null)
            {
                return null;
            }
            var server = "{0}/api/item/{1}/GetImage/{2}";
            if (DesktopClient.IsRelayed)
            {
                // Relayed connections send the same path through the relay endpoint, so the
                // example becomes W/api/Relay?path=item/01/GetImage/a.png. Every server address in
                // this class is rewritten this same way when relayed.
                server = server.Replace("api/", "api/Relay?path=");
            }

            return string.Format(server, Instance._defSetup.WebAddress, Instance._defSetup.CompanyCode, imageFile);
        }

        public static bool SetupIsBusy => setupIsBusy;

        /// <summary>
        /// Returns true when a setup with a positive CustomerId was loaded and applied. It also
        /// returns true when a load is already running, or when a non-live device keeps its
        /// existing setup, and false otherwise. warnUser controls the unreachable-server message
        /// and reaches handlers as dontwarn. timeout and forceReload go to the setup service;
        /// forceReload also bypasses the busy guard, so two loads can overlap.
        /// </summary>
        public static async Task<bool> GetWMSSetup(bool warnUser = true, int timeout = 90000, bool forceReload = false)
        {
            // Runs before the busy check, so even a call that is turned away posts device info in
            // live mode. That post runs on its own task and is not awaited.
            UpdatePortalDeviceInfo();
            if (setupIsBusy && !forceReload)
            {
                // Returning true here says nothing about whether the running load will succeed.
                // Subscribe to SetupCompleted to learn its result.
                return true;
            }

            DesktopClient.CheckForServer.RaiseMessage(false, "searching");
            // From here until the flag is cleared, an exception in the code below leaves
            // setupIsBusy set. A null user name during upper-casing is one such case. After that,
            // every call without forceReload returns true at once.
            setupIsBusy = true;
            // CompanyDataLoaded stays false for the whole load and becomes true again only on the
            // success path.
            DesktopClient.CompanyDataLoaded = false;
            var bResult = false;
            var sw = Stopwatch.StartNew();
            var wmsSetupService = new WMSSetupService();

            // The setup is kept on the device: batch mode starts from it without the server.
            var currentService = XLabs.Ioc.Resolver.Resolve<Evtetro.WMS.Native.ICurrentService>();
            // In live mode the saved copy is skipped and the server is always asked. Outside live
            // mode the saved copy is used first, and the server only when none is saved. Only a
            // live-mode response with a positive CustomerId is saved back, so a failed download
            // never overwrites the stored copy.
            var DTOSetup = (DesktopClient.AppHeaderModel.IsLiveMode ? null : currentService.LoadWmsSetup()) ?? await wmsSetupService.GetWMSSetupAsync(timeout, forceReload);
            if (DesktopClient.AppHeaderModel.IsLiveMode && DTOSetup != null && DTOSetup.CustomerId > 0)
            {
                currentService.SaveWmsSetup(DTOSetup);
            }

            sw.Stop();
            // The time logged covers only the fetch, local or from the server, not the processing
            // that follows.
            LogWriterClass.WriteLog(nameof(GetWMSSetup), $"Time to get WMSSetup: {sw.ElapsedMilliseconds}ms");
            // A non-null result with a positive CustomerId counts as a usable setup. A null
            // result, or a CustomerId of zero or less, takes the failure branch further down.
            if (DTOSetup != null && DTOSetup.CustomerId > 0)
            {
                DesktopClient.CheckForServer.RaiseMessage(false, "connected");
                DesktopClient.CompanyDataLoaded = true;
                // ToList forces the lambda to run over every user. ID is taken before ERPCode is
                // upper-cased, so it keeps the server's casing: abc01 gives ID abc01 and ERPCode
                // ABC01. A null ERPCode or Name throws here.
                var users = DTOSetup.Users.Select(c =>
                {
                    // For now let's just use the ERPCode as the ID and PK for a USER
                    c.ID = c.ERPCode;

                    //   Save the default Company Code in the main CompanyCode field
                    c.CompanyCode = c.DefaultCompanyERPCode;
                    c.ERPCode = c.ERPCode.ToUpper();
                    c.Name = c.Name.ToUpper();
                    return c;
                }).ToList();
                // Users without a profile, or whose profile has no warehouses, are left out of the
                // repository entirely. This filter runs before warehouse access is remapped below,
                // so a user can still end up with an empty warehouse list afterwards.
                UserRepository.Items = DTOSetup.Users.Where(u => (u.WMSProfile != null) && (u.WMSProfile.Warehouses != null) && (u.WMSProfile.Warehouses.Count > 0)).ToList();

                // Each warehouse gets a composite ID of its code and company joined by two bars,
                // so the same warehouse code in two companies gets two IDs. For example, warehouse
                // 01 of company ABC becomes 01||ABC.
                var warehouses = DTOSetup.Warehouses.Select(c =>
                {
                    c.CompanyCode = c.CompanyERPCode;
                    c.ID = $"{c.ERPCode}||{c.CompanyERPCode}";
                    return c;
                }).ToList();
                WarehouseRepository.Items = DTOSetup.Warehouses;

                //save modifications


                if ((DTOSetup.Modifications != null) && DTOSetup.Modifications.Any())
                {
                    // Users whose profile has DisableAllModifications keep whatever
                    // CompanyModifications they already had. Everyone else receives the full list
                    // from this response.
                    foreach (var user in UserRepository.Items)
                    {
                        if (!user.WMSProfile.DisableAllModifications)
                        {
                            user.CompanyModifications = DTOSetup.Modifications;
                        }
                    }
                    // Any() above guarantees a non-empty sequence, which Aggregate needs, since it
                    // has no seed. The key names are joined with newlines and written to the error
                    // log with a label saying it is not an error.
                    var sMods = DTOSetup.Modifications.Select(w => w.KeyName).Aggregate((w, j) => w + "\n" + j);
                    LogWriterClass.WriteErrorLog("NOT an ERROR - GetWMSSetup", sMods);
                }

                //Set warehouse access...
                foreach (var user in UserRepository.Items)
                {
                    try
                    {
                        var foundWarehouses = new List<Warehouse>();
                        // Each profile warehouse is replaced by the repository entry with the same
                        // company and code, which already has the ID and CompanyCode set above.
                        // Profile entries with no matching repository warehouse are dropped.
                        foreach (var warehouse in user.WMSProfile.Warehouses)
                        {
                            var newWarehouse = WarehouseRepository.Items.FirstOrDefault(w
                                    => w.CompanyERPCode == warehouse.CompanyERPCode
                                       && w.ERPCode == warehouse.ERPCode);
                            if (newWarehouse != null)
                            {
                                foundWarehouses.Add(newWarehouse);
                            }
                        }
                        user.WMSProfile.Warehouses = foundWarehouses;
                    }
                    catch (Exception excep)
                    {
                        // A failure for one user is logged with that user's code and the loop
                        // moves on. That user's warehouse list stays as it was before the loop.
                        LogWriterClass.WriteErrorLog(nameof(GetWMSSetup), excep, user.ERPCode.NullToEmptyString());
                    }
                }

                // Companies use their ERPCode as both ID and CompanyCode, the same pairing the
                // CurrentCompany setter applies.
                var companies = DTOSetup.Companies.Select(c =>
                {
                    c.CompanyCode = c.ERPCode;
                    c.ID = c.ERPCode;
                    return c;
                }).ToList();
                CompanyRepository.Items = DTOSetup.Companies;

                //Set the primary key
                if (DTOSetup.BatchLookups != null)
                {
                    var batchLookups = DTOSetup.BatchLookups.Select(b =>
                    {
                        // Three-part key of module, batch type and company. For example, module M
                        // with type T in company 01 gives M||T||01.
                        b.ID = $"{b.ModuleCode}||{b.BatchType}||{b.CompanyCode}";
                        return b;
                    }).ToList();
                    BatchSettingsRepository.Items = DTOSetup.BatchLookups;
                }
                else
                {
                    // A missing batch list still replaces the repository contents with an empty
                    // list, so lookups from an earlier setup do not remain.
                    BatchSettingsRepository.Items = new List<BatchNumber>();
                }

                // One entry per user with a non-negative ProfileId, so users who share a profile
                // id each add an entry.
                var profiles = UserRepository.Items.Where(u => u.ProfileId >= 0).Select(u => u.WMSProfile).ToList();
                var convertedProfiles = profiles.Select(p =>
                {
                    p.ID = p.ProfileId;
                    // Each scan-in-eaches permission that is on but has option 0 is given
                    // UseDefaultSetting. A permission that is off keeps option 0. For example,
                    // AllowPhysicalCountScanningInEaches true with
                    // AllowPhysicalCountScanEachOptions 0 ends with UseDefaultSetting. The same
                    // rule repeats for each operation below.
                    if (p.AllowInventoryAdjustmentsScanEach && (p.AllowInventoryAdjustmentsScanEachOptions == 0))
                    {
                        p.AllowInventoryAdjustmentsScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }

                    if (p.AllowInventoryTransfersScanningInEaches && (p.AllowInventoryTransfersScanEachOptions == 0))
                    {
                        p.AllowInventoryTransfersScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowInventoryReceiptsScanningInEaches && (p.AllowInventoryReceiptsScanEachOptions == 0))
                    {
                        p.AllowInventoryReceiptsScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowInventoryScanningInEaches && (p.AllowInventoryScanEachOptions == 0))
                    {
                        p.AllowInventoryScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowPhysicalCountScanningInEaches && (p.AllowPhysicalCountScanEachOptions == 0))
                    {
                        p.AllowPhysicalCountScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowPurchaseOrderScanningInEaches && (p.AllowPurchaseOrderScanEachOptions == 0))
                    {
                        p.AllowPurchaseOrderScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowSalesOrderPackingScanningInEaches && (p.AllowSalesOrderPackingScanEachOptions == 0))
                    {
                        p.AllowSalesOrderPackingScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowInvoicingScanEaches && (p.AllowInvoiceScanEachOptions == 0))
                    {
                        p.AllowInvoiceScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowSalesOrderDirectedInvoicingScanningInEaches && (p.AllowSalesOrderDirectedInvoicingScanEachOptions == 0))
                    {
                        p.AllowSalesOrderDirectedInvoicingScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowSalesOrderDirectedShipmentScanningInEaches && (p.AllowSalesOrderDirectedShippingScanEachOptions == 0))
                    {
                        p.AllowSalesOrderDirectedShippingScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }
                    if (p.AllowSalesOrderPickingScanningInEaches && (p.AllowSalesOrderPickingScanEachOptions == 0))
                    {
                        p.AllowSalesOrderPickingScanEachOptions = ScanEachOption.UseDefaultSetting;
                    }

                    // Profile companies get an ID made of the company code twice, for example
                    // 01||01, and CompanyCode copied from ERPCode. The resulting list is kept only
                    // to force the lambda to run.
                    var companyprofiles = p.Companies.Select(c =>
                    {
                        c.CompanyCode = c.ERPCode;
                        c.ID = $"{c.ERPCode}||{c.ERPCode}";
                        return c;
                    }).ToList();

                    return p;
                }).ToList();
                ProfileRepository.Items = convertedProfiles;

                // An empty user list together with an error text is treated as an error response.
                // The repositories above were already replaced with this response's data, so at
                // this point they hold no users.
                if ((DTOSetup.Users.Count == 0) && !string.IsNullOrEmpty(DTOSetup.ErrorDescription))
                {
                    if (DesktopClient.AppHeaderModel.IsLiveMode)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Server Error", $"The server reported this message when trying to get the company data:\n{DTOSetup.ErrorDescription}");
                        // Outside live mode this path returns false without clearing setupIsBusy
                        // or raising SetupCompleted. Later calls without forceReload then return
                        // true at once.
                        setupIsBusy = false;
                    }
                    return false;
                }
                // The server's offline, logging and sync flags are copied into the shared program
                // settings and saved. The tracer is then reconfigured from the saved logging flag.
                CI.Settings.Default.UseOfflineMode = DTOSetup.UseOfflineMode;
                CI.Settings.Default.EnableLogging = DTOSetup.EnableLogging;
                CI.Settings.Default.EnableSync100 = DTOSetup.EnableSync100;

                // Set Everything for the Setup
                CI.Settings.Save();

                DesktopClient.ConfigTracer(CI.Settings.Default.EnableLogging);
                //Save Setup Info

                Instance._setup = DTOSetup;
                // The setup is swapped in only after the repositories are filled, so until this
                // point the modification flags still report the previous setup. The settings
                // request then starts on its own task and is not awaited.
                bResult = true;


                //   Trigger
                Task.Run(() => TriggerConnectItSettings());
            }
            else
            {
                // A non-live device that already holds a setup keeps it after a failed reload. It
                // returns true with no message and without raising SetupCompleted.
                if (!DesktopClient.AppHeaderModel.IsLiveMode && !Setup.IsEmpty)
                {
                    setupIsBusy = false;
                    return true;
                }
                // The error text is copied onto the current setup, and becomes null when nothing
                // came back. The whole response replaces the setup only when it carries a
                // MessageForUser, so that message can be read through Setup.
                Setup.ErrorDescription = DTOSetup?.ErrorDescription;
                if ((DTOSetup != null) && !string.IsNullOrEmpty(DTOSetup.MessageForUser))
                {
                    Setup = DTOSetup;
                }
                DesktopClient.CompanyDataLoaded = false;
                if (warnUser)
                {
                    // This message box is awaited, so SetupCompleted is raised only after
                    // ShowMessageBoxAsync completes.
                    await DesktopClient.ShowMessageBoxAsync("Server Error",
                        $"Cannot reach the server at {DefaultSetup.WebAddress}:{DefaultSetup.Port}\nPlease confirm server settings and the ConnectIt server is online, then try again.");
                }
            }
            // The delegate is copied to a local and the busy flag is cleared before handlers run.
            // A handler can therefore start another load without being turned away.
            var handler = SetupCompletedEvent;

            setupIsBusy = false;
            // result carries the outcome, and dontwarn is the inverse of warnUser.
            handler?.Invoke(null, new SetupCompletedEventArgs
            {
                result = bResult,
                dontwarn = !warnUser,
            });

            return bResult;
        }

        /// <summary>
        /// Sends the device id, app version, scanner name and platform to the server's
        /// UpdateDeviceInfo endpoint. It does so only in live mode.
        /// </summary>
        public static void UpdatePortalDeviceInfo()
        {
            //   We don't care in DEMO mode
            if (!DesktopClient.AppHeaderModel.IsLiveMode)
            {
                return;
            }

            // Runs on a separate task that nobody awaits. The caller returns at once, and any
            // exception from the post never reaches it.
            Task.Run(async () =>
            {
                // An empty scanner name in AppHeaderModel becomes null through EmptyStringToNull,
                // which lets DesktopClient.ScannerAttached fill the field.
                var bindingModel = new DevicePortalInfo
                {
                    DeviceKey = DeviceId,
                    MobilityVersion = Xamarin.Essentials.AppInfo.VersionString,
                    ScannerAttached = DesktopClient.AppHeaderModel.ScannerName.EmptyStringToNull() ?? DesktopClient.ScannerAttached,
                    OS = DeviceHelper.PLATFORM.NullToEmptyString()
                };

                // The device id is sent twice, in the query string and in the body.
                await DesktopClient.PostJsonAsync<HttpResponseMessage>($"WMSSetup/UpdateDeviceInfo?deviceid={DeviceId}", bindingModel);
            });
        }

        /// <summary>
        /// Returns true only when the print service returned at least one record and the first one
        /// is not null; that first record becomes the configuration. The service is created with
        /// DeviceId and the current user's ERPCode.
        /// </summary>
        public static async Task<bool> GetPrintConfig()
        {
            var bResult = false;
            // The stored configuration is reset first. After any failure, PrinterConfig returns an
            // empty configuration rather than the previous one.
            Instance._printerConfig = new PrintConfig();
            try
            {
                var printService = new PrintSetupService(DeviceId, CurrentUser.ERPCode);
                var printLookup = await printService.GetPrintConfigAsync();

                // A null lookup or an empty record list returns false. A null RecordList throws,
                // is caught below, and also ends in false.
                if ((printLookup != null) && (printLookup.RecordList.Count > 0))
                {
                    Instance._printerConfig = printLookup.RecordList[0];
                }
                else
                {
                    return bResult;
                }

                // Set Everything for the Print Config
                if (Instance._printerConfig == null)
                {
                    // A null first record leaves the field null. PrinterConfig then falls back to
                    // a fresh empty object on every read.
                    return bResult;
                }

                //Save Setup Info
                bResult = true;
            }
            catch (Exception)
            {
                //Continue for now
            }
            // Every exception, including one from a null CurrentUser, ends here as false, and
            // nothing is logged.
            return bResult;
        }

        public static bool IsLoadingItemInquiry { get; set; }

        /// <summary>
        /// Detaches itself from eventFinishedDownloadingPages before anything else, so one
        /// subscription causes one call. It then clears IsLoadingItemInquiry and removes outdated
        /// item-inquiry entries for the current company.
        /// </summary>
        private static void FinishedLoadingEvent()
        {
            _itemInquiryService.eventFinishedDownloadingPages -= FinishedLoadingEvent;
            IsLoadingItemInquiry = false;
            ItemInquiryRepository.RemoveOutdatedItems(CurrentCompanyCode);
        }

        public static async void GetBackgroundData()
        {
            //  Let's not do anything in the background anymore.   We are now just doing this when someone clicks the Item Inquiry button
        }

        /// <summary>
        /// Checks a value against a string produced by Hash, of the form iterations:salt:key with
        /// both byte parts in Base64. A null goodHash, fewer than three parts, a non-numeric count
        /// or invalid Base64 throws instead of returning false.
        /// </summary>
        public static bool ValidateHash(string value, string goodHash)
        {
            var salt = goodHash.Split(':');
            // int.Parse throws on a non-number. The parsed count must also be positive, or PBKDF2
            // throws.
            var iterations = int.Parse(salt[0]);
            // The second part is the salt, decoded into hash. The third is the stored derived key,
            // decoded into key.
            var hash = Convert.FromBase64String(salt[1]);
            var key = Convert.FromBase64String(salt[2]);

            // Re-derives with the stored salt, the stored iteration count and the stored key's
            // length, so any output length produced by PBKDF2 can be checked. For example, a
            // string from Hash(value, 1000) has a 256-byte salt and key, so 256 bytes are derived
            // with 1000 iterations and compared.
            var newKey = PBKDF2(value, hash, iterations, key.Length);
            // Only the byte comparison is timed, and the tick count goes to the console, not to
            // the log.
            var sw = Stopwatch.StartNew();
            var bGood = SlowEquals(key, newKey);
            sw.Stop();
            System.Console.WriteLine($"Time to process hash test: {sw.ElapsedTicks}");
            return bGood;
        }

        /// <summary>
        /// Uses Rfc2898DeriveBytes with its default HMAC-SHA1. The iteration count is set after
        /// construction and before GetBytes. A salt shorter than eight bytes, or an iteration count
        /// of zero or less, makes it throw.
        /// </summary>
        internal static byte[] PBKDF2(string value, byte[] salt, int iterations, int outputBytes)
        {
            return new Rfc2898DeriveBytes(value, salt)
            {
                IterationCount = iterations
            }.GetBytes(outputBytes);
        }

        /// <summary>
        /// Arrays of different length are unequal at once. Otherwise the bytes are compared in
        /// order and the method returns at the first difference. Two empty arrays count as equal,
        /// and a null array throws.
        /// </summary>
        internal static bool SlowEquals(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }
            for (var i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Null, empty or whitespace-only input is returned unchanged rather than hashed, so the
        /// result can be null or blank.
        /// </summary>
        public static string Hash(string value, int iterationCount)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            var provider = new RNGCryptoServiceProvider();

            // Salt and key lengths are fixed here at 256 bytes each. ValidateHash reads both
            // lengths back from the stored string, so hashes made with other lengths still
            // validate.
            var salt = new byte[256];
            provider.GetBytes(salt);
            var hash = PBKDF2(value, salt, iterationCount, 256);
            // Base64 never contains a colon, so the separators stay unambiguous when ValidateHash
            // splits the string. Each 256-byte part takes 344 Base64 characters, so with 1000
            // iterations the result is 4 + 1 + 344 + 1 + 344 = 694 characters.
            return $"{iterationCount}:{Convert.ToBase64String(salt)}:{Convert.ToBase64String(hash)}";
        }

        // SETUP Modifications and Settings
        public static bool HasMapADoc_ASN => HasModKey(ExtensionMethod.ModificationCode.WH_MAPADOC.ToString());

        /// <summary>
        /// Pattern shared by most flags below. The setup and its modification list must exist, and
        /// the user must have no profile or a profile that does not disable all modifications. Some
        /// modification KeyName, upper-cased, must then equal the ModificationCode member's name. A
        /// lowercase key therefore still matches, and modifications are not filtered by company. A
        /// null KeyName or a null CurrentUser throws, and the value is recomputed on every read.
        /// </summary>
        public static bool HasBatch_Override => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.BATCH_OVERRIDE.ToString());

        public static bool HasNext_Batch => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.NEXT_BATCH.ToString());

        public static bool HasSyrovio_Auto => (Instance._setup != null)
                                             && (Instance._setup.Modifications != null)
                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                             && Instance._setup.Modifications.Any(m
                                                 => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.SYROVIO_AUTO.ToString());

        public static bool HasMidway_Industries => (Instance._setup != null)
                                                   && (Instance._setup.Modifications != null)
                                                   && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                   && Instance._setup.Modifications.Any(m
                                                       => m.KeyName.ToUpper()
                                                          == ExtensionMethod.ModificationCode.MIDWAY_INDUSTRIES.ToString());

        public static bool HasEvnetro_Calnelix => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper()
                                                       == ExtensionMethod.ModificationCode.EVNETRO_CALNELIX.ToString());

        public static bool HasQuaravik_Enterprises => (Instance._setup != null)
                                                    && (Instance._setup.Modifications != null)
                                                    && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                    && Instance._setup.Modifications.Any(m
                                                        => m.KeyName.ToUpper()
                                                           == ExtensionMethod.ModificationCode.QUARAVIK_ENTERPRISES.ToString());

        public static bool HasDalveno => (Instance._setup != null)
                                       && (Instance._setup.Modifications != null)
                                       && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                       && Instance._setup.Modifications.Any(m
                                           => m.KeyName.ToUpper() ==
                                              ExtensionMethod.ModificationCode.WH_DALVENO_SHIPPING.ToString());

        public static bool HasUnit_Liner => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.UNIT_LINER.ToString());

        public static bool HasQuick_Pick => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m =>
                                                m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.QUICK_PICK.ToString());

        /// <summary>
        /// True unless the WH_ITEM_BEFORE_ALIAS key or the profile option MIS_ITEM_BEFORE_ALIAS is
        /// present. HasModKey returns false for that key, so the profile option alone decides.
        /// </summary>
        public static bool HasAliasListMultiItems => (!HasModKey("WH_ITEM_BEFORE_ALIAS")
                                                      && !CurrentProfile.HasOptionKey("MIS_ITEM_BEFORE_ALIAS"));

        public static bool HasInvoicingPrefillQuantity => (Instance._setup != null)
                                                          && (Instance._setup.Modifications != null)
                                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                          && Instance._setup.Modifications.Any(m
                                                              => m.KeyName.ToUpper()
                                                                 == ExtensionMethod.ModificationCode.WH_INVOICING_PREFILL_QUANTITY.ToString());

        public static bool HasScanEachAtItemPrompt => (Instance._setup != null)
                                                      && (Instance._setup.Modifications != null)
                                                      && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                      && Instance._setup.Modifications.Any(m
                                                          => m.KeyName.ToUpper()
                                                             == ExtensionMethod.ModificationCode.WH_SCANEACHATITEMPROMPT.ToString());

        public static bool HasOvershipFinGoods => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper()
                                                         == ExtensionMethod.ModificationCode.WH_OVERSHIP_FINGOODS.ToString());

        public static bool HasExtendedItemInq => (Instance._setup != null)
                                                 && (Instance._setup.Modifications != null)
                                                 && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                 && Instance._setup.Modifications.Any(m
                                                     => m.KeyName.ToUpper()
                                                        == ExtensionMethod.ModificationCode.WH_GOLD_EXTENDEDITEMINQ.ToString());

        public static bool HasBinChange => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_BIN_CHANGE.ToString());

        public static bool HasAutoLotByPrefix => (Instance._setup != null)
                                                 && (Instance._setup.Modifications != null)
                                                 && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                 && Instance._setup.Modifications.Any(m
                                                     => m.KeyName.ToUpper()
                                                        == ExtensionMethod.ModificationCode.WH_AUTO_LOT_BY_PREFIX.ToString());

        public static bool HasAutoLotByDate => (Instance._setup != null)
                                               && (Instance._setup.Modifications != null)
                                               && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                               && Instance._setup.Modifications.Any(m
                                                   => m.KeyName.ToUpper()
                                                      == ExtensionMethod.ModificationCode.WH_AUTO_LOT_BY_DATE.ToString());

        public static bool HasCountryFreshLots => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper()
                                                         == ExtensionMethod.ModificationCode.WH_COUNTRY_FRESH_LOTS.ToString());

        public static bool HasSuperiorMed_CustBarcodes => (Instance._setup != null)
                                                          && (Instance._setup.Modifications != null)
                                                          && ((CurrentUser.WMSProfile == null)
                                                              || !CurrentUser.WMSProfile.DisableAllModifications)
                                                          && Instance._setup.Modifications.Any(m
                                                              => m.KeyName.ToUpper()
                                                                 == ExtensionMethod.ModificationCode.WH_SUPERIORMED_CUSTBARCODES.ToString());

        /// <summary>
        /// Always true, whatever the setup or profile says.
        /// </summary>
        public static bool HasAllow_Item_Images => true;

        public static bool HasSpecial_Sort_Shipping => (Instance._setup != null)
                                                       && (Instance._setup.Modifications != null)
                                                       && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                       && Instance._setup.Modifications.Any(m
                                                           => m.KeyName.ToUpper()
                                                              == ExtensionMethod.ModificationCode.WH_SPECIAL_SORT_ON_SHIPPING.ToString());

        public static bool HasScanEachOn_DirectedShipping => (Instance._setup != null)
                                                             && (Instance._setup.Modifications != null)
                                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                             && Instance._setup.Modifications.Any(m
                                                                 => m.KeyName.ToUpper()
                                                                    == ExtensionMethod.ModificationCode.WH_SCANEACH_DIRECTEDSHIPPING
                                                                                      .ToString());

        /// <summary>
        /// Reads the VariableString of the sortfieldname variable, matched case-insensitively, on
        /// the first WH_SPECIAL_SORT_ON_SHIPPING modification. It returns an empty string when the
        /// flag is off. A missing variable makes FirstOrDefault return null and the dereference
        /// throw, which the empty catch turns into an empty string. A variable whose string is null
        /// returns null.
        /// </summary>
        public static string SpecialSortColumn
        {
            get
            {
                var result = string.Empty;
                if (HasSpecial_Sort_Shipping)
                {
                    try
                    {
                        return Instance._setup.Modifications
                                      .First(m
                                          => m.KeyName.ToUpper()
                                             == ExtensionMethod.ModificationCode.WH_SPECIAL_SORT_ON_SHIPPING.ToString())
                                      .ModVariables.FirstOrDefault(v => v.VariableName.ToLower() == "sortfieldname")
                                      .VariableString;
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }

        public static bool HasArt_Spa => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m
                                             => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ART_SPA.ToString());

        public static bool HasLornelia => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m
                                              => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_LORNELIA.ToString());

        public static bool HasVersatile => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_VERSATILE.ToString());

        public static bool HasPremierTool => (Instance._setup != null)
                                             && (Instance._setup.Modifications != null)
                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                             && Instance._setup.Modifications.Any(m
                                                 => m.KeyName.ToUpper()
                                                    == ExtensionMethod.ModificationCode.WH_PREMIER_TOOL.ToString());

        public static bool HasPoExpireDate => (Instance._setup != null)
                                              && (Instance._setup.Modifications != null)
                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                              && Instance._setup.Modifications.Any(m
                                                  => m.KeyName.ToUpper() ==
                                                     ExtensionMethod.ModificationCode.WH_PO_EXPIRE_DATE.ToString());

        public static bool HasSalesOrder_Batch_Restriction => (Instance._setup != null)
                                                              && (Instance._setup.Modifications != null)
                                                              && ((CurrentUser.WMSProfile == null)
                                                                  || !CurrentUser.WMSProfile.DisableAllModifications)
                                                              && Instance._setup.Modifications.Any(m
                                                                  => m.KeyName.ToUpper()
                                                                     == ExtensionMethod.ModificationCode.WH_SALESORDER_BATCH_RESTRICTION.ToString());

        public static bool HasAbcParts => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m
                                              => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ABC_PARTS.ToString());

        public static bool HasDM2CountInPurchUOM => (Instance._setup != null)
                                                    && (Instance._setup.Modifications != null)
                                                    && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                    && Instance._setup.Modifications.Any(m
                                                        => m.KeyName.ToUpper()
                                                           == ExtensionMethod.ModificationCode.WH_DM2_COUNTINPURCHUOM.ToString());

        public static bool HasGoldenValley => (Instance._setup != null)
                                              && (Instance._setup.Modifications != null)
                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                              && Instance._setup.Modifications.Any(m =>
                                                  m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_GOLDENVALLEY.ToString());

        public static bool HasPrisalia => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m =>
                                              m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_PRISALIA.ToString());

        public static bool HasAliasWithDescription => (Instance._setup != null)
                                                      && (Instance._setup.Modifications != null)
                                                      && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                      && Instance._setup.Modifications.Any(m
                                                          => m.KeyName.ToUpper()
                                                             == ExtensionMethod.ModificationCode.WH_ALIAS_W_DESCRIPTION.ToString());

        public static bool HasPickIgnoreInvQty => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper() ==
                                                         ExtensionMethod.ModificationCode.WH_PICK_IGNORE_INV_QTY.ToString());

        public static bool HasItemLot => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m
                                             => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ITEMLOT.ToString());

        /// <summary>
        /// Comes from the profile permission, not from modifications. CurrentProfile is never null,
        /// so only the permission matters.
        /// </summary>
        public static bool HasShipComplete => CurrentProfile != null && CurrentProfile.AllowSalesOrderShipComplete;

        public static bool HasPickOrderRange => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper() ==
                                                       ExtensionMethod.ModificationCode.WH_PICK_ORDER_RANGE.ToString());

        /// <summary>
        /// Always true, independent of setup and profile.
        /// </summary>
        public static bool HasScanLogin => true;

        public static bool HasPOWhsePrompt => (Instance._setup != null)
                                              && (Instance._setup.Modifications != null)
                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                              && Instance._setup.Modifications.Any(m
                                                  => m.KeyName.ToUpper() ==
                                                     ExtensionMethod.ModificationCode.WH_PO_WHSE_PROMPT.ToString());

        public static bool HasOnceAgain => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ONCE_AGAIN.ToString());

        public static bool HasOJI => (Instance._setup != null)
                                     && (Instance._setup.Modifications != null)
                                     && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                     && Instance._setup.Modifications.Any(m
                                         => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_OJI.ToString());

        public static bool HasFinishItemButton => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper() ==
                                                         ExtensionMethod.ModificationCode.WH_FINISH_ITEM_BTN.ToString());

        public static bool HasReborn => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m
                                            => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_REBORN.ToString());

        public static bool HasPickingBinButton => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper() ==
                                                         ExtensionMethod.ModificationCode.WH_PICKING_BIN_BUTTON.ToString());

        public static bool HasBririLix => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m =>
                                              m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_BRIRILIX.ToString());

        public static bool HasCalneNo => (Instance._setup != null)
                                             && (Instance._setup.Modifications != null)
                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                             && Instance._setup.Modifications.Any(m
                                                 => m.KeyName.ToUpper()
                                                    == ExtensionMethod.ModificationCode.WH_CALNENO.ToString());

        public static bool HasIMS => (Instance._setup != null)
                                     && (Instance._setup.Modifications != null)
                                     && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                     && Instance._setup.Modifications.Any(m
                                         => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_IMS.ToString());

        public static bool HasAdvantageControl => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m =>
                                                      m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ADVANTAGE.ToString());

        public static bool HasStartingBin => (Instance._setup != null)
                                             && (Instance._setup.Modifications != null)
                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                             && Instance._setup.Modifications.Any(m
                                                 => m.KeyName.ToUpper() ==
                                                    ExtensionMethod.ModificationCode.WH_STARTING_BIN.ToString());

        public static bool HasIgnoreInvQty => (Instance._setup != null)
                                              && (Instance._setup.Modifications != null)
                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                              && Instance._setup.Modifications.Any(m
                                                  => m.KeyName.ToUpper() ==
                                                     ExtensionMethod.ModificationCode.WH_IGNORE_INV_QTY.ToString());

        public static bool HasMelvoto => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m =>
                                             m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_MELVOTO.ToString());

        public static bool HasFlagZone => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m
                                              => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_FLAG_ZONE.ToString());

        public static bool HasIntec => (Instance._setup != null)
                                       && (Instance._setup.Modifications != null)
                                       && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                       && Instance._setup.Modifications.Any(m
                                           => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_INTEC.ToString());

        public static bool HasNonWoven => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m
                                              => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_NON_WOVEN.ToString());

        /// <summary>
        /// Profile option keys like this one come from the profile through HasOptionKey. They
        /// ignore the modification list and DisableAllModifications.
        /// </summary>
        public static bool HasNegativeIssues => CurrentProfile.HasOptionKey("ISS_NEGATIVE_ISSUES");

        public static bool HasHawaiiFoods => (Instance._setup != null)
                                             && (Instance._setup.Modifications != null)
                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                             && Instance._setup.Modifications.Any(m
                                                 => m.KeyName.ToUpper()
                                                    == ExtensionMethod.ModificationCode.WH_HAWAII_FOODS.ToString());

        public static bool HasPalletReceiving4BT => (Instance._setup != null)
                                                    && (Instance._setup.Modifications != null)
                                                    && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                    && Instance._setup.Modifications.Any(m
                                                        => m.KeyName.ToUpper()
                                                           == ExtensionMethod.ModificationCode.WH_PALLETRECEIVING_BT.ToString());

        public static bool HasLanbevex => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_LANBEVEX.ToString());

        public static bool HasMICI => (Instance._setup != null)
                                      && (Instance._setup.Modifications != null)
                                      && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                      && Instance._setup.Modifications.Any(m
                                          => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_MICI.ToString());

        public static bool HasQuasaNor => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m =>
                                             m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_QUASANOR.ToString());

        public static bool HasBeginsWithLookups => (Instance._setup != null)
                                                   && (Instance._setup.Modifications != null)
                                                   && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                   && Instance._setup.Modifications.Any(m
                                                       => m.KeyName.ToUpper()
                                                          == ExtensionMethod.ModificationCode.WH_BEGINS_WITH_LOOKUP.ToString());

        public static bool HasGoldGlass => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_GOLDGLASS.ToString());

        public static bool HasSkyLine => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m =>
                                             m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_SKYLINE.ToString());

        /// <summary>
        /// Applies the usual setup and profile guards, then defers to HasModKey, which returns
        /// false for this key. The flag is therefore false.
        /// </summary>
        public static bool HasSkyLine2 => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && HasModKey("WH_SKYLINE2");

        public static bool HasAllMed => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m =>
                                            m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ALL_MED.ToString());

        public static bool HasHullSupply => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m =>
                                                m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_HULL.ToString());

        public static bool HasHBFoods => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m
                                             => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_HB_FOODS.ToString());

        public static bool HasAtro => (Instance._setup != null)
                                      && (Instance._setup.Modifications != null)
                                      && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                      && Instance._setup.Modifications.Any(m =>
                                          m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ATRO.ToString());

        public static bool HasBinExplorer => (Instance._setup != null)
                                             && (Instance._setup.Modifications != null)
                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                             && Instance._setup.Modifications.Any(m
                                                 => m.KeyName.ToUpper()
                                                    == ExtensionMethod.ModificationCode.WH_BIN_EXPLORER.ToString());

        public static bool HasAllegro => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m =>
                                             m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ALLEGRO.ToString());

        public static bool HasNem => (Instance._setup != null)
                                     && (Instance._setup.Modifications != null)
                                     && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                     && Instance._setup.Modifications.Any(m =>
                                         m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_NEM.ToString());

        public static bool HasPalletCounts => (Instance._setup != null)
                                              && (Instance._setup.Modifications != null)
                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                              && Instance._setup.Modifications.Any(m
                                                  => m.KeyName.ToUpper()
                                                     == ExtensionMethod.ModificationCode.WH_PALLET_COUNTS.ToString());

        public static bool HasNis => (Instance._setup != null)
                                     && (Instance._setup.Modifications != null)
                                     && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                     && Instance._setup.Modifications.Any(m =>
                                         m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_NIS.ToString());

        /// <summary>
        /// Profile permission or the WH_SHIP_PALLETS key. HasModKey returns false for that key, so
        /// the profile permission decides. The next three properties follow the same rule, each
        /// with its own permission and key.
        /// </summary>
        public static bool HasShipPallet => CurrentProfile.AllowSalesOrderPackingShipPallets || HasModKey("WH_SHIP_PALLETS");

        public static bool HasQuickPickPallets => CurrentProfile.AllowSalesOrderQuickPickingPallet || HasModKey("WH_SHIP_PALLETS");

        public static bool HasPoReceivePallet => CurrentProfile.AllowPurchaseOrderReceivePallet || HasModKey("WH_RECEIVE_PALLET");

        public static bool HasInvReceivePallet => CurrentProfile.AllowInventoryReceivePallet || HasModKey("WH_RECEIVE_PALLET");

        public static bool HasPickingByFifo => HasModKey("WH_PICK_FIFO");

        /// <summary>
        /// Ignores the loaded setup and the profile. It returns true only when the key,
        /// upper-cased, is WH_AUDIO_ASSISTANCE, and false for any other key. Keys passed in mixed
        /// case therefore compare as upper case, and every property here that rests only on this
        /// method is false. A null key throws.
        /// </summary>
        public static bool HasModKey(string key)
        {
            if (key.ToUpper() == "WH_AUDIO_ASSISTANCE")
            {
                return true;
            }
            return false;
        }

        public static bool HasShipAllocated => CurrentProfile.HasOptionKey("SHP_SHIP_ALLOCATED");

        public static bool HasItemDescPrompt => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper() ==
                                                       ExtensionMethod.ModificationCode.WH_ITEM_DESC_PROMPT.ToString());

        public static bool HasTracking => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m =>
                                              m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_TRACKING.ToString());

        public static bool HasPanor => (Instance._setup != null)
                                       && (Instance._setup.Modifications != null)
                                       && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                       && Instance._setup.Modifications.Any(m =>
                                           m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_PANOR.ToString());

        public static bool HasCarolina => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m =>
                                              m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_CAROLINA_BG.ToString());

        public static bool HasValleyTel => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m =>
                                               m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_VALLEY_TELEPHONE.ToString());

        public static bool HasWorkTools => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m =>
                                               m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_WORK_TOOLS.ToString());

        public static bool HasReceivePallet => (Instance._setup != null)
                                               && (Instance._setup.Modifications != null)
                                               && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                               && Instance._setup.Modifications.Any(m =>
                                                   m.KeyName.ToUpper() ==
                                                   ExtensionMethod.ModificationCode.WH_RECEIVE_PALLET.ToString());

        public static bool HasDM2Transfers => (Instance._setup != null)
                                              && (Instance._setup.Modifications != null)
                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                              && Instance._setup.Modifications.Any(m
                                                  => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_DM2_TRANSFERS.ToString());

        public static bool HasIgnoreKitQty => (Instance._setup != null)
                                              && (Instance._setup.Modifications != null)
                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                              && Instance._setup.Modifications.Any(m
                                                  => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_IGNORE_KIT_QTY.ToString());

        public static bool HasAutoLotPONumeric => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper() ==
                                                         ExtensionMethod.ModificationCode.WH_AUTO_LOT_PO_NUMERIC.ToString());

        public static bool HasIssuesCost => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ISSUES_COST.ToString());

        public static bool HasAgriLines => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_AGRILINES.ToString());

        public static bool HasBroadField => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_BROADFIELD.ToString());

        /// <summary>
        /// Unlike the plain pattern, the two profile options for collecting vendor lot and
        /// expiration date can satisfy both halves. They override DisableAllModifications and stand
        /// in for the WH_VENDOR_LOT_EXPIRATION_DATE key. For example, a profile with all
        /// modifications disabled and no such key, but CollectVendorLot on, gives true. A null
        /// modification list still gives false, whatever the profile says.
        /// </summary>
        public static bool HasVendorLotExpirationDate => (Instance._setup != null)
                                                         && (Instance._setup.Modifications != null)
                                                         && ((CurrentUser.WMSProfile == null)
                                                             || !CurrentUser.WMSProfile.DisableAllModifications
                                                             || CurrentProfile.AllowPurchaseOrderReceivingCollectVendorLot || CurrentProfile.AllowPurchaseOrderReceivingCollectExpirationDate)
                                                         &&
                                                         (Instance._setup.Modifications.Any(m =>
                                                              m.KeyName.ToUpper() ==
                                                              ExtensionMethod.ModificationCode.WH_VENDOR_LOT_EXPIRATION_DATE.ToString())
                                                          || CurrentProfile.AllowPurchaseOrderReceivingCollectVendorLot
                                                          || CurrentProfile.AllowPurchaseOrderReceivingCollectExpirationDate);

        public static bool HasMississippiBlood => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper()
                                                         == ExtensionMethod.ModificationCode.WH_MISSISSIPPI_BLOOD.ToString());

        public static bool HasStorageSolutions => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper()
                                                         == ExtensionMethod.ModificationCode.WH_STORAGE_SOLUTIONS.ToString());

        public static bool HasInventoryAutoSend => (Instance._setup != null)
                                                   && (Instance._setup.Modifications != null)
                                                   && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                   && Instance._setup.Modifications.Any(m
                                                       => m.KeyName.ToUpper()
                                                          == ExtensionMethod.ModificationCode.WH_INV_AUTO_SEND.ToString());

        public static bool HasTransferLotQOH => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper()
                                                       == ExtensionMethod.ModificationCode.WH_TRANSFER_LOT_QOH.ToString());

        public static bool HasTalsatra => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m =>
                                            m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_TALSATRA.ToString());

        public static bool HasLeadStone => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_DRAREVIO.ToString());

        public static bool HasJobOps => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m =>
                                            m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_JOB_OPS.ToString());

        public static bool HasGarrino => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_GARRINO.ToString());

        public static bool HasDraneren => (Instance._setup != null)
                                       && (Instance._setup.Modifications != null)
                                       && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                       && Instance._setup.Modifications.Any(m =>
                                           m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_DRANEREN.ToString());

        public static bool HasHomeAuto => (Instance._setup != null)
                                          && (Instance._setup.Modifications != null)
                                          && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                          && Instance._setup.Modifications.Any(m =>
                                              m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_HOME_AUTO.ToString());

        /// <summary>
        /// True if the WH_SEND_TO_INVOICE key is present or the other flag named here is true. That
        /// flag repeats the same setup and profile guards, so either key satisfies the check under
        /// one set of guards.
        /// </summary>
        public static bool HasSendToInvoice => (Instance._setup != null)
                                               && (Instance._setup.Modifications != null)
                                               && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                               &&
                                               (HasBCI
                                                || Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_SEND_TO_INVOICE.ToString()));

        public static bool HasMBTransferFIFO => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper()
                                                       == ExtensionMethod.ModificationCode.WH_MB_TRANSFER_FIFO.ToString());

        public static bool HasQuavitra => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m
                                             => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_QUAVITRA.ToString());

        public static bool HasCBS => (Instance._setup != null)
                                     && (Instance._setup.Modifications != null)
                                     && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                     && Instance._setup.Modifications.Any(m =>
                                         m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_CBS.ToString());

        public static bool HasLSPacking => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_LS_PACKING.ToString());

        public static bool HasCPMEducational => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper()
                                                       == ExtensionMethod.ModificationCode.WH_CPM_EDUCATIONAL.ToString());

        public static bool HasAutoBox => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m =>
                                             m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_AUTO_BOX.ToString());

        public static bool HasChangePrimary => (Instance._setup != null)
                                               && (Instance._setup.Modifications != null)
                                               && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                               && Instance._setup.Modifications.Any(m
                                                   => m.KeyName.ToUpper()
                                                      == ExtensionMethod.ModificationCode.WH_CHANGE_PRIMARY.ToString());

        public static bool HasCleanUpPickedItems => (Instance._setup != null)
                                                    && (Instance._setup.Modifications != null)
                                                    && ((CurrentUser.WMSProfile == null)
                                                        || !CurrentUser.WMSProfile.DisableAllModifications)
                                                    && Instance._setup.Modifications.Any(m
                                                        => m.KeyName.ToUpper()
                                                           == ExtensionMethod.ModificationCode.WH_CLEAN_UP_PICKED_ITEMS.ToString());

        public static bool HasEvrelix => (Instance._setup != null)
                                       && (Instance._setup.Modifications != null)
                                       && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                       && Instance._setup.Modifications.Any(m =>
                                           m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_EVRELIX.ToString());

        public static bool HasUstBrands => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_UST_BRANDS.ToString());

        public static bool HasOrigin => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m =>
                                            m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ORIGIN.ToString());

        public static bool HasCollectComment => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_COLLECT_COMMENT.ToString());

        public static bool HasLard => (Instance._setup != null)
                                      && (Instance._setup.Modifications != null)
                                      && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                      && Instance._setup.Modifications.Any(m =>
                                          m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_LARD.ToString());

        /// <summary>
        /// Both keys go through HasModKey, which returns false for them, so this flag is false.
        /// </summary>
        public static bool HasFDA => (Instance._setup != null)
                                     && (Instance._setup.Modifications != null)
                                     && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                     && (HasModKey("WH_FDA") || HasModKey("WH_SOUTHEASTERN_FOODS"));

        public static bool HasGroupSales => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_GROUP_SALES.ToString());

        public static bool HasTorviRix => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_TORVIRIX.ToString());

        public static bool HasIxvimex => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m =>
                                             m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_IXVIMEX.ToString());

        public static bool HasMoss => (Instance._setup != null)
                                      && (Instance._setup.Modifications != null)
                                      && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                      && Instance._setup.Modifications.Any(m =>
                                          m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_MOSS.ToString());

        public static bool HasAlrelin => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m =>
                                            m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_ALRELIN.ToString());

        public static bool HasOLProducts => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_OL_PRODUCTS.ToString());

        public static bool HasBCI => (Instance._setup != null)
                                     && (Instance._setup.Modifications != null)
                                     && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                     && Instance._setup.Modifications.Any(m =>
                                         m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_BCI.ToString());

        public static bool HasBrimelioTent => (Instance._setup != null)
                                            && (Instance._setup.Modifications != null)
                                            && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                            && Instance._setup.Modifications.Any(m
                                                => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_BRIMELIO_TENT.ToString());

        public static bool HasBrirario => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m =>
                                            m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_BRIRARIO.ToString());

        public static bool HasAmericanCrafts => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper()
                                                       == ExtensionMethod.ModificationCode.WH_AMERICAN_CRAFTS.ToString());

        public static bool HasGetNextPOBatch => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper() ==
                                                       ExtensionMethod.ModificationCode.WH_GET_NEXT_PO_BATCH.ToString());

        public static bool HasDirectedPickingAutoPost => (Instance._setup != null)
                                                         && (Instance._setup.Modifications != null)
                                                         && ((CurrentUser.WMSProfile == null)
                                                             || !CurrentUser.WMSProfile.DisableAllModifications)
                                                         && Instance._setup.Modifications.Any(m
                                                             => m.KeyName.ToUpper()
                                                                == ExtensionMethod.ModificationCode.WH_DIRECTEDPICKING_AUTO_POST.ToString());

        public static bool HasCalletro => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m =>
                                               m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_CALLETRO.ToString());

        public static bool HasVelvoZa => (Instance._setup != null)
                                         && (Instance._setup.Modifications != null)
                                         && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                         && Instance._setup.Modifications.Any(m =>
                                             m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_VELVOZA.ToString());

        public static bool HasCountByItemNoValidation => (Instance._setup != null)
                                                         && (Instance._setup.Modifications != null)
                                                         && ((CurrentUser.WMSProfile == null)
                                                             || !CurrentUser.WMSProfile.DisableAllModifications)
                                                         && Instance._setup.Modifications.Any(m
                                                             => m.KeyName.ToUpper()
                                                                == ExtensionMethod.ModificationCode.WH_COUNT_BY_ITEM_NO_VALIDATION.ToString());

        /// <summary>
        /// From here on many flags call HasModKey directly, with no setup or profile guard, so
        /// DisableAllModifications has no effect on them. Keys given in mixed case are upper-cased
        /// inside HasModKey before the comparison.
        /// </summary>
        public static bool HasGarririx => HasModKey("WH_Garririx");

        public static bool HasValidatePickBin => HasModKey("WH_Validate_Pick_Bin");

        public static bool HasPickFromDefaultWarehouse => HasModKey("WH_PICK_FROM_DEFAULT_WAREHOUSE");

        public static bool HasInventoryAdjustmentReason => HasModKey("WH_INV_ADJ_REASON");

        public static bool HasHearth => HasModKey("WH_HEARTH");

        public static bool HasHearth2 => HasModKey("WH_HEARTH2");

        public static bool HasAAGlobal => HasModKey("WH_AA_GLOBAL");

        public static bool HasMitavik => HasModKey("WH_MITAVIK");

        public static bool HasOLProducts2 => (Instance._setup != null)
                                             && (Instance._setup.Modifications != null)
                                             && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                             && Instance._setup.Modifications.Any(m
                                                 => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_OL_PRODUCTS_2.ToString());

        public static bool HasPalletWeight => HasModKey("WH_PALLET_WEIGHT");

        public static bool HasPrileTia => HasModKey("WH_PRILETIA");

        public static bool HasCyvaNex => HasModKey("WH_CYVANEX");

        public static bool HasBrilelix => HasModKey("WH_BRILELIX");

        public static bool HasTordenor => HasModKey("WH_TORDENOR");

        public static bool HasSouthEasternFoods => HasModKey("WH_SOUTHEASTERN_FOODS");
        public static bool HasBWF => HasModKey("WH_BWF");

        public static bool HasVelverio => HasModKey("WH_VELVERIO");

        public static bool HasMivevel => HasModKey("WH_MIVEVEL");

        public static bool HasOANB_BOM => HasModKey("WH_OANB_BOM");

        public static bool HasAvery => HasModKey("WH_AVERY");

        public static bool HasFCIndustries => HasModKey("WH_FC_INDUSTRIES");

        public static bool HasVeltaNex => HasModKey("WH_VELTANEX");

        public static bool HasRenrolix => HasModKey("WH_RENROLIX");

        public static bool HasNorthAmerican => HasModKey("WH_NORTH_AMERICAN");

        public static bool HasFenbedex => HasModKey("WH_FENBEDEX");

        public static bool HasObvador => HasModKey("WH_OBVADOR");

        public static bool HasCalratro => HasModKey("WH_CALRATRO");

        /// <summary>
        /// Both keys go through HasModKey, which returns false for them, so this flag is false.
        /// </summary>
        public static bool HasScanLotAtItemPrompt => HasModKey("WH_SCAN_LOT_AT_ITEMPROMPT") || HasModKey("WH_CALRATRO");

        public static bool HasDM2InquiryInPurchUOM => HasModKey("WH_DM2_INQUIRY");

        public static bool HasMibetro => HasModKey("WH_MIBETRO_ASSET");
        public static bool HasSimplySouthern => HasModKey("WH_SIMPLYSOUTHERN");

        public static bool HasJobOps2 => HasModKey("WH_JOB_OPS_2");

        public static bool HasOMShipping => CurrentProfile.HasOptionKey("SHP_OM_SHIPPING");

        public static bool HasNorthAmericanCable => HasModKey("WH_NORTH_AMERICAN_CABLE");

        public static bool HasNovi => HasModKey("WH_NOVI");

        public static bool HasPalletDescriptions => (Instance._setup != null)
                                                    && (Instance._setup.Modifications != null)
                                                    && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                    && Instance._setup.Modifications.Any(m
                                                        => m.KeyName.ToUpper()
                                                           == ExtensionMethod.ModificationCode.WH_PALLET_DESCRIPTIONS.ToString());

        public static bool HasPalletDimensions => (Instance._setup != null)
                                                  && (Instance._setup.Modifications != null)
                                                  && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                  && Instance._setup.Modifications.Any(m
                                                      => m.KeyName.ToUpper()
                                                         == ExtensionMethod.ModificationCode.WH_PALLET_DIMENSIONS.ToString());

        public static bool HasQPChangePallet => (Instance._setup != null)
                                                && (Instance._setup.Modifications != null)
                                                && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                && Instance._setup.Modifications.Any(m
                                                    => m.KeyName.ToUpper()
                                                       == ExtensionMethod.ModificationCode.WH_QP_CHANGE_PALLET.ToString());

        public static bool HasQABarcode => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_QA_BARCODE.ToString());

        public static bool HasSOInquiry => (Instance._setup != null)
                                           && (Instance._setup.Modifications != null)
                                           && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                           && Instance._setup.Modifications.Any(m
                                               => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_SO_INQUIRY.ToString());

        public static bool HasCamera => (Instance._setup != null)
                                        && (Instance._setup.Modifications != null)
                                        && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                        && Instance._setup.Modifications.Any(m
                                            => m.KeyName.ToUpper() == ExtensionMethod.ModificationCode.WH_CAMERA.ToString());

        /// <summary>
        /// &amp;&amp; stops at the first false, so the version is read only when the key matches.
        /// HasModKey returns false for WH_PUTAWAY_CART, so the threshold comparison does not run.
        /// </summary>
        public static bool HasCartPutAway => HasModKey("WH_PUTAWAY_CART") && (Instance._setup.SageVersionDouble >= 6.0);

        public static bool HasPreferredPackaging => HasModKey("WH_AUTO_LOT_PO_NUMERIC2");

        public static bool HasAmTouchDental => HasModKey("WH_ALIAS_RECEIVING");

        public static bool HasAmTouch => HasModKey("WH_AM_TOUCH");

        public static bool HasJalroria => HasModKey("WH_JALRORIA");

        public static bool HasOx => HasModKey("WH_OX");

        public static bool HasSanAntonio => HasModKey("WH_SAN_ANTONIO");

        public static bool HasRemainOnItem => HasModKey("WH_REMAIN_ON_ITEM");

        public static bool HasTransfersComment2 => HasModKey("WH_TRANSFERSCOMMENT2");

        public static bool HasSyreRex => HasModKey("WH_SYREREX");

        public static bool HasyteVia => HasModKey("WH_WAVEPICKING_FAKELOTS");

        public static bool HasJackRabbit => HasModKey("WH_JACKRABBIT");

        public static bool HasADT => HasModKey("WH_ADT");

        public static bool HasScanPO => HasModKey("WH_SCAN_PO");

        public static bool HasGaltavex => HasModKey("WH_GALTAVEX");

        public static bool HasPOBeforeItem => HasModKey("WH_PO_BEFORE_ITEM");

        public static bool HasNorravexPipe => HasModKey("WH_NORRAVEX");

        public static bool HasInfinite => HasModKey("WH_INFINITE");

        public static bool HasWaveBatchCreatePallets => HasModKey("WH_WBP_CREATE_PALLETS");

        public static bool HasAurora => HasModKey("WH_AURORA");

        public static bool HasLiveDo => HasModKey("WH_LIVEDO");

        public static bool HasSpiritFitness => HasModKey("WH_SPIRIT");

        public static bool HasUtilitySales => HasModKey("WH_UTILITY_SALES");

        public static bool HasPrinebex => HasModKey("WH_PRINEBEX");

        public static bool HasMBNextLot => HasModKey("WH_MB_NEXT_LOT");

        public static bool HasPONumeric => HasModKey("WH_PO_NUMERIC");

        public static bool HasGulf => HasModKey("WH_GULF");

        public static bool HasSyvemexStone => HasModKey("WH_SYVEMEX");

        /// <summary>
        /// Reads CurrentUser.WMSProfile directly instead of CurrentProfile, so it needs a user with
        /// a profile. The other option-key flags also work with the empty fallback profile.
        /// </summary>
        public static bool HasGS1Barcode => CurrentUser.WMSProfile.HasOptionKey("MIS_GS1");

        public static bool HasWaveBatch_PO_UOM => HasModKey("WH_DM2_WAVE_BATCH_PICKING");

        public static bool HasEllarex => HasModKey("WH_ELLAREX");

        public static bool HasJulianDateLot => CurrentProfile.HasOptionKey("BOM_JULIAN_DATE");

        public static bool HasHideWaveBatchSend => CurrentProfile.HasOptionKey("WAV_HIDE_SEND");

        public static bool HasVelbeno => HasModKey("WH_VELBENO");

        public static bool HasPickToContainer => HasModKey("WH_PICK_TO_CONTAINER");

        public static bool HasShippingSkipLot => HasModKey("WH_SHIPPING_SKIP_LOT");

        public static bool HasScanEachSerial => HasModKey("WH_SCAN_EACH_SERIAL");

        public static bool HasShipVia => HasModKey("WH_SHIP_VIA");

        public static bool HasOldestPOFirst => HasModKey("WH_OLDEST_PO_FIRST");

        public static bool HasJackIt => HasModKey("WH_JACKIT");

        public static bool HasVeldelor => HasModKey("WH_VELDELOR");

        /// <summary>
        /// Depends only on the server version reported by DesktopClient, compared with a fixed
        /// threshold. Modifications and profile play no part.
        /// </summary>
        public static bool HasDefaultAliasQtyZero => DesktopClient.ConnectItVersion() > 22.01261;

        public static bool HasRalsavik => HasModKey("WH_RALSAVIK");

        public static bool HasBumperSpecialties => HasModKey("WH_BS_AUTOLOT");

        /// <summary>
        /// Runs on the background task that GetWMSSetup starts after a successful load. It does
        /// nothing when the reported server version is above the threshold checked here, or when no
        /// token could be registered. Otherwise it sends a GET carrying that token to the
        /// configured server.
        /// </summary>
        private static async Task TriggerConnectItSettings()
        {
            if (DesktopClient.ConnectItVersion() > 17.06)
            {
                return;
            }

            // SetAuthenticationCode is synchronous, but it runs on the task started by
            // GetWMSSetup, so setup completion does not wait for it.
            var authCode = SetAuthenticationCode();
            if (authCode == Guid.Empty)
            {
                return;
            }

            // With relaying on, this path goes through the relay endpoint the same way as the
            // image and log addresses.
            var address = $"api/Test/GetConnectItSettings?token={authCode}";
            if (DesktopClient.IsRelayed)
            {
                address = address.Replace("api/", "api/Relay?path=");
            }
            var request = new RestRequest(address, Method.GET);
            request.AddHeader("gzipout", "gzipout");

            // The base address is https plus the default setup's address and port.
            // CreateImageAddress, by contrast, uses WebAddress without adding a scheme.
            var client = new RestSharp.RestClient($"https://{Instance._defSetup.WebAddress}:{Instance._defSetup.Port}/");

            // The awaited response is discarded and all exceptions are swallowed, so a failed
            // request leaves no trace and no log entry.
            try
            {
                await client.ExecuteGetTaskAsync(request);
            }
            catch (Exception)
            {
                //Squash all exceptions
            }
        }

        /// <summary>
        /// Registers a fresh random GUID with the portal under the setup's CustomerCode through a
        /// synchronous PUT. The GUID is returned only when the response status is Completed. Any
        /// other status, or any exception, gives Guid.Empty, which the caller treats as having no
        /// token.
        /// </summary>
        private static Guid SetAuthenticationCode()
        {
            var code = Guid.NewGuid();
            var request = new RestRequest($"api/RemoteAuthorization/Put?id={Instance._setup.CustomerCode}&value={code.ToString()}", Method.PUT);
            var client = new RestSharp.RestClient("https://portal.vendor.example/");

            try
            {
                var response = client.Execute(request);
                if (response.ResponseStatus == ResponseStatus.Completed)
                {
                    return code;
                }
            }
            catch (Exception)
            {
                //Squash all exceptions
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Send the error logs to the server
        /// </summary>
        public static void UploadLogs()
        {
            // All three uploads run on one background task that nobody awaits, each in its own try
            // block. A failure in one is written to the console and the next upload still runs.
            // Each file is read whole into memory and posted to PostDeviceLogFile with the device
            // id, through the relay path when relayed.
            Task.Run(() =>
            {
                try
                {
                    // Only the file's Name is used before the existence check, so building the
                    // FileInfo works even when the file is missing.
                    var logFile = LogWriterClass.ErrorLogFileName;

                    var info = new FileInfo(logFile);
                    var fileName = info.Name;
                    // The name sent to the server gets the device id in front. If the error log is
                    // Errors.log and DeviceId is D1, it is sent as D1_Errors.log. A file name
                    // without "Errors." is sent unchanged.
                    fileName = info.Name.Replace("Errors.", $"{DeviceId}_Errors.");
                    if (File.Exists(logFile))
                    {
                        using (var stream = new FileStream(logFile, FileMode.Open, FileAccess.Read))
                        {
                            // The buffer is sized from the stream length, so the whole file is
                            // held in memory for the upload.
                            var content = new byte[stream.Length];
                            var read = stream.Read(content, 0, (int)stream.Length);

                            //   Send the file to the server
                            var url = $"https://{Instance._defSetup.WebAddress}:{Instance._defSetup.Port}/api/utilities/PostDeviceLogFile?fileName={ExtensionMethod.ToUrlFriendly(fileName)}";
                            if (DesktopClient.IsRelayed)
                            {
                                url = url.Replace("api/", "api/Relay?path=");
                            }
                            // The upload result is ignored and the error log stays on the device,
                            // unlike the fatal log below.
                            FileSourceUploader.UploadFileToRemoteUrl(url, fileName, DeviceId, content);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                try
                {
                    //     Now get the Fatal file
                    var fatalFileName = "Fatal.log";
                    // The fatal log is looked for as Fatal.log in the user's documents folder, not
                    // at a LogWriterClass path. It is sent as the device id plus _Fatal.log, for
                    // example D1_Fatal.log.
                    var fatalLogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), fatalFileName);

                    var fatalInfo = new FileInfo(fatalLogFile);
                    var serverFatalFileName = fatalInfo.Name;
                    serverFatalFileName = fatalInfo.Name.Replace("Fatal.", $"{DeviceId}_Fatal.");
                    if (File.Exists(fatalLogFile))
                    {
                        using (var stream = new FileStream(fatalLogFile, FileMode.Open, FileAccess.Read))
                        {
                            var content = new byte[stream.Length];
                            var read = stream.Read(content, 0, (int)stream.Length);

                            //   Send the file to the server
                            var url = $"https://{Instance._defSetup.WebAddress}:{Instance._defSetup.Port}/api/utilities/PostDeviceLogFile?fileName={ExtensionMethod.ToUrlFriendly(serverFatalFileName)}";
                            if (DesktopClient.IsRelayed)
                            {
                                url = url.Replace("api/", "api/Relay?path=");
                            }
                            var result = FileSourceUploader.UploadFileToRemoteUrl(url, serverFatalFileName, DeviceId, content);
                            // The fatal log is deleted only when the uploader reports success
                            // through BooleanValue. A failed upload keeps the file for the next
                            // call.
                            if (result.BooleanValue)
                            {
                                File.Delete(fatalLogFile);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                try
                {
                    //    And the Warehouse log file....
                    var WarehouseLogFile = LogWriterClass.LogFileName;

                    var info = new FileInfo(WarehouseLogFile);
                    var fileName = info.Name.Replace(".log", $"_{DateTime.Now.ToString("yyyyyMMdd-hhmmss", System.Globalization.CultureInfo.InvariantCulture)}.log");
                    // "Warehouse." gets the device id in front, and ".log" gets an underscore, a
                    // dash and the 12-hour time before it. Warehouse.log from device D1 at
                    // 14:05:09 becomes D1_Warehouse_-020509.log, with no date in the name.
                    fileName = info.Name.Replace("Warehouse.", $"{DeviceId}_Warehouse.").Replace(".log", $"_{DateTime.Now.ToString("-hhmmss", System.Globalization.CultureInfo.InvariantCulture)}.log");
                    if (File.Exists(WarehouseLogFile))
                    {
                        using (var stream = new FileStream(WarehouseLogFile, FileMode.Open, FileAccess.Read))
                        {
                            var content = new byte[stream.Length];
                            var read = stream.Read(content, 0, (int)stream.Length);

                            //   Send the file to the server
                            var url = $"https://{Instance._defSetup.WebAddress}:{Instance._defSetup.Port}/api/utilities/PostDeviceLogFile?fileName={ExtensionMethod.ToUrlFriendly(fileName)}";
                            if (DesktopClient.IsRelayed)
                            {
                                url = url.Replace("api/", "api/Relay?path=");
                            }
                            // As with the error log, the result is ignored and the local file is
                            // kept.
                            FileSourceUploader.UploadFileToRemoteUrl(url, fileName, DeviceId, content);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            });
        }
    }
}
