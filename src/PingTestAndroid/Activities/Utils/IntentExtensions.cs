/*
 * Reads a float extra by key and renders it as milliseconds text, so 12.5 becomes "12.5ms", while
 * the value -1 marks no result and shows "-".
 */
using Android.Content;

namespace PingTestAndroid.Activities.Utils
{
    public static class IntentExtensions
    {
        public static string GetValueString(this Intent intent, string key)
        {
            float result = intent.Extras.GetFloat(key);
            return result == -1 ? "-" : $"{result}ms";
        }

        public static string GetValueString(this Intent intent, string key, string format)
        {
            float result = intent.Extras.GetFloat(key);
            return result == -1 ? "-" : $"{result.ToString(format)}ms";
        }
    }
}
