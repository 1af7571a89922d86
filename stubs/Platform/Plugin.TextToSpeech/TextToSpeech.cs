// Stand-in for Plugin.TextToSpeech: the device has no speaker here, what it would say is printed.
using System.Threading.Tasks;

namespace Plugin.TextToSpeech
{
	public interface ITextToSpeech
	{
		Task Speak (string text);
	}

	public static class CrossTextToSpeech
	{
		public static ITextToSpeech Current { get; } = new Speaker ();

		sealed class Speaker : ITextToSpeech
		{
			public Task Speak (string text)
			{
				global::Platform.DeviceHost.Print ("[speech] " + text);
				return Task.CompletedTask;
			}
		}
	}
}
