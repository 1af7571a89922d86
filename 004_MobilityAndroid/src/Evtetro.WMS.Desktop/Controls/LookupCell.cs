/*
 * Defines list cells that show a bold header over an indented detail line. Header, detail and
 * colour values are two-way bindable properties whose change callbacks write straight into labels
 * built by CreateCell, so the constructors build the layout before any value can arrive.
 * LookupCell adds a bottom row of two small accent-coloured option texts. NavigationLookupCell
 * wraps that layout with an end button that appears only for one Nav value and hands the cell's
 * binding context to a tap listener. ItemLookupCell can show an item image beside the text, loaded
 * from the configured web address when the header changes and the user's profile allows it, and
 * opened full-screen on tap.
 */
using System;
using System.Resources;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Controls
{
    /// <summary>
    /// A cell with a bold header, an indented detail and a bottom row of two micro-size option
    /// texts; CreateCell makes the labels and the property callbacks only update them.
    /// </summary>
    public class LookupCell : ViewCell
    {
        /// <summary>
        /// Subclasses and the assembly can reach these labels; every CreateCell call replaces all
        /// four with new instances.
        /// </summary>
        protected internal Label _Header;
        protected internal Label _Detail;
        protected internal Label _Opt1;
        protected internal Label _Opt2;
        /// <summary>
        /// Characters assumed to fit in one rendered row; GetPropertyHeight divides each line's
        /// length by it to count wrapped rows.
        /// </summary>
        private const int avgCharsInRow = 35;
        private const int defaultHeight = -1;
        private const int extraLineHeight = 20;

        /// <summary>
        /// Stored as a colour name string; HeaderTextColorPropertyChanged converts it and applies
        /// it to the header label.
        /// </summary>
        public string HeaderTextColor
        {
            get { return (string)GetValue(HeaderTextColorProperty); }
            set { SetValue(HeaderTextColorProperty, value); }
        }

        /// <summary>
        /// Unlike the header colour, this reads and writes the detail label's Color directly,
        /// bypassing DetailTextColorProperty, so whichever of the two was set last decides the
        /// label's colour.
        /// </summary>
        public Color DetailTextColor
        {
            get { return _Detail.TextColor; }
            set { _Detail.TextColor = value; }
        }


        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string Detail
        {
            get { return (string)GetValue(DetailProperty); }
            set { SetValue(DetailProperty, value); }
        }

        public string Opt1
        {
            get { return (string)GetValue(Opt1Property); }
            set { SetValue(Opt1Property, value); }
        }

        public string Opt2
        {
            get { return (string)GetValue(Opt2Property); }
            set { SetValue(Opt2Property, value); }
        }

        /// <summary>
        /// Callbacks run only when the stored value actually changes, so the empty default never
        /// reaches the labels; each casts the sender back to LookupCell and copies the string into
        /// its label.
        /// </summary>
        public static void HeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((LookupCell)bindable)._Header.Text = (string)newValue;
        }
        public static void DetailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LookupCell obj = (LookupCell)bindable;
            string value = (string)newValue;
            obj._Detail.Text = value;
        }
        public static void Opt1PropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((LookupCell)bindable)._Opt1.Text = (string)newValue;
        }
        public static void Opt2PropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((LookupCell)bindable)._Opt2.Text = (string)newValue;
        }
        /// <summary>
        /// Converts the name with ColorFromName, then makes the header bold when the name is
        /// non-empty and not "black" in any letter case. Example: "Red" sets the colour and bold;
        /// "BLACK" sets the colour only. Bold is only ever added here, and the header already
        /// starts bold.
        /// </summary>
        public static void HeaderTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LookupCell lookupCell = (LookupCell)bindable;
            lookupCell._Header.TextColor = ((string)newValue).ColorFromName();
            if (((object)newValue).NullToEmptyString() != "" && ((object)newValue).NullToEmptyString().ToLower() != "black")
                lookupCell._Header.FontAttributes = FontAttributes.Bold;
        }

        /// <summary>
        /// Same rule for the detail label, which starts at normal weight, so any non-black colour
        /// name turns it bold and nothing in this class turns it back.
        /// </summary>
        public static void DetailTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LookupCell lookupCell = (LookupCell)bindable;
            lookupCell._Detail.TextColor = ((string)newValue).ColorFromName();
            if (((object)newValue).NullToEmptyString() != "" && ((object)newValue).NullToEmptyString().ToLower() != "black")
                lookupCell._Detail.FontAttributes = FontAttributes.Bold;
        }

        /// <summary>
        /// Every property here defaults to an empty string and binds two-way unless a binding says
        /// otherwise.
        /// </summary>
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create("Header", typeof(string), typeof(LookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: HeaderPropertyChanged);

        public static readonly BindableProperty DetailProperty = BindableProperty.Create("Detail", typeof(string), typeof(LookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: DetailPropertyChanged);

        public static readonly BindableProperty Opt1Property = BindableProperty.Create("Opt1", typeof(string), typeof(LookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: Opt1PropertyChanged);

        public static readonly BindableProperty Opt2Property = BindableProperty.Create("Opt2", typeof(string), typeof(LookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: Opt2PropertyChanged);

        public static readonly BindableProperty HeaderTextColorProperty = BindableProperty.Create("HeaderTextColor", typeof(string), typeof(LookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: HeaderTextColorPropertyChanged);

        public static readonly BindableProperty DetailTextColorProperty = BindableProperty.Create("DetailTextColor", typeof(string), typeof(LookupCell),
           defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: DetailTextColorPropertyChanged);

        /// <summary>
        /// Named Label font sizes, resolved when each cell instance is created.
        /// </summary>
        private double _DefaultFontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
        private double _SmallFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
        private double _MicroFontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));

        /// <summary>
        /// Builds the layout at once; a subclass override of CreateCell is called here before the
        /// subclass constructor body has run.
        /// </summary>
        public LookupCell()
        {
            View = CreateCell();
        }

        /// <summary>
        /// Stacks top to bottom: the header, the detail indented inside its own stack, then a
        /// horizontal row with Opt1 at the start and Opt2 pushed to the end. Each call makes new
        /// labels and overwrites the fields, so callbacks update the most recently built layout.
        /// </summary>
        protected virtual View CreateCell()
        {
            var outterStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(5, 5, 5, 5),
                Spacing = 2
            };
            var headStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            this._Header = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                TextColor = Color.Default,
                FontFamily = DesktopClient.FontFamily,
            };
            this._Detail = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                Style = Device.Styles.SubtitleStyle,
                FontFamily = DesktopClient.FontFamily,
            };
            this._Opt1 = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                TextColor = Color.Accent,
                FontFamily = DesktopClient.FontFamily,
            };
            this._Opt2 = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                TextColor = Color.Accent,
                FontFamily = DesktopClient.FontFamily,
            };

            headStack.Children.Add(this._Opt1);
            headStack.Children.Add(this._Opt2);

            outterStack.Children.Add(this._Header);
            // The padded wrapper indents the detail 8 units relative to the header.
            var stackLayout = new StackLayout() { Padding = new Thickness(8, 0, 0, 0) };
            stackLayout.Children.Add(this._Detail);
            outterStack.Children.Add(stackLayout);

            // The option row goes last, under the detail.
            outterStack.Children.Add(headStack);
          
            return outterStack;
        }

        /// <summary>
        /// Estimates text height: each newline-separated line counts one row plus one per full
        /// avgCharsInRow characters, and each row takes fontSize plus a quarter for spacing.
        /// Example: lines of 70 and 10 characters at fontSize 16 give (1+2)+(1+0)=4 rows times 20,
        /// so 80. Null or empty text gives 0.
        /// </summary>
        private double GetPropertyHeight(string text, double fontSize)
        {
            var result = 0.0;
            if (!string.IsNullOrEmpty(text))
            {
                var charLines = 0;
                var splitted = text.Split('\n');
                for (int i = 0; i < splitted.Length; i++)
                {
                    charLines += 1 + (splitted[i].Length / avgCharsInRow);
                }
                result = charLines *
                    (
                        fontSize +
                        (fontSize / 4)
                     );
            }

            return result;
        }

    }

    /// <summary>
    /// A cell with a bold header, a gray indented detail and, when the user's profile allows, an
    /// item image on the left whose item code is the header text.
    /// </summary>
    public class ItemLookupCell : ViewCell
    {
        /// <summary>
        /// GetPropertyHeight here assumes 30 characters per row, narrower than LookupCell's 35.
        /// </summary>
        const int avgCharsInRow = 30;
        const int defaultHeight = -1;
        const int extraLineHeight = 20;
        protected internal Label _Header;
        protected internal Label _Detail;
        private double _DefaultFontSize;
        private double _SmallFontSize;
        private double _MicroFontSize;

        /// <summary>
        /// The image shown beside the text; the Image property can hide or replace it.
        /// </summary>
        private Image _imageView;

        public ItemLookupCell()
        {
            _DefaultFontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
            _SmallFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            _MicroFontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            // Must exist before CreateCell runs, because CreateCell places this instance in the
            // row.
            _imageView = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            View = CreateCell();
        }

        public Image Image
        {
            get { return _imageView; }
            // Null hides the current image before dropping it; a non-null value is made visible.
            // The row keeps whichever Image was in this field when CreateCell ran, so this setter
            // does not insert a replacement into the layout.
            set
            {
                if (value == null && _imageView != null)
                    _imageView.IsVisible = false;
                _imageView = value;
                if (_imageView != null)
                    _imageView.IsVisible = value != null;
            }
        }

        /// <summary>
        /// Starts LoadItemImageAsync without awaiting it, so the synchronous property callback that
        /// calls it returns straight away.
        /// </summary>
        public static void LoadItemImage(ItemLookupCell cell, string itemCode)
        {
            LoadItemImageAsync(cell, itemCode);
        }

        /// <summary>
        /// Requests a 50 by 50 image and, for a non-empty item code, sets its source from the
        /// item's image URI and adds a single-tap handler that opens that URI full-screen. Nothing
        /// is awaited outside the tap command, so the body completes before the task is returned.
        /// </summary>
        public static async Task LoadItemImageAsync(ItemLookupCell cell, string itemCode)
        {
            cell.Image.HeightRequest = 50;
            cell.Image.WidthRequest = 50;

            if (!string.IsNullOrEmpty(itemCode))
            {
                // A null web address falls back to localhost and a null port to 443; the builder
                // combines that https base with the item code.
                var imageUrlBuilder = new ItemImageUrlBuilder($"https://{ DeviceSettings.DefaultSetup.WebAddress ?? "localhost" }:{ DeviceSettings.DefaultSetup.Port ?? "443" }", itemCode);
                var uri = imageUrlBuilder.GetUri();
                // The TimeSpan passed here is one day.
                cell.Image.Source = SecuredUriImageSource.FromSecureUri(uri, true, new TimeSpan(1, 0, 0, 0, 0));

                // The tap pushes a full-screen page whose view model receives the same URI and the
                // main form's Navigation object.
                cell.Image.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1,
                    Command = new Command(async () =>
                    {
                        var fullScreenImagePage = new WMS.Native.FullScreenImagePage
                        {
                            BindingContext = new WMS.Native.TransformImageViewModel
                            {
                                ImageSource = uri,
                                Navigation = DesktopClient.Form.Navigation
                            }
                        };

                        await DesktopClient.Form.Navigation.PushAsync(fullScreenImagePage);
                    })
                });
            }
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string Detail
        {
            get { return (string)GetValue(DetailProperty); }
            set { SetValue(DetailProperty, value); }
        }

        /// <summary>
        /// Besides copying the text, treats the header as an item code: when the current user's
        /// profile allows auto-loading and the header is non-empty, it starts loading that item's
        /// image, and each further non-empty change loads again.
        /// </summary>
        public static void HeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ItemLookupCell cell = (ItemLookupCell)bindable;
            cell._Header.Text = (string)newValue;
            if (DeviceSettings.CurrentUser.WMSProfile.AllowAutoLoadItemImage && !string.IsNullOrEmpty(cell._Header.Text))
            {
                LoadItemImage(cell, cell._Header.Text);
            }
        }

        public static void DetailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ItemLookupCell obj = (ItemLookupCell)bindable;
            string value = (string)newValue;
            obj._Detail.Text = value;
        }

        /// <summary>
        /// Converts and applies the colour only; unlike LookupCell, font weight is left unchanged.
        /// </summary>
        public static void HeaderTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ItemLookupCell lookupCell = (ItemLookupCell)bindable;
            lookupCell._Header.TextColor = ((string)newValue).ColorFromName();
        }

        public static readonly BindableProperty HeaderProperty = BindableProperty.Create("Header", typeof(string), typeof(ItemLookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: HeaderPropertyChanged);

        public static readonly BindableProperty DetailProperty = BindableProperty.Create("Detail", typeof(string), typeof(ItemLookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: DetailPropertyChanged);

        public static readonly BindableProperty HeaderTextColorProperty = BindableProperty.Create("HeaderTextColor", typeof(string), typeof(ItemLookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: HeaderTextColorPropertyChanged);


        /// <summary>
        /// Builds a horizontal row: the image first when the profile allows it, then a vertical
        /// stack of the header and the 8-unit indented detail. If reading the profile throws,
        /// DesktopClient.TrackError records it and the row is built without the image.
        /// </summary>
        protected virtual View CreateCell()
        {
            var outterStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(5, 5, 5, 5),
                Spacing = 2
            };
            var outterHorizontalStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2
            };
            _Header = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontFamily = DesktopClient.FontFamily,
            };
            _Detail = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                Style = Device.Styles.SubtitleStyle,
                FontFamily = DesktopClient.FontFamily,
                TextColor = Color.Gray,
            };

            outterStack.Children.Add(_Header);
            var stackLayout = new StackLayout() { Padding = new Thickness(8, 0, 0, 0) };
            stackLayout.Children.Add(_Detail);
            outterStack.Children.Add(stackLayout);

            try
            {
                if (DeviceSettings.CurrentUser.WMSProfile.AllowAutoLoadItemImage)
                {
                    outterHorizontalStack.Children.Add(_imageView);
                }
            }
            catch (Exception ex)
            {
                DesktopClient.TrackError(ex, "ItemLookupCell", "CreateCell()");
            }

            outterHorizontalStack.Children.Add(outterStack);
           
            return outterHorizontalStack;
        }

        /// <summary>
        /// Same estimate as LookupCell at 30 characters per row. Example: "hello\n" splits into
        /// "hello" and an empty string, so a trailing newline still counts as a row; at fontSize 14
        /// that is 2 times 17.5, giving 35.
        /// </summary>
        private double GetPropertyHeight(string text, double fontSize)
        {
            var result = 0.0;
            if (text.NullToEmptyString().Length > 0)
            {
                var charLines = 0;
                var splitted = text.Split('\n');
                for (int i = 0; i < splitted.Length; i++)
                {
                    charLines += 1 + (splitted[i].Length / avgCharsInRow);
                }
                result = charLines *
                    (
                        fontSize +
                        (fontSize / 4)
                     );
            }

            return result;
        }
    }

    /// <summary>
    /// A LookupCell that also keeps the delete and edit handlers given at construction; its layout
    /// is LookupCell's own.
    /// </summary>
    public class ReviewLookupCell : LookupCell
    {
        EventHandler<ItemTappedEventArgs> _deleteAction;
        EventHandler<ItemTappedEventArgs> _editAction;

        public ReviewLookupCell(EventHandler<ItemTappedEventArgs> deleteAction, EventHandler<ItemTappedEventArgs> editAction)
            :base()
        {
            _deleteAction = deleteAction;
            _editAction = editAction;
        }
    }

    /// <summary>
    /// Wraps LookupCell's layout in a horizontal row and, unless the mode is Never, adds an end
    /// button that stays hidden until Nav gets its one matching value; clicking it passes the
    /// cell's binding context to the listener.
    /// </summary>
    public class NavigationLookupCell : LookupCell
    {
        EventHandler<ItemTappedEventArgs> TappedListener;

        /// <summary>
        /// Always and DependsOn both add the button in CreateCell; Never adds none.
        /// </summary>
        public enum NavigationMode : byte { Never, Always, DependsOn }
        NavigationMode _NavMode;

        public NavigationMode Navigation { get { return _NavMode; } }

        protected internal Button _NavButton;

        public string Nav
        {
            get { return (string)GetValue(NavProperty); }
            set { SetValue(NavProperty, value); }
        }

        /// <summary>
        /// Only the exact string " 〉", leading space included, shows and enables the button with
        /// the forward image; any other value, including a later change away from it, leaves the
        /// button as it was.
        /// </summary>
        public static void NavPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            NavigationLookupCell navLookupCell = (NavigationLookupCell)bindable;
            if (" 〉".Equals((string)newValue))
            {
                navLookupCell._NavButton.Image = "forward.png";
                navLookupCell._NavButton.IsVisible = true;
                navLookupCell._NavButton.IsEnabled = true;
            }
        }

        public static readonly BindableProperty NavProperty = BindableProperty.Create("Nav", typeof(string), typeof(NavigationLookupCell),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: NavPropertyChanged);

        /// <summary>
        /// The base constructor already ran this override while _NavMode still held its default,
        /// Never, so that first layout has no button. Setting the mode first and then building
        /// again replaces View and the label fields with a layout that follows the mode.
        /// </summary>
        public NavigationLookupCell(EventHandler<ItemTappedEventArgs> listener, NavigationMode mode)
        {
            _NavMode = mode;
            // Adding a null listener leaves TappedListener null, and Button_Click then does
            // nothing.
            TappedListener += listener;
            View = CreateCell();
        }

        /// <summary>
        /// Takes LookupCell's text block, stretches it across the row, then appends the button
        /// according to the mode.
        /// </summary>
        protected override View CreateCell()
        {

            var outterStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(5, 5, 5, 5),
            };

            View nestedStuff = base.CreateCell();
            nestedStuff.HorizontalOptions = LayoutOptions.FillAndExpand;
            outterStack.Children.Add(nestedStuff);

            switch (Navigation)
            {
                case NavigationMode.Always:
                    AddNavigationButton(outterStack);
                    break;

                case NavigationMode.DependsOn:
                    AddNavigationButton(outterStack);
                    break;

                case NavigationMode.Never:
                default:
                    break;
            }

            return outterStack;
        }

        void AddNavigationButton(StackLayout parent)
        {
            // Starts hidden and disabled, with a fixed width of 60; NavPropertyChanged is the only
            // place that reveals it.
            Button button = new Button
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,
                IsEnabled = false,
                BackgroundColor = Color.Silver,
                Command = new Command(() => Button_Click(this, EventArgs.Empty)),
                MinimumWidthRequest = 60,
                WidthRequest = 60,
            };


            // Kept so NavPropertyChanged can reveal it; each build stores its newest button here.
            _NavButton = button;
            parent.Children.Add(button);
        }

        /// <summary>
        /// Reports the click as an ItemTappedEventArgs with no group and the cell's BindingContext
        /// as the item, sent from this cell.
        /// </summary>
        void Button_Click(object sender, EventArgs ev)
        {
            if (TappedListener != null)
                TappedListener.Invoke(this, new ItemTappedEventArgs(null, this.BindingContext));
        }
    }
}
