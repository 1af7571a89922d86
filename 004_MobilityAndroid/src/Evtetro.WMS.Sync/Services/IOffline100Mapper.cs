using System;
using System.Threading.Tasks;

namespace Evtetro.WMS.Sync.Services
{
	/// <summary>
	/// Interface for Offline100 Mapper
	/// </summary>
	public interface IOffline100Mapper
	{
		/// <summary>
		/// T appears only in the return type, so callers must state it; body defaults to null.
		/// </summary>
		Task<T> MapRequestAsync<T>(Uri uri, object body = null);
	}
}
