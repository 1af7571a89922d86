// Stand-in for Xamarin.Forms (Core): the controls (labels, entries, buttons, images, menu and
// toolbar items, commands, accessibility names) with their properties, events and actions.
using System;
using System.IO;
using System.Windows.Input;

namespace Xamarin.Forms
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
		public string OldTextValue { get; }
		public string NewTextValue { get; }
	}

	public sealed class Command : ICommand
	{
		readonly Action<object> execute;
		readonly Func<object, bool> canExecute;

		/// <summary>
		/// This stub accepts a null execute and only fails when Execute is called, unlike
		/// Xamarin.Forms, which throws ArgumentNullException in the constructor.
		/// </summary>
		public Command (Action<object> execute) { this.execute = execute; }
		public Command (Action execute) : this (_ => execute ()) { }
		public Command (Action<object> execute, Func<object, bool> canExecute) : this (execute) { this.canExecute = canExecute; }
		public Command (Action execute, Func<bool> canExecute) : this (_ => execute (), _ => canExecute ()) { }

		public event EventHandler CanExecuteChanged;

		public bool CanExecute (object parameter) => canExecute == null || canExecute (parameter);
		public void Execute (object parameter) => execute (parameter);
		public void ChangeCanExecute () => CanExecuteChanged?.Invoke (this, EventArgs.Empty);
	}

	public static class AutomationProperties
	{
		public static readonly BindableProperty NameProperty = BindableProperty.CreateAttached ("Name", typeof (string), typeof (AutomationProperties));
		public static readonly BindableProperty IsInAccessibleTreeProperty = BindableProperty.CreateAttached ("IsInAccessibleTree", typeof (bool?), typeof (AutomationProperties));
		public static readonly BindableProperty LabeledByProperty = BindableProperty.CreateAttached ("LabeledBy", typeof (VisualElement), typeof (AutomationProperties));

		public static string GetName (BindableObject bindable) => (string) bindable.GetValue (NameProperty);
		public static void SetName (BindableObject bindable, string value) => bindable.SetValue (NameProperty, value);
		public static void SetIsInAccessibleTree (BindableObject bindable, bool? value) => bindable.SetValue (IsInAccessibleTreeProperty, value);
		public static void SetLabeledBy (BindableObject bindable, VisualElement value) => bindable.SetValue (LabeledByProperty, value);
	}

	public class Label : View
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create (nameof (Text), typeof (string), typeof (Label));
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create (nameof (TextColor), typeof (Color), typeof (Label), Color.Default);
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create (nameof (FontSize), typeof (double), typeof (Label), 14.0);

		public string Text { get => (string) GetValue (TextProperty); set => SetValue (TextProperty, value); }
		public Color TextColor { get => (Color) GetValue (TextColorProperty); set => SetValue (TextColorProperty, value); }
		public double FontSize { get => (double) GetValue (FontSizeProperty); set => SetValue (FontSizeProperty, value); }
		/// <summary>
		/// FontFamily, FontAttributes and LineBreakMode are plain properties in this stub, not
		/// bindable ones as in Xamarin.Forms, so setting them raises no PropertyChanged and they
		/// cannot be bound.
		/// </summary>
		public string FontFamily { get; set; }
		public FontAttributes FontAttributes { get; set; }
		public LineBreakMode LineBreakMode { get; set; } = LineBreakMode.WordWrap;
	}

	public abstract class InputView : View
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create (nameof (Text), typeof (string), typeof (InputView), null, BindingMode.TwoWay,
			(b, o, n) => ((InputView) b).TextChanged?.Invoke (b, new TextChangedEventArgs ((string) o, (string) n)));
		public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create (nameof (Placeholder), typeof (string), typeof (InputView));

		public string Text { get => (string) GetValue (TextProperty); set => SetValue (TextProperty, value); }
		public string Placeholder { get => (string) GetValue (PlaceholderProperty); set => SetValue (PlaceholderProperty, value); }
		public Keyboard Keyboard { get; set; } = Keyboard.Default;
		public int MaxLength { get; set; } = int.MaxValue;
		public Color TextColor { get; set; } = Color.Default;
		public double FontSize { get; set; } = 14;

		public event EventHandler<TextChangedEventArgs> TextChanged;
	}

	public class Entry : InputView
	{
		public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create (nameof (IsPassword), typeof (bool), typeof (Entry), false);

		public bool IsPassword { get => (bool) GetValue (IsPasswordProperty); set => SetValue (IsPasswordProperty, value); }
		public string FontFamily { get; set; }
		public int CursorPosition { get; set; }
		public int SelectionLength { get; set; }

		public event EventHandler Completed;

		// The return key on the soft keyboard (the host's "enter"): through the native editor when a renderer shows the entry.
		public void SendCompleted ()
		{
			if (ReturnKey != null)
				ReturnKey ();
			else
				RaiseCompleted ();
		}

		internal Action ReturnKey;

		internal void RaiseCompleted () => Completed?.Invoke (this, EventArgs.Empty);
	}

	public class SearchBar : InputView
	{
		public event EventHandler SearchButtonPressed;

		// The keyboard's search key (the host's "enter" on a search bar).
		public void OnSearchButtonPressed () => SearchButtonPressed?.Invoke (this, EventArgs.Empty);
	}

	public class Button : View
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create (nameof (Text), typeof (string), typeof (Button));
		public static readonly BindableProperty CommandProperty = BindableProperty.Create (nameof (Command), typeof (ICommand), typeof (Button), null, BindingMode.OneWay,
			(b, o, n) => ((Button) b).CommandChanged ((ICommand) o, (ICommand) n));

		public string Text { get => (string) GetValue (TextProperty); set => SetValue (TextProperty, value); }
		public ICommand Command { get => (ICommand) GetValue (CommandProperty); set => SetValue (CommandProperty, value); }
		/// <summary>
		/// CommandParameter is a plain property in this stub, so changing it does not recheck
		/// CanExecute or update IsEnabled, unlike Xamarin.Forms, where the bindable parameter
		/// triggers that recheck.
		/// </summary>
		public object CommandParameter { get; set; }
		public Color TextColor { get; set; } = Color.Default;
		public double FontSize { get; set; } = 14;
		public double BorderWidth { get; set; } = -1;
		public Color BorderColor { get; set; } = Color.Default;
		public int BorderRadius { get; set; }
		public FileImageSource Image { get; set; }

		public event EventHandler Clicked;

		void CommandChanged (ICommand old, ICommand command)
		{
			if (old != null)
				old.CanExecuteChanged -= OnCanExecuteChanged;
			if (command != null)
				command.CanExecuteChanged += OnCanExecuteChanged;
			OnCanExecuteChanged (command, EventArgs.Empty);
		}

		void OnCanExecuteChanged (object sender, EventArgs e) => IsEnabled = Command == null || Command.CanExecute (CommandParameter);

		// A tap on the button (the host's "tap").
		public void SendClicked ()
		{
			if (!IsEnabled)
				return;
			if (Command != null && Command.CanExecute (CommandParameter))
				Command.Execute (CommandParameter);
			Clicked?.Invoke (this, EventArgs.Empty);
		}
	}

	public abstract class ImageSource : Element
	{
		public static ImageSource FromFile (string file) => new FileImageSource { File = file };
		public static ImageSource FromStream (Func<Stream> stream) => new StreamImageSource { Stream = stream };

		public static implicit operator ImageSource (string source) => FromFile (source);
		public static implicit operator ImageSource (Uri uri) => new UriImageSource { Uri = uri };
	}

	public sealed class FileImageSource : ImageSource
	{
		public string File { get; set; }

		public static implicit operator FileImageSource (string file) => new FileImageSource { File = file };

		public override string ToString () => "File: " + File;
	}

	public sealed class StreamImageSource : ImageSource
	{
		public Func<Stream> Stream { get; set; }
	}

	public class Image : View
	{
		public static readonly BindableProperty SourceProperty = BindableProperty.Create (nameof (Source), typeof (ImageSource), typeof (Image));

		public ImageSource Source { get => (ImageSource) GetValue (SourceProperty); set => SetValue (SourceProperty, value); }
		public Aspect Aspect { get; set; }
	}

	public class ActivityIndicator : View
	{
		public bool IsRunning { get; set; }
		public Color Color { get; set; } = Color.Default;
	}

	public class BoxView : View
	{
		public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create (nameof (CornerRadius), typeof (CornerRadius), typeof (BoxView), default (CornerRadius));

		public CornerRadius CornerRadius { get => (CornerRadius) GetValue (CornerRadiusProperty); set => SetValue (CornerRadiusProperty, value); }
	}

	public class MenuItem : Element
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create (nameof (Text), typeof (string), typeof (MenuItem));

		public string Text { get => (string) GetValue (TextProperty); set => SetValue (TextProperty, value); }
		/// <summary>
		/// Command is a plain property in this stub, so MenuItem never subscribes to
		/// CanExecuteChanged and IsEnabled does not follow CanExecute, unlike Xamarin.Forms.
		/// </summary>
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }
		public ImageSource IconImageSource { get; set; }
		public FileImageSource Icon { get => IconImageSource as FileImageSource; set => IconImageSource = value; }
		public bool IsEnabled { get; set; } = true;

		public event EventHandler Clicked;

		// A tap on the item (the host's "tap").
		public void Activate ()
		{
			if (!IsEnabled)
				return;
			if (Command != null && Command.CanExecute (CommandParameter))
				Command.Execute (CommandParameter);
			Clicked?.Invoke (this, EventArgs.Empty);
		}
	}

	public class ToolbarItem : MenuItem
	{
		public ToolbarItemOrder Order { get; set; }
		public string Name { get => Text; set => Text = value; }
	}
}
