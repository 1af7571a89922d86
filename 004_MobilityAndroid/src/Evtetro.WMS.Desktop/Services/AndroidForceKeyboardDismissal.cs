/*
 * Hides the Android soft keyboard for the view that currently has focus in the current activity.
 */
using Android.Content;
using Android.Views.InputMethods;
using Evtetro.WMS.Desktop.Interfaces;
using Android.App;

using Plugin.CurrentActivity;


namespace Evtetro.WMS.Desktop.Services {
  public class AndroidForceKeyboardDismissalService : IForceKeyboardDismissalService {
    public void DismissKeyboard() {
      var activity = CrossCurrentActivity.Current.Activity;
      if (activity != null) {
        var mgr = InputMethodManager.FromContext(activity);
        if (activity?.CurrentFocus != null) {
          var windowToken = activity.CurrentFocus.WindowToken;
          // If there is no activity, focused view or window token, the call does nothing.
          if (windowToken != null) {
            mgr.HideSoftInputFromWindow(windowToken, HideSoftInputFlags.None);
          }
        }
      }

    }
    }
}
