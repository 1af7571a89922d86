/*
 * Holds one variable entry tied to a mod through ModId, with its prompt, value and name, stored as
 * an IBusinessEntity keyed by ID.
 */
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.Common.Model
{
    public class ModVariable : IBusinessEntity
    {
        public int ID { get; set; }
        public int ModId { get; set; }
        public string PromptString { get; set; }
        public string VariableString { get; set; }
        public string VariableName { get; set; }
    }
}
