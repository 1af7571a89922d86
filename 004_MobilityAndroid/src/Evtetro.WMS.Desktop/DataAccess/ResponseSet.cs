/*
 * Response envelopes for data calls. ResponseSet offers one slot of each scalar type, together
 * with error, reason and timing text and a LastRecordedKeys set. The two ResponseRecordList
 * subclasses add one or two typed record lists on top of it.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ResponseSet : IErrorDescription
    {
        /// <summary>
        /// Keys is never null on a new instance. It can still be set to null later.
        /// </summary>
        public ResponseSet()
        {
            Keys = new LastRecordedKeys();
        }
        bool _booleanValue;
        public bool BooleanValue
        {
            get { return _booleanValue; }
            set { _booleanValue = value; }
        }

        /// <summary>
        /// Starts at -1, so an Int32Value that was never set reads as -1, not 0. The Int16, Int64
        /// and Decimal slots do the same.
        /// </summary>
        int _intValue = -1;
        public int Int32Value
        {
            get { return _intValue; }
            set { _intValue = value; }
        }

        short _int16Value = -1;
        public short Int16Value
        {
            get { return _int16Value; }
            set { _int16Value = value; }
        }

        long _int64Value = -1;
        public long Int64Value
        {
            get { return _int64Value; }
            set { _int64Value = value; }
        }

        private decimal _decimalValue = -1;
        public decimal DecimalValue
        {
            get { return _decimalValue; }
            set { _decimalValue = value; }
        }

        private string _stringValue = string.Empty;
        public string StringValue
        {
            get { return _stringValue; }
            set { _stringValue = value; }
        }

        private string _string2Value = string.Empty;
        public string String2Value
        {
            get { return _string2Value; }
            set { _string2Value = value; }
        }

        private string _errorDescription = string.Empty;
        public string ErrorDescription
        {
            get { return _errorDescription; }
            set { _errorDescription = value; }
        }

        private string _executeTime = "";
        public string ExecuteTime
        {
            get { return _executeTime; }
            set { _executeTime = value; }
        }

        /// <summary>
        /// byte cannot hold -1, so this slot defaults to 0, unlike the other numeric slots.
        /// </summary>
        byte _byteValue;
        public byte ByteValue
        {
            get { return _byteValue; }
            set { _byteValue = value; }
        }

        /// <summary>
        /// DateTime.Today is taken when the object is built. It gives the local date at midnight.
        /// </summary>
        DateTime p_datetimeValue = DateTime.Today;
        public DateTime DateTimeValue
        {
            get { return p_datetimeValue; }
            set { p_datetimeValue = value; }
        }

        DateTime? p_datetimeNullable = null;
        public DateTime? DateTimeNullable
        {
            get { return p_datetimeNullable; }
            set { p_datetimeNullable = value; }
        }

        /// <summary>
        /// Reason starts as null, while ErrorDescription and the string slots start empty.
        /// </summary>
        string _reason;
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        public int ID { get; set; }

        /// <summary>
        /// Builds one line of values, then puts the error description on a new line. For a fresh
        /// instance it starts with "  Boolean Value: False,  Int16 Value: -1,  Int32 Value: -1". It
        /// leaves out Int64Value, DateTimeNullable, Reason, ExecuteTime, ID and Keys.
        /// </summary>
        public override string ToString()
        {
            return
            string.Format("  Boolean Value: {0}", BooleanValue) +
            string.Format(",  Int16 Value: {0}", Int16Value) +
            string.Format(",  Int32 Value: {0}", Int32Value) +
            string.Format(",  Byte Value: {0}", ByteValue) +
            string.Format(",  Decimal Value: {0}", DecimalValue) +
            string.Format(",  Date/Time Value: {0}", DateTimeValue) +
            string.Format(",  String Value: {0}", StringValue) +
            string.Format(",  String2 Value: {0}", String2Value) +
            string.Format("\n Error Description: {0}", ErrorDescription);
        }

        public LastRecordedKeys Keys { get; set; }
    }

    public class LastRecordedKeys
    {
        public string SessionKey { get; set; }
        public string UserID { get; set; }
        public string HeaderKey { get; set; }
        public string DetailKey { get; set; }
        public string DistributionKey { get; set; }
        public string WarehouseCode { get; set; }
    }

    /// <summary>
    /// RecordList starts as an empty list. The setter accepts null.
    /// </summary>
    public class ResponseRecordList<T> : ResponseSet
    {
        List<T> _list = new List<T>();
        public System.Collections.Generic.List<T> RecordList
        {
            get { return _list; }
            set
            {
                _list = value;
            }
        }
    }
    /// <summary>
    /// Carries two independent record lists of different types. Each starts empty.
    /// </summary>
    public class ResponseRecordList<T, TT> : ResponseSet
    {
        List<T> _list = new List<T>();
        public System.Collections.Generic.List<T> RecordList
        {
            get { return _list; }
            set
            {
                _list = value;
            }
        }

        List<TT> _list2 = new List<TT>();
        public System.Collections.Generic.List<TT> RecordList2
        {
            get { return _list2; }
            set
            {
                _list2 = value;
            }
        }
    }
}
