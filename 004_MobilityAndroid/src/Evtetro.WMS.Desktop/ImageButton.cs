/*
 * Builds a tappable tile control: a StackLayout holding a twelve-row grid, with an image in the
 * top seven rows, a text label in the bottom five, and a count badge laid over the whole grid at
 * the top right. Setting Command adds a tap recognizer to the image that flashes its background,
 * waits 200 ms, then runs the command. BadgeCommand adds a tap recognizer to the badge that only
 * runs when the badge count is above zero. Text, Enabled and the badge properties pass through to
 * the inner views and also update the control's accessibility name. A bindable BadgeText property
 * copies bound values into the badge through its change callback.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;



namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Holds nothing but a settable Visible flag; it has no behavior of its own.
    /// </summary>
    public class VirtKeyboard
    {
        public VirtKeyboard()
        {

        }
         
        public bool Visible { get; set; }
    }

    public class EvtetroImageButton : StackLayout
    {

        private Badge _badge;
        private Grid _grid;
        private Label _label = new Label();
        private Image _image = new Image();
        /// <summary>
        /// Default label color, applied when the label is created in the constructor.
        /// </summary>
        private Xamarin.Forms.Color _textColor = Xamarin.Forms.Color.FromHex("#2288ff");
        private Command _command;
        private Command _badgeCommand;

        public EvtetroImageButton()
        {
             
            Padding = new Thickness(10, 0, 10, 0);

            // Twelve equal star rows let the child row spans below split the height in proportion:
            // seven rows (7/12) for the image and five (5/12) for the label.
            _grid = new Xamarin.Forms.Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },

                ColumnDefinitions =
                {
                     new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                }
            };

            // Replaces the label created by the field initializer; the font is Micro on phones and
            // Medium on other devices.
            _label = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Micro : NamedSize.Medium, typeof(Xamarin.Forms.Label)),
                TextColor = _textColor,
                FontFamily = DesktopClient.FontFamily,
                };

            _image = new Image
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Aspect = Aspect.AspectFit
            };

            // When either inner view gets focus, the focus moves to the whole tile, so the tile is
            // the element that holds it.
            _image.Focused += _image_Focused;
            _label.Focused += _image_Focused;

            // Uses a named font one step larger than the label's: Medium on phones, Large
            // elsewhere.
            _badge = new Badge(26, Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Medium : NamedSize.Large, typeof(Xamarin.Forms.Label)))
            {
                HorizontalOptions = Xamarin.Forms.LayoutOptions.End,
                VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
            };

            // The arguments are left, right, top, bottom: column 0, with rows 7 to 11 for the
            // label and rows 0 to 6 for the image.
            _grid.Children.Add(_label, 0, 1, 7, 12);
            _grid.Children.Add(_image, 0, 1, 0, 7);

            // Spans all twelve rows and is added last, so it is drawn over the image and label;
            // its End/Start options pin it to the top right.
            _grid.Children.Add(_badge, 0, 1, 0, 12);

            Children.Add(_grid);

            // The inner views are hidden from assistive tools, so the tile is read as one element
            // whose name comes from Text and Enabled.
            AutomationProperties.SetIsInAccessibleTree(_image, false);

            AutomationProperties.SetIsInAccessibleTree(_label, false);
            AutomationProperties.SetIsInAccessibleTree(this, true);
        }

        private void _image_Focused(object sender, FocusEventArgs e)
        {
            Focus();
        }

        public Command Command
        {
            get
            {
                return _command;
            }

            set
            {

                _command = value;

                // A null command attaches no recognizer; the tap handler reads _command when
                // tapped, not the value that was set here.
                if (_image != null && _command != null)
                {
                    _image.GestureRecognizers.Add(new TapGestureRecognizer()
                    {
                        NumberOfTapsRequired = 1,
                        Command = new Command(
                        async () =>
                        {
                            // A brown flash for 200 ms gives tap feedback before the command runs
                            // with a null parameter.
                            _image.BackgroundColor = Xamarin.Forms.Color.Brown;
                            await Task.Delay(200);
                            _image.BackgroundColor = Xamarin.Forms.Color.Transparent;
                            _command.Execute(null);
                        },
                        () =>
                        {
                            // Always allowed here; the tap is blocked through the image's
                            // IsEnabled in Enabled, not through this check.
                            return true;
                        })
                    });
                }
            }
        }

        public Command BadgeCommand
        {
            get
            {
                return _badgeCommand;
            }

            set
            {

                _badgeCommand = value;

                if (_badgeCommand != null)
                {
                    // The badge tap can run only while BadgeCommandCanExecute returns true, which
                    // means the count is above zero.
                    _badge.GestureRecognizers.Add(new TapGestureRecognizer()
                    {
                        NumberOfTapsRequired = 1,
                        Command = new Command(
                        () =>
                        {
                            _badgeCommand.Execute(null);
                        },
                        () => BadgeCommandCanExecute())

                    });
                }
            }
        }

        public string Text
        {
            get { return _label.Text; }
            set
            {
                _label.Text = value;

                // The accessibility name turns "..." into " folder" and adds " Button", e.g.
                // "Open..." becomes "Open folder Button". Setting Enabled later replaces this name
                // with the plain label text.
                AutomationProperties.SetName(this, value.Replace("...", " folder") + " Button");
            }
        }

        public ImageSource Source
        {
            get { return _image.Source; }
            set
            {
                _image.Source = value;
            }
        }

        public Xamarin.Forms.Color TextColor
        {
            get { return _label.TextColor; }
            set { _label.TextColor = value; }
        }

        public double FontSize
        {
            get { return _label.FontSize; }
            set { _label.FontSize = value; }
        }

        /// <summary>
        /// Hides the base member. When disabled, the image is dimmed to 0.3 opacity and the
        /// accessibility name gets " unavailable", e.g. "Pick" becomes "Pick unavailable".
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return IsEnabled;
            }
            set
            {
                IsEnabled = value;

                _image.IsEnabled = value;
                _image.Opacity = value ? 1 : .3;

                if (!value)
                {
                    AutomationProperties.SetName(this, _label.Text + " unavailable");
                }
                else
                {
                    AutomationProperties.SetName(this, _label.Text);
                }
            }
        }

        /// <summary>
        /// The badge stores the count as a string: the setter formats the number and the getter
        /// parses it back with ToInt32.
        /// </summary>
        public int BadgeText
        {
            get { return _badge.Text.ToInt32(); }
            set { _badge.Text = value.ToString(); }
        }

        public Xamarin.Forms.Color BadgeColor
        {
            get { return _badge.BoxColor; }
            set { _badge.BoxColor = value; }
        }

        /// <summary>
        /// Defaults to 0 and binds one way; each change goes through BadgeTextPropertyChanged into
        /// the BadgeText property, which keeps its value in the badge and not in this bindable
        /// property.
        /// </summary>
        public static readonly BindableProperty BadgeTextProperty =
            BindableProperty.Create(
              propertyName: "BadgeText",
              returnType: typeof(int),
              declaringType: typeof(EvtetroImageButton),
              defaultValue: 0,//default value you wish to give your control's property
              defaultBindingMode: BindingMode.OneWay,
              propertyChanged: BadgeTextPropertyChanged
            );

        /// <summary>
        /// The bound value must be an int on an EvtetroImageButton; the casts fail for any other
        /// type.
        /// </summary>
        public static void BadgeTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((EvtetroImageButton)bindable).BadgeText = (Int32)newValue;
        }
        /// <summary>
        /// Serves as the can-execute check for the badge tap.
        /// </summary>
        private bool BadgeCommandCanExecute()
        {
            return BadgeText > 0;
        }
    }
}
