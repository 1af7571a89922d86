/*
 * Holds a GL account's key, raw text, description, update date and a separate time value.
 */
using System;

namespace Evtetro.WMS.Sync.Model
{
	public class GLAccount: BusinessStringEntityBase
	{
		public virtual string AccountKey { get; set; }
		public virtual string RawAccount { get; set; }
		public virtual string AccountDesc { get; set; }
		public DateTime DateUpdated{ get; set; }
		public double TimeUpdated{ get; set; }
	}
}
