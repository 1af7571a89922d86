/*
 * Serializable data holder for an available app update: version text, release notes, release date
 * and download file location.
 */
using System;

namespace Evtetro.WMS.Desktop
{
    [Serializable]
    public class UpdateVersion
    {
        public UpdateVersion()
        {
        }

        public string Version { get; set; }
        public string WhatsNew { get; set; }
        public DateTime ReleaseDate { get; set; }
        public string FileUrl { get; set; }
    }
}
