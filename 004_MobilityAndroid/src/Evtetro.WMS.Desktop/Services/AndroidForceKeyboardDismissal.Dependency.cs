// The keyboard dismissal service that the pages get through DependencyService.
[assembly: Xamarin.Forms.Dependency(typeof(Evtetro.WMS.Desktop.Services.AndroidForceKeyboardDismissalService))]
