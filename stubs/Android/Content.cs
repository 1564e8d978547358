// Stand-in for Mono.Android's Android.Content (Context, Intent), Android.Content.Res (Resources),
// Android.OS (Bundle) and Android.Runtime (ResourceIdManager). Resources reads the app's Resource class
// and the Resources/layout and Resources/values files laid beside the program.
using Android.Content.Res;
using Android.OS;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content
{
    public abstract class Context
    {
        Resources _resources;

        public Resources Resources => _resources ??= new Resources(GetType().Assembly);
    }

    public class Intent
    {
        Bundle _extras;

        /// <summary>
        /// packageContext is ignored: only the type is kept, and the device creates the activity
        /// from it.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        internal Type Component { get; }

        // null when no extra was put, as on Android
        public Bundle Extras => _extras;

        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, float value) => Put(name, value);
        public Intent PutExtra(string name, string value) => Put(name, value);

        Intent Put(string name, object value)
        {
            (_extras ??= new Bundle()).Values[name] = value;
            return this;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public int GetInt(string key) => Get<int>(key);
        public float GetFloat(string key) => Get<float>(key);
        public string GetString(string key) => Get<string>(key);

        T Get<T>(string key) => Values.TryGetValue(key, out var value) && value is T t ? t : default;
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        readonly Type _resource;
        readonly Dictionary<string, XElement> _values;

        internal Resources(Assembly app)
        {
            _resource = app.GetTypes().First(t => t.Name == "Resource");
            _values = Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml")
                .SelectMany(f => XDocument.Load(f).Root.Elements())
                .ToDictionary(e => $"{e.Name.LocalName}/{e.Attribute("name").Value}");
        }

        /// <summary>
        /// A name missing from the values files throws KeyNotFoundException here, where Android
        /// throws Resources.NotFoundException.
        /// </summary>
        public string GetString(int id) => _values["string/" + NameOf(id)].Value;

        public string[] GetStringArray(int id) => _values["string-array/" + NameOf(id)].Elements("item").Select(e => e.Value).ToArray();

        public int GetColor(int id) => ParseColor(_values["color/" + NameOf(id)].Value);

        internal string ColorName(int color) =>
            _values.Values.FirstOrDefault(e => e.Name == "color" && ParseColor(e.Value) == color)?.Attribute("name").Value ?? $"#{color:X8}";

        internal string LayoutPath(int id) => Path.Combine(Folder, "layout", NameOf(id) + ".xml");

        internal int IdOf(string name) => (int)_resource.GetNestedType("Id").GetField(name).GetValue(null);

        // "@string/name" gives that string, other text stays as it is
        internal string Resolve(string text) =>
            text != null && text.StartsWith("@string/") ? _values["string/" + text.Substring("@string/".Length)].Value : text;

        string NameOf(int id) => _resource.GetNestedTypes().SelectMany(t => t.GetFields()).First(f => (int)f.GetValue(null) == id).Name;

        static int ParseColor(string value)
        {
            var hex = value.TrimStart('#');
            // Only six- or eight-digit hex colours parse here, while Android also accepts the
            // three- and four-digit forms.
            return int.Parse(hex.Length == 6 ? "FF" + hex : hex, NumberStyles.HexNumber);
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // The app's ids are final here: there are no library resources to renumber
        public static void UpdateIdValues() { }
    }
}
