// Stand-in for Plugin.CurrentActivity: remembers the activity the app hands it in Init.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
	public interface ICurrentActivity
	{
		Activity Activity { get; set; }
		void Init (Activity activity, Bundle bundle);
	}

	public static class CrossCurrentActivity
	{
		public static ICurrentActivity Current { get; } = new CurrentActivityImplementation ();
	}

	class CurrentActivityImplementation : ICurrentActivity
	{
		public Activity Activity { get; set; }
		public void Init (Activity activity, Bundle bundle) => Activity = activity;
	}
}
