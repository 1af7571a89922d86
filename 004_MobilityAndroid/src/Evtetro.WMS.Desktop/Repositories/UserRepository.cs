/*
 * Keeps the user list in one static field shared by all callers; assigning Items swaps the whole
 * list.
 */
namespace Evtetro.WMS.Desktop.Repositories
{
	using System.Collections.Generic;
	using Evtetro.WMS.Desktop.DataAccess;

	public static class UserRepository
	{
		private static List<WMSUser> _users = new List<WMSUser>();
		public static List<WMSUser> Items
		{
			get { return _users; }
			set { _users = value; }
		}
	}
}
