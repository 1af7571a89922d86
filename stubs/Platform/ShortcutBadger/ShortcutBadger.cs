// Stand-in for XamarinShortcutBadger: the app imports the namespace but calls nothing from it.
namespace XamarinShortcutBadger { internal sealed class NamespacePlaceholder { } }
