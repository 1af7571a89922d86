// Stand-in for the Xamarin.Forms.Platform.Android renderers that the app subclasses (label, list view,
// page, box, date picker, view cell, plain view), its image source handlers and Color.ToAndroid. Each
// renderer keeps a native control (without pixels) in step with its element; the date picker's renderer
// opens a DatePickerDialog on the host screen when its element gets the focus.
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AColor = global::Android.Graphics.Color;
using AContext = global::Android.Content.Context;
using AView = global::Android.Views.View;
using Bitmap = global::Android.Graphics.Bitmap;
using BitmapFactory = global::Android.Graphics.BitmapFactory;
using DatePickerDialog = global::Android.App.DatePickerDialog;
using EditText = global::Android.Widget.EditText;
using TextView = global::Android.Widget.TextView;
using ViewGroup = global::Android.Views.ViewGroup;

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>
	/// Makes each renderer's native control when it first gets an element and keeps it when the
	/// element is replaced, copying the element's text or formatted date into it and updating it
	/// when that property changes. The date picker's renderer opens a dialog on focus unless one is
	/// already showing, writes the picked date back and unfocuses the picker when the dialog
	/// closes; subclasses can supply the dialog through CreateDatePickerDialog. The image handlers
	/// read the bytes from a file, a stream or a download and decode them, giving null for a source
	/// of another kind or one with no file, stream or URI.
	/// </summary>
	public class ViewRenderer : ViewRenderer<View, AView>
	{
		public ViewRenderer () { }
		public ViewRenderer (AContext context) : base (context) { }
	}

	public class LabelRenderer : ViewRenderer<Label, TextView>
	{
		public LabelRenderer () { }
		public LabelRenderer (AContext context) : base (context) { }

		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new TextView (Context));
			Control.Text = e.NewElement.Text;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == nameof (Label.Text) && Control != null)
				Control.Text = Element.Text;
		}
	}

	public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
	{
		public ListViewRenderer () { }
		public ListViewRenderer (AContext context) : base (context) { }

		protected override void OnElementChanged (ElementChangedEventArgs<ListView> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.ListView (Context));
		}
	}

	public class PageRenderer : VisualElementRenderer<Page>
	{
		public PageRenderer () { }
		public PageRenderer (AContext context) : base (context) { }
	}

	public class BoxRenderer : VisualElementRenderer<BoxView>
	{
		public BoxRenderer (AContext context) : base (context) { }
	}

	public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
	{
		DatePickerDialog dialog;

		public DatePickerRenderer (AContext context) : base (context) { }

		protected override void OnElementChanged (ElementChangedEventArgs<DatePicker> e)
		{
			base.OnElementChanged (e);
			if (e.OldElement != null)
				e.OldElement.Focused -= OnFocused;
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new EditText (Context));
			Control.Text = e.NewElement.Date.ToString (e.NewElement.Format);
			e.NewElement.Focused += OnFocused;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == nameof (DatePicker.Date) && Control != null)
				Control.Text = Element.Date.ToString (Element.Format);
		}

		// Android counts months from 0; closing the dialog takes the focus from the picker.
		void OnFocused (object sender, FocusEventArgs e)
		{
			if (dialog != null && dialog.IsShowing)
				return;
			var date = Element.Date;
			dialog = CreateDatePickerDialog (date.Year, date.Month - 1, date.Day);
			dialog.DismissEvent += (s, a) => Element?.Unfocus ();
			dialog.Show ();
		}

		protected virtual DatePickerDialog CreateDatePickerDialog (int year, int month, int day) =>
			new DatePickerDialog (Context, (o, e) => Element.Date = e.Date, year, month, day);
	}

	public class CellRenderer
	{
		public AView GetCell (Cell item, AView convertView, ViewGroup parent, AContext context) => GetCellCore (item, convertView, parent, context);

		protected virtual AView GetCellCore (Cell item, AView convertView, ViewGroup parent, AContext context) => new global::Android.Widget.LinearLayout (context);
	}

	// The row of a view cell: a container that holds the cell's view.
	public class ViewCellRenderer : CellRenderer { }

	public interface IImageSourceHandler
	{
		Task<Bitmap> LoadImageAsync (ImageSource imagesource, AContext context, CancellationToken cancelationToken = default);
	}

	public sealed class FileImageSourceHandler : IImageSourceHandler
	{
		public async Task<Bitmap> LoadImageAsync (ImageSource imagesource, AContext context, CancellationToken cancelationToken = default) =>
			imagesource is FileImageSource file && File.Exists (file.File) ? await Decode (await File.ReadAllBytesAsync (file.File, cancelationToken)) : null;

		internal static Task<Bitmap> Decode (byte [] bytes) => BitmapFactory.DecodeByteArrayAsync (bytes, 0, bytes.Length);
	}

	public sealed class StreamImagesourceHandler : IImageSourceHandler
	{
		public async Task<Bitmap> LoadImageAsync (ImageSource imagesource, AContext context, CancellationToken cancelationToken = default)
		{
			if (!(imagesource is StreamImageSource source) || source.Stream == null)
				return null;
			using (var stream = source.Stream ())
			using (var bytes = new MemoryStream ()) {
				await stream.CopyToAsync (bytes, cancelationToken);
				return await FileImageSourceHandler.Decode (bytes.ToArray ());
			}
		}
	}

	public sealed class ImageLoaderSourceHandler : IImageSourceHandler
	{
		public async Task<Bitmap> LoadImageAsync (ImageSource imagesource, AContext context, CancellationToken cancelationToken = default)
		{
			if (!(imagesource is UriImageSource source) || source.Uri == null)
				return null;
			using (var client = new HttpClient ())
				return await FileImageSourceHandler.Decode (await client.GetByteArrayAsync (source.Uri, cancelationToken));
		}
	}

	public static class ColorExtensions
	{
		public static AColor ToAndroid (this Color self) =>
			self == Color.Default ? default : new AColor ((int) (self.R * 255), (int) (self.G * 255), (int) (self.B * 255), (int) (self.A * 255));
	}
}
