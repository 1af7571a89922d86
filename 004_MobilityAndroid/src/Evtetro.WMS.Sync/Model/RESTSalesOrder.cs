using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Carries one result value in the slot matching its type. Slots that are not set keep their
    /// type defaults.
    /// </summary>
    public class ResponseSet
    {
        #region Properties: ByteValue
        /// <summary>
        /// Returns a Byte value,
        /// default value 0
        /// </summary>
        /// <returns>Byte</returns>
        public Byte ByteValue { get; set; }
        #endregion
        #region Properties: BooleanValue
        /// <summary>
        /// Returns a Boolean value,
        /// default value false
        /// </summary>
        /// <returns>Boolean</returns>
        public Boolean BooleanValue { get; set; }
        #endregion
        #region Properties: StringValue
        /// <summary>
        /// Returns a String value,
        /// default value null
        /// </summary>
        /// <returns>String</returns>
        public string StringValue { get; set; }
        #endregion
        #region Properties: Int16Value
        /// <summary>
        /// Returns a Short (Int16) value,
        /// default value 0
        /// </summary>
        /// <returns>Int16</returns>
        public Int16 Int16Value { get; set; }
        #endregion
        #region Properties: Int32Value
        /// <summary>
        /// Returns a Int (Int32) value,
        /// default value 0
        /// </summary>
        /// <returns>int</returns>
        public Int32 Int32Value { get; set; }
        #endregion
        #region Properties: Int64Value
        /// <summary>
        /// Like the other numeric slots, Int64Value defaults to 0 when not set.
        /// </summary>
        public Int64 Int64Value { get; set; }
        #endregion
        #region Properties: DecimalValue
        /// <summary>
        /// Returns a Decimal value,
        /// default value 0
        /// </summary>
        /// <returns>Decimal</returns>
        public Decimal DecimalValue { get; set; }
        #endregion
        #region Properties: DateTimeValue
        /// <summary>
        /// Returns a DateTime value,
        /// default value DateTime.MinValue
        /// </summary>
        /// <returns>DateTime</returns>
        public DateTime DateTimeValue { get; set; }
        #endregion
        /// <summary>
        /// Unlike Lookup.ErrorDescription, this has no initializer and is null until assigned.
        /// </summary>
        public string ErrorDescription { get; set; }
        /// <summary>
        /// Executetime reads "N/A" until a value is assigned.
        /// </summary>
        private string _executeTime = "N/A";
        public string Executetime { get { return _executeTime; } set { _executeTime = value; } }
    }
    /// <summary>
    /// RecordList is not created here and stays null until set, so check it before enumerating.
    /// </summary>
    public class ResponseRecordList<T> : ResponseSet
    {

        #region Properties: Results
        /// <summary>
        /// List of Business Entity
        /// </summary>
        /// <returns>List<T></returns>
        public List<T> RecordList { get; set; }

       
        #endregion
    }
}
