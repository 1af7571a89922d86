/*
 * Carries update-manifest data in public get/set properties: product, version, customer, machine,
 * download link and times, next check, release notes, and last and alpha versions.
 */
using System;
using Newtonsoft.Json;

namespace Evtetro.WMS.Desktop
{
    public class Manifest
    {
        public string productid { get; set; }
        public string version { get; set; }
        public string customercode { get; set; }
        public string machine { get; set; }
        /// <summary>
        /// DateTime properties hold DateTime.MinValue until something sets them.
        /// </summary>
        public DateTime downloadtime { get; set; }
        public string downloaduri { get; set; }
        public DateTime nextcheck { get; set; }
        public string whatsnew { get; set; }        
        public DateTime releasedate { get; set; }

        public string LastVersion { get; set; }        
        public string AlphaVersion { get; set; }
        public string DownloadAlphaUri { get; set; }        
    }
}
