/*
 * Represents one sync log entry for data binding: Company and RecordType combine into a read-only
 * Header, Detail holds free text, and StartTime is stamped once at construction; setters raise
 * PropertyChanged so bound views refresh.
 */
using System;
using System.ComponentModel;

namespace Evtetro.WMS.Desktop.Classes
{
    public class SyncLog : INotifyPropertyChanged
    {
        private string p_Company;
        private string p_RecordType;
        private string p_Detail;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Company
        {
            get { return p_Company; }
            // Raises Header rather than Company, since Header is the text built from both fields.
            set { p_Company = value; OnPropertyChanged("Header"); }
        }

        public string RecordType
        {
            get { return p_RecordType; }
            set { p_RecordType = value; OnPropertyChanged("Header"); }
        }

        public string Header
        {
            get { return string.Format("Company: {0} Type: {1}", Company, RecordType); }
        }

        public string Detail
        {
            get { return p_Detail; }
            set { p_Detail = value; OnPropertyChanged("Detail"); }
        }

        public DateTime StartTime { get; private set; }

        public SyncLog()
        {
            // Local time, set only here because the setter is private.
            StartTime = DateTime.Now;
        }

        private void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
