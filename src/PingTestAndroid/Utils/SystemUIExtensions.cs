/*
 * Window helpers: one hides the status and navigation bars so that a swipe shows them only
 * briefly, and the other adds each given flag to a window in turn.
 */
using Android.Views;
using AndroidX.Core.View;

namespace PingTestAndroid.Utils
{
    public static class SystemUIExtensions
    {
        public static void HideSystemBars(this View windowDecor)
        {
            IWindowInsetsController controller = windowDecor.WindowInsetsController;
            controller.SystemBarsBehavior = (int)WindowInsetsControllerBehavior.ShowTransientBarsBySwipe;
            controller.Hide(WindowInsetsCompat.Type.SystemBars());
        }

        public static void SetWindowFlags(this Window window, params WindowManagerFlags[] flags)
        {
            foreach (var flag in flags)
            {
                window.AddFlags(flag);
            }
        }
    }
}
