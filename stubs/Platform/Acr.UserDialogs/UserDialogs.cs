// Stand-in for Acr.UserDialogs: toasts are printed by the device; loading, confirmations and
// prompts are dialogs on the host screen (Platform.DeviceHost) that wait for the user's answer.
using System;
using System.Threading;
using System.Threading.Tasks;
using Platform;

namespace Acr.UserDialogs
{
	public enum InputType { Default, Name, Number, DecimalNumber, Email, Phone, Url, Password, NumericPassword }

	public class PromptConfig
	{
		public string Title { get; set; }
		public string Message { get; set; }
		public string Placeholder { get; set; }
		public string Text { get; set; }
		public InputType InputType { get; set; }
		public string OkText { get; set; } = "Ok";
		public string CancelText { get; set; } = "Cancel";

		public PromptConfig SetTitle (string title) { Title = title; return this; }
		public PromptConfig SetPlaceholder (string placeholder) { Placeholder = placeholder; return this; }
		public PromptConfig SetInputMode (InputType inputType) { InputType = inputType; return this; }
	}

	public class PromptResult
	{
		public PromptResult (bool ok, string text) { Ok = ok; Text = text; }
		public bool Ok { get; }
		public string Text { get; }
	}

	public interface IUserDialogs
	{
		IDisposable Toast (string message, TimeSpan? dismissTimer = null);
		void ShowLoading (string title = null);
		void HideLoading ();
		Task<bool> ConfirmAsync (string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
		Task<PromptResult> PromptAsync (PromptConfig config, CancellationToken? cancelToken = null);
	}

	public class UserDialogs : IUserDialogs
	{
		public static IUserDialogs Instance { get; set; } = new UserDialogs ();

		public static void Init (global::Android.App.Activity activity) { }

		Dialog loading;

		public IDisposable Toast (string message, TimeSpan? dismissTimer = null)
		{
			DeviceHost.Print ("[toast] " + message);
			return new Shown ();
		}

		// The loading screen is a dialog without buttons until HideLoading closes it.
		public void ShowLoading (string title = null)
		{
			HideLoading ();
			loading = DeviceHost.OpenDialog ("Loading", title ?? "Loading");
		}

		public void HideLoading ()
		{
			loading?.Answer.TrySetResult (null);
			loading = null;
		}

		public async Task<bool> ConfirmAsync (string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
		{
			okText = okText ?? "Ok";
			var dialog = DeviceHost.OpenDialog (title, message, okText, cancelText ?? "Cancel");
			using (cancelToken?.Register (() => dialog.Answer.TrySetResult (null)))
				return await dialog.Answer.Task == okText;
		}

		// A prompt is a dialog with a text field: the host's "type" fills Input, "answer" presses a button.
		public async Task<PromptResult> PromptAsync (PromptConfig config, CancellationToken? cancelToken = null)
		{
			var dialog = DeviceHost.OpenDialog (config.Title, config.Message ?? config.Placeholder, config.OkText, config.CancelText);
			dialog.Input = config.Text ?? "";
			using (cancelToken?.Register (() => dialog.Answer.TrySetResult (null))) {
				bool ok = await dialog.Answer.Task == config.OkText;
				return new PromptResult (ok, dialog.Input);
			}
		}

		// A printed toast has nothing left to dismiss.
		sealed class Shown : IDisposable
		{
			public void Dispose () { }
		}
	}
}
