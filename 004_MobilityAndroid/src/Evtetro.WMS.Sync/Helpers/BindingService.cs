namespace Evtetro.WMS.Sync.Helpers
{
    /// <summary>
    /// Scope for binding service
    /// </summary>
    public enum BindingServiceScopeEnum
    {
		/// <summary>
		/// Code Scope
		/// </summary>
		Code,
		
		/// <summary>
		/// Details Scope
		/// </summary>
		Details,

		/// <summary>
		/// Optional2 Scope
		/// </summary>
		Optional2,

		/// <summary>
		/// Optional3 Scope
		/// </summary>
		Optional3
	}
}
