/*
 * Describes a modification record for a company and program, with its variables and flags for the
 * desktop, iOS and Android platforms. ToString builds a one-line dump of every public property
 * through reflection and caches the property list on its first call.
 */
using Evtetro.Common.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class Modification : IBusinessStringEntity
    {
        /// <summary>
        /// Filled lazily by ToString and cached per instance; GetType returns the runtime type, so
        /// a subclass's extra properties are listed too.
        /// </summary>
        private PropertyInfo[] _PropertyInfos = null;

        public Modification()
        {
            // Starting with an empty list lets callers add variables without a null check, though
            // the setter can still replace it with null.
            ModVariables = new List<ModVariable>();
        }

        public string ID { get; set; }
        public int ModId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CompanyCode { get; set; }
        public string ProgramCode { get; set; }
        public string KeyName { get; set; }
        public List<ModVariable> ModVariables { get; set; }
        public bool IsForDesktop { get; set; }
        public bool IsForIOS { get; set; }
        public bool IsForAndroid { get; set; }

        public override string ToString()
        {
            if (this._PropertyInfos == null)
            {
                this._PropertyInfos = this.GetType().GetProperties();
            }

            StringBuilder sb = new StringBuilder();
            foreach (var info in this._PropertyInfos)
            {
                // A null property prints as (null); ModVariables prints the list's type name, not
                // its items, because List does not override ToString.
                var value = info.GetValue(this, null) ?? "(null)";
                sb.Append("  " + info.Name + ": " + value.ToString() + "  ");
            }
            return sb.ToString();
        }
    }
}
