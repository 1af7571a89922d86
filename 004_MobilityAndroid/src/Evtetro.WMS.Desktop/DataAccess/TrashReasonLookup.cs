namespace Evtetro.WMS.Desktop.DataAccess
{
    /// <summary>
    /// A row of api/IMIssue/GetTrashReasonCodes (no field of it is read in this tree).
    /// </summary>
    public class TrashReasonLookup
    {
    }
}
