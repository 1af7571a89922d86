/*
 * A bindable log entry for one sync step. Company and RecordType feed a computed Header, and
 * Detail holds free text; each setter raises PropertyChanged so that bound views refresh.
 * StartTime is fixed once, at construction.
 */
using System;
using System.ComponentModel;

namespace Evtetro.WMS.Sync.Model
{
    public class Sync100Log : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public DateTime StartTime { get; private set; }

        private string _company;
        public string Company { get { return _company; }
            // Announces Header rather than Company, because Header is the only text built from
            // this value.
            set { _company = value; OnPropertyChanged("Header"); } }

        private string _recordType;

        public string RecordType { get { return _recordType; }
            set { _recordType = value; OnPropertyChanged("Header"); } }

        public string Header { get { return $"Company: {Company} Type: {RecordType}"; } }
        private string _detail;
        public string Detail { get { return _detail; } set  { _detail = value; OnPropertyChanged("Detail"); } }

        public Sync100Log()
        {
            StartTime = DateTime.Now;
        }
        private void OnPropertyChanged(string propertyName = null)
        {
            // Copying the handler first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var propChanged = PropertyChanged;
            propChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
