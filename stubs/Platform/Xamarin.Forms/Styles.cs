// Stand-in for Xamarin.Forms (Core): fonts, styles and the other small values the app sets on its
// views (line breaks, separators, corner radii, list caching), image sources from a web address,
// renderers writing back to their element, and running work on the UI thread from async code.
using System;
using System.Threading.Tasks;
using Platform;

namespace Xamarin.Forms
{
	[Flags]
	public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }

	public enum LineBreakMode { NoWrap, WordWrap, CharacterWrap, HeadTruncation, TailTruncation, MiddleTruncation }

	public enum SeparatorVisibility { Default, None }

	public enum ListViewCachingStrategy { RetainElement = 0, RecycleElement = 1, RecycleElementAndDataTemplate = 3 }

	public struct Font
	{
		public Font (double fontSize) { FontSize = fontSize; }

		public double FontSize { get; }

		// The size a label has when nothing is set (the stand-in's Label.FontSize default).
		public static Font Default { get; } = new Font (14);
	}

	public struct CornerRadius
	{
		/// <summary>
		/// Only TopLeft is kept here; Xamarin.Forms also sets TopRight, BottomLeft and BottomRight
		/// from this constructor.
		/// </summary>
		public CornerRadius (double uniform) { TopLeft = uniform; }

		// The corners are all rounded alike.
		public double TopLeft { get; }

		public static implicit operator CornerRadius (double uniform) => new CornerRadius (uniform);
	}

	// A named style; nothing is drawn, so it only records what it is for.
	public sealed class Style
	{
		public Style (Type targetType) { TargetType = targetType; }
		public Type TargetType { get; }
	}

	public static partial class Device
	{
		public static class Styles
		{
			public static readonly Style SubtitleStyle = new Style (typeof (Label));
		}

		// Runs the action on the UI thread (at once when called there); the task ends when it has run.
		public static Task InvokeOnMainThreadAsync (Action action)
		{
			if (DeviceHost.IsUiThread) {
				action ();
				return Task.CompletedTask;
			}
			var done = new TaskCompletionSource<bool> (TaskCreationOptions.RunContinuationsAsynchronously);
			DeviceHost.Post (() => {
				try {
					action ();
					done.SetResult (true);
				} catch (Exception e) {
					done.SetException (e);
				}
			});
			return done.Task;
		}

		// Runs the async function on the UI thread; the task ends when the function's task has.
		public static async Task InvokeOnMainThreadAsync (Func<Task> funcTask)
		{
			Task task = null;
			await InvokeOnMainThreadAsync (() => { task = funcTask (); });
			await task;
		}
	}

	public sealed class UriImageSource : ImageSource
	{
		public Uri Uri { get; set; }
		public bool CachingEnabled { get; set; } = true;
		public TimeSpan CacheValidity { get; set; } = TimeSpan.FromDays (1);

		public override string ToString () => "Uri: " + Uri;
	}

	public interface IElementController
	{
		void SetValueFromRenderer (BindableProperty property, object value);
		void SetValueFromRenderer (BindablePropertyKey propertyKey, object value);
	}

	public abstract partial class Element : IElementController
	{
		void IElementController.SetValueFromRenderer (BindableProperty property, object value) => SetValue (property, value);
		void IElementController.SetValueFromRenderer (BindablePropertyKey propertyKey, object value)
		{
			// The renderer giving up or taking the focus moves the focus as Focus/Unfocus do.
			if (propertyKey == VisualElement.IsFocusedPropertyKey && this is VisualElement visual)
				_ = (bool) value ? visual.Focus () : Unfocused (visual);
			else
				SetValue (propertyKey, value);
		}

		static bool Unfocused (VisualElement visual)
		{
			visual.Unfocus ();
			return true;
		}
	}
}
