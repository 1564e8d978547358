// Stand-in for Xamarin.AndroidX.Core: ContextCompat.GetColor reads values/colors.xml, and
// WindowInsetsCompat.Type names the system bars' inset types.
using Android.Content;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }
}

namespace AndroidX.Core.View
{
    public class WindowInsetsCompat
    {
        public static class Type
        {
            const int StatusBars = 1, NavigationBars = 2, CaptionBar = 4;

            public static int SystemBars() => StatusBars | NavigationBars | CaptionBar;
        }
    }
}
