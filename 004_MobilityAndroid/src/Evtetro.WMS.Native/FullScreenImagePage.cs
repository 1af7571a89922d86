using System.ComponentModel;
using Xamarin.Forms;

namespace Evtetro.WMS.Native
{
    /// <summary>
    /// Shows an image (item picture, scanned image) over the whole screen; a tap returns to the previous page.
    /// </summary>
    public class FullScreenImagePage : ContentPage
    {
        public FullScreenImagePage()
        {
            var image = new Image { Aspect = Aspect.AspectFit };
            // The binding is by name, so the BindingContext must be a TransformImageViewModel for
            // the image to show.
            image.SetBinding(Image.SourceProperty, nameof(TransformImageViewModel.ImageSource));

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // The page pops with the view model's Navigation when it is set, and otherwise with
            // the page's own navigation. It also falls back when the context is not a
            // TransformImageViewModel.
            tap.Tapped += async (sender, e) => await ((BindingContext as TransformImageViewModel)?.Navigation ?? Navigation).PopAsync();
            image.GestureRecognizers.Add(tap);

            Content = image;
        }
    }

    /// <summary>
    /// Binding context of FullScreenImagePage: the image and the navigation to return with.
    /// </summary>
    public class TransformImageViewModel : INotifyPropertyChanged
    {
        private ImageSource _imageSource;

        public event PropertyChangedEventHandler PropertyChanged;

        public ImageSource ImageSource
        {
            get { return _imageSource; }
            set
            {
                _imageSource = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ImageSource)));
            }
        }

        public INavigation Navigation { get; set; }
    }
}
