/*
 * Keeps a list of Account objects for each service id as one JSON string in SecureStorage, with
 * the service id as the key. Every write reads the whole list, changes it in memory and writes it
 * all back. SaveAsync and MigrateAllAccountsAsync both rely on FindAccountsForServiceAsync, which
 * yields an empty list when nothing usable is stored. Migration runs once per device, guarded by a
 * separate flag key.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace Evtetro.WMS.Desktop
{

    public class SecureStorageAccountStore
    {

        //
        // Save Account into a Secure Storage
        //
        public static async System.Threading.Tasks.Task SaveAsync(Account account, string serviceId)
        {
            List<Account> oldaccounts;
            List<Account> toSaveAccounts;
            string StoreValue;

            oldaccounts = await FindAccountsForServiceAsync(serviceId);
            // Removing by Username first keeps one entry per username, and the new account is
            // placed last.
            oldaccounts.RemoveAll(a => a.Username == account.Username);
            oldaccounts.Add(account);

            toSaveAccounts = oldaccounts;
            StoreValue = Newtonsoft.Json.JsonConvert.SerializeObject(toSaveAccounts);
            await Xamarin.Essentials.SecureStorage.SetAsync(serviceId, StoreValue);

        }

        /// <summary>
        /// Find all the accounts associated with a particular service.
        /// </summary>
        /// <param name='serviceId'>
        /// The service which the accounts are associated with.
        /// </param>
        public static async System.Threading.Tasks.Task<List<Account>> FindAccountsForServiceAsync(string serviceId)
        {
            string storevalue;
            List<Account> ret;
            storevalue = await SecureStorage.GetAsync(serviceId);
            try
            {
                // A missing key gives null here; DeserializeObject throws on null or malformed
                // JSON, and the catch turns either case into an empty list.
                ret = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Account>>(storevalue);
            }
            catch
            {
                ret = new List<Account>();
            }
            return ret;
        }

        public static async System.Threading.Tasks.Task MigrateAllAccountsAsync(string serviceId, IEnumerable<Account> accountStoreAccounts)
        {
            string storevalue;
            List<Account> toSaveAccounts;
            List<Account> currentaccounts;

            storevalue = await SecureStorage.GetAsync("XamarinAuthAccountStoreMigrated");
            if (storevalue == "1")
            {
                return;
            }

            // The flag is written before the merge, so any later call returns at the check above.
            await SecureStorage.SetAsync("XamarinAuthAccountStoreMigrated", "1");

            currentaccounts = await FindAccountsForServiceAsync(serviceId);
            foreach (var a in accountStoreAccounts)
            {
                // Accounts already in storage win; an incoming account is added only when no
                // stored account has its username.
                if (!currentaccounts.Any(aa => aa.Username == a.Username))
                {
                    currentaccounts.Add(a);
                }
            }

            toSaveAccounts = currentaccounts;
            storevalue = Newtonsoft.Json.JsonConvert.SerializeObject(toSaveAccounts);
            await SecureStorage.SetAsync(serviceId, storevalue);

        }

    }

}
