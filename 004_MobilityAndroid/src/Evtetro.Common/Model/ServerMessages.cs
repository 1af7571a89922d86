/*
 * Defines the records exchanged during sync and equality comparers for them. A SyncCollection
 * carries deleted records as bare SyncRecordBase identities and changed records as SyncRecord with
 * an entity payload and filters, plus a RevisionId and a HasMoreChanges flag. The three comparers
 * all treat RecordType plus Id as a record's identity, compared case-insensitively under the
 * current culture, and differ in whether HashCode, RevisionId or nothing more must also match.
 * Sets or Distinct calls built with them thus detect changed content, changed revisions or just
 * the same record. SystemTest and SystemODBCTest are plain containers of diagnostic values, mostly
 * strings.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.Common.Model
{
    public class SyncRecordBaseComparerByHash : System.Collections.Generic.IEqualityComparer<SyncRecordBase>
    {
        public bool Equals(SyncRecordBase x, SyncRecordBase y)
        {
            // Instance Equals is called on x's Id, RecordType and HashCode, so those must be
            // non-null; a null on y's side just compares unequal.
            if (x.Id.Equals(y.Id, StringComparison.CurrentCultureIgnoreCase) && x.RecordType.Equals(y.RecordType, StringComparison.CurrentCultureIgnoreCase) && x.HashCode.Equals(y.HashCode, StringComparison.CurrentCultureIgnoreCase))
                return true;

            return false;
        }

        public int GetHashCode(SyncRecordBase obj)
        {
            // The hash joins the three strings with no separator, so RecordType "A" with Id "BC"
            // hashes like "AB" with "C"; Equals still tells them apart.
            return (string.Format("{0}{1}{2}", obj.RecordType, obj.Id, obj.HashCode)).GetHashCode();
        }
    }

    public class SyncRecordBaseComparerById : System.Collections.Generic.IEqualityComparer<SyncRecordBase>
    {
        public bool Equals(SyncRecordBase x, SyncRecordBase y)
        {
            if (x.Id.Equals(y.Id, StringComparison.CurrentCultureIgnoreCase) && x.RecordType.Equals(y.RecordType, StringComparison.CurrentCultureIgnoreCase))
                return true;

            return false;
        }

        public int GetHashCode(SyncRecordBase obj)
        {
            return (string.Format("{0}{1}", obj.RecordType, obj.Id)).GetHashCode();
        }
    }

    public class SyncRecordBaseComparerByRev : System.Collections.Generic.IEqualityComparer<SyncRecordBase>
    {
        public bool Equals(SyncRecordBase x, SyncRecordBase y)
        {
            // Same rule as the hash comparer with RevisionId in place of HashCode; RevisionId is
            // not serialized, so it matches only on values set locally.
            if (x.Id.Equals(y.Id, StringComparison.CurrentCultureIgnoreCase) && x.RecordType.Equals(y.RecordType, StringComparison.CurrentCultureIgnoreCase) && x.RevisionId.Equals(y.RevisionId, StringComparison.CurrentCultureIgnoreCase))
                return true;

            return false;
        }

        public int GetHashCode(SyncRecordBase obj)
        {
            return (string.Format("{0}{1}{2}", obj.RecordType, obj.Id, obj.RevisionId)).GetHashCode();
        }
    }

    public class SyncCollection
    {
        /// <summary>
        /// Deleted entries need only type, id and hash, so they use the base type, while changed
        /// ones carry the entity and filters.
        /// </summary>
        public List<SyncRecordBase> Deleted { get; set; }

        public List<SyncRecord> Changed { get; set; }

        public bool HasMoreChanges { get; set; }

        public String RevisionId { get; set; }
    }

    public class SyncRecord : SyncRecordBase
    {
        public object Entity { get; set; }

        public IDictionary<string, object> Filters { get; set; }
    }

    /// <summary>
    /// Identity of a synced record; RevisionId is marked JsonIgnore, so Newtonsoft.Json neither
    /// writes nor reads it and it stays local to the process that set it.
    /// </summary>
    public class SyncRecordBase
    {
        /// <summary>
        /// Record Type value
        /// </summary>
        public string RecordType { get; set; }

        /// <summary>
        /// Record ID Value
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Record Revision ID value.
        /// </summary>
        
        [Newtonsoft.Json.JsonIgnore]
        public string RevisionId { get; set; }

        /// <summary>
        /// Record Hash Code Value.
        /// </summary>
        public string HashCode { get; set; }
    }
    #region System Tests
    public class SystemTest
    {
        /// <summary>
        /// ODBCTests starts as an empty list so results can be added without a null check.
        /// </summary>
        public SystemTest()
        {
            ODBCTests = new List<SystemODBCTest>();
        }

        public string ComputerName { get; set; }

        public string OperatingSystem { get; set; }

        public string CustomerCode { get; set; }

        public bool Is_x64 { get; set; }

        public string CPUCount { get; set; }

        public string Total_Machine_Memory { get; set; }

        public string Available_RAM { get; set; }

        public string CPU_Usage { get; set; }

        public string MAS_Folder { get; set; }

        public string Mods { get; set; }

        public string BOI_Access { get; set; }

        public string PortalCompanyCount { get; set; }

        public List<SystemODBCTest> ODBCTests { get; set; }

        public string ConnectItVersion { get; set; }

        public string MASVersion { get; set; }

        public string PrintQueueCount { get; set; }

        public DateTime CurrentDateTime { get; set; }

        public string RecordPageSize { get; set; }

        public string ScratchData { get; set; }
    }

    /// <summary>
    /// Per-company test results, with every value, counts included, held as a string.
    /// </summary>
    public class SystemODBCTest
    {

        public string CompanyName { get; set; }

        public string Multibin { get; set; }

        public string ItemCount { get; set; }

        public string AliasCount { get; set; }

        public string SOCount { get; set; }

        public string POCount { get; set; }

        public string GL_BatchOptions { get; set; }

        public string GL_BatchActive { get; set; }
    }
    #endregion
}
