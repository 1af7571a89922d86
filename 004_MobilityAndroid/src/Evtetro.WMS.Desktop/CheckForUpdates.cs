/*
 * Carries the result of an update check in event args, and gives the checker class an update event
 * and two private helpers that reshape version strings.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using System.Net.Http;
using RestSharp;

namespace Evtetro.WMS.Desktop
{
    // custom eventargs
    public class CheckForNewVersionAsyncCompletedArgs : EventArgs
    {
        public readonly UpdateVersion Version;
        public readonly bool IsAvailable;

        public CheckForNewVersionAsyncCompletedArgs(UpdateVersion updateVersion, bool isAvailable)
        {
            Version = updateVersion;
            IsAvailable = isAvailable;
        }
    }

    public class CheckForUpdates
    {
        public event SoftwareVersionUpdateAvailableEvent eventSoftwareCheck;

        public async Task CheckForNewerVersion(Context context)
        {
        }

        string NormalizeVersion(string invers)
        {
            string outvers = string.Empty;

            if (string.IsNullOrEmpty(invers))
                return "0.0.0.0";


            var a = invers.Split(new char[] { '.' });

            outvers = string.Format("{0}.{1}.{2}", a[1].Substring(0, 2), a[1].Substring(2, 2), a[1].Substring(4, 2));

            if (a[1].Length > 6)
            {
                outvers += string.Format(".{0}", a[1].Substring(6));
            }
            else
                outvers += ".0";
            
            return outvers;
        }

        decimal DeNormalizeVersion (string invers)
        {
            string outvers = string.Empty;

            decimal decimalValue = 0;

            outvers = $"1.{invers.Replace(".","")}";

            decimal.TryParse(outvers, out decimalValue);

            return decimalValue;
        }
    }

}
