using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.ViewModels
{
    /// <summary>
    /// Speech settings page: lets the user hear the device's text to speech.
    /// </summary>
    public class TextToSpeechPage : ContentPage
    {
        private readonly Entry _text = new Entry { Text = "Mobility for WMS" };

        public TextToSpeechPage()
        {
            Title = "Speech";
            var speakButton = new Button { Text = "Speak" };
            // The entry's Text can be null once cleared, so it is turned into an empty string
            // before it is spoken.
            speakButton.Clicked += async (sender, e) => await DesktopClient.SpeakTextAsync(_text.Text.NullToEmptyString());
            Content = new StackLayout
            {
                Children = { new Label { Text = "Text to speak" }, _text, speakButton }
            };
        }
    }
}
