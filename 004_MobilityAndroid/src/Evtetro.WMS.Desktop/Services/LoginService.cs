/*
 * Resolves a WMS user from a user ID and password. It checks locally stored users first and then
 * always asks the LoginWMSUser endpoint. A server record whose password hash matches replaces any
 * local match. Otherwise the local match, or an empty WMSUser, is returned. When the request fails
 * and there is no local match, the error message is left in Password for the caller.
 */
using System;
using System.Threading.Tasks;
using System.Linq;

using RestSharp.Serialization.Json;
using RestSharp;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class LoginService : RestSharpServiceBase {
        public LoginService() : base(20000) {

        }

        public async Task<WMSUser> GetWMSUserAsync(string userid, string password) {
            var user = new WMSUser();

            if (UserRepository.Items.Count > 0) {
                var u = UserRepository.Items.FirstOrDefault(pw => pw.ERPCode.ToUpper() == userid.ToUpper() || pw.Name.ToUpper() == userid.ToUpper());
                // A stored user whose Password holds that connection-error text is skipped, as is
                // one whose hash does not match the typed password.
                if (u != null && !u.Password.Contains("The connection to your database has been interrupted") && HashValidator.ValidateHash(password, u.Password)) {
                    user = u;
                    user.PasswordText = password;
                }
            }

            // The server is asked even after a local match.
            var uri = new StartLoginUrlBuilder(BaseAddress, DeviceId, userid);
            TIMEOUT_MS = 20000;

            var response = await GetResponseAsync(uri, CompressionRequestMode.EnableAlways);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null) {
                try {
                    var users = new JsonDeserializer().Deserialize<Lookup<WMSUser>>(response);

                    if (users != null && users.RecordList.Count > 0) {
                        if (users.RecordList[0].ERPCode != null && HashValidator.ValidateHash(password, users.RecordList[0].Password.NullToEmptyString())) {
                            // Sets each record's ID to its ERP code; ToList forces the deferred
                            // Select to run.
                            users.RecordList.Select(u => {
                                u.ID = u.ERPCode;
                                return u;
                            })
                            .ToList();

                            user = users.RecordList[0];
                            user.PasswordText = password;
                            user.ID = user.ERPCode;
                        }
                    }
                } catch (Exception) {

                }
            } else if (!UserRepository.Items.Any(i => ReferenceEquals(i, user))) {
                // Reached when the request did not complete or returned no content, and no stored
                // user was matched.
                user.Password = response.ErrorMessage;
            }

            return user;
        }
       
    }
}
