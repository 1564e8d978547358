// Stand-in for Mono.Android's Android.App (Activity, ActivityAttribute) and Android.Content.PM, plus the
// device that hosts the app: a main looper, the current activity, taps, spinner choices and a screen print.
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Android.Content.PM
{
    public enum ScreenOrientation { SensorLandscape = 6, SensorPortrait = 7 }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
    }

    public class Activity : Context
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        internal Device Device;
        internal readonly List<View> Views = new List<View>();

        public Activity()
        {
            Window = new Window(this);
        }

        public Intent Intent { get; internal set; }
        public Window Window { get; }
        public bool Immersive { get; set; }
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnDestroy() { }

        internal void Create() => OnCreate(null);

        // Inflates the layout file of that id: each view with android:id gets Resource.Id's value of that name
        public void SetContentView(int layoutResID)
        {
            Views.Clear();
            foreach (var element in XDocument.Load(Resources.LayoutPath(layoutResID)).Root.DescendantsAndSelf())
            {
                var id = (string)element.Attribute(android + "id");
                if (id == null)
                    continue;
                var typeName = element.Name.LocalName.Split('.').Last();
                var type = typeof(View).Assembly.GetTypes().First(t => t.Name == typeName && typeof(View).IsAssignableFrom(t));
                var view = (View)Activator.CreateInstance(type, this);
                view.Name = id.Substring(id.IndexOf('/') + 1);
                view.Id = Resources.IdOf(view.Name);
                if (view is TextView textView)
                    textView.Text = Resources.Resolve((string)element.Attribute(android + "text"));
                Views.Add(view);
            }
        }

        public T FindViewById<T>(int id) where T : View => (T)Views.FirstOrDefault(v => v.Id == id);

        public void StartActivity(Intent intent) => Device.Start(intent);

        // Ends the activity: it is destroyed on the looper after what is already posted, such as a new activity's start
        public void Finish()
        {
            IsFinishing = true;
            Device.Post(OnDestroy);
        }
    }

    // The device: one main looper thread whose SynchronizationContext brings the app's awaits back to it
    public class Device
    {
        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        public Device()
        {
            new Thread(Loop) { IsBackground = true, Name = "main" }.Start();
        }

        // Set on the looper
        public Activity Current { get; private set; }

        // Raised on the looper when a new activity has been created
        public event Action<Activity> ActivityChanged;

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
                action();
        }

        public void Post(Action action) => _queue.Add(action);

        // Runs a function on the looper and waits for its result
        public T Run<T>(Func<T> function)
        {
            var result = new TaskCompletionSource<T>();
            Post(() =>
            {
                try { result.SetResult(function()); }
                catch (Exception e) { result.SetException(e); }
            });
            return result.Task.GetAwaiter().GetResult();
        }

        // Starts the activity marked MainLauncher = true, as the launcher does
        public void Launch(Assembly app) =>
            Start(new Intent(null, app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));

        internal void Start(Intent intent) => Post(() =>
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Device = this;
            activity.Intent = intent;
            Current = activity;
            activity.Create();
            // The first layout pass reports each spinner's selection, before any tap or choice can reach the activity
            activity.Views.OfType<AdapterView>().Where(s => s.Adapter != null).ToList().ForEach(s => s.Select(s.SelectedItemPosition));
            ActivityChanged?.Invoke(activity);
        });

        // tap VIEW_ID, select SPINNER_ID ITEM, back, show, run on the looper: returns the screen, or a plain message
        public string Command(string line)
        {
            var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries).Concat(new string[3]).ToArray();
            if (words[0] == "show")
                return Screen();
            // As Android's back button: it finishes the current activity, and with none behind it the app leaves
            if (words[0] == "back")
            {
                Current.Finish();
                return Screen();
            }
            if (words[0] != "tap" && words[0] != "select")
                return $"unknown command: {line} (tap VIEW_ID, select SPINNER_ID ITEM, back, show)";
            var view = Current?.Views.FirstOrDefault(v => v.Name == words[1]);
            if (view == null)
                return $"no view {words[1]} on this screen";
            if (words[0] == "tap")
                view.Tap();
            else if (view is AdapterView spinner && spinner.Adapter?.Items.Contains(words[2]) == true)
                spinner.Select(spinner.Adapter.Items.IndexOf(words[2]));
            else
                return $"no item {words[2]} in {words[1]}";
            return Screen();
        }

        public string Screen()
        {
            var attribute = Current.GetType().GetCustomAttribute<ActivityAttribute>();
            var lines = new List<string> { $"== {Current.GetType().Name}: {Current.Resources.Resolve(attribute?.Label)}{(Current.IsFinishing ? " (finishing)" : "")}" };
            lines.AddRange(Current.Views.Select(v => $"  {v.Name}: {v.Show()}{(v.Enabled ? "" : " (disabled)")}"));
            return string.Join(Environment.NewLine, lines);
        }

        class LooperContext : SynchronizationContext
        {
            readonly Device _device;
            public LooperContext(Device device) => _device = device;
            public override void Post(SendOrPostCallback callback, object state) => _device.Post(() => callback(state));
        }
    }
}
