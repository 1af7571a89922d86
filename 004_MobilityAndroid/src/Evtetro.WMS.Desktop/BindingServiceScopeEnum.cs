namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Scope for binding service
	/// </summary>
	public enum BindingServiceScopeEnum
	{
		/// <summary>
		/// Numbers are set explicitly, so reordering members leaves them unchanged.
		/// </summary>
		Code = 0,
		Details = 1,
		Optional2 = 2,
		Optional3 = 3,
		Seek = 4,
	}
}
