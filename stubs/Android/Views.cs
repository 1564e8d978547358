// Stand-in for Mono.Android's Android.Views and Android.Widget: views hold their state for the device's
// screen print and take its taps; nothing is drawn.
using Android.Content;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Views
{
    public class View
    {
        internal string Name;
        IWindowInsetsController _windowInsetsController;

        public View(Context context)
        {
            Context = context;
        }

        public int Id { get; set; }
        public Context Context { get; }
        public bool Enabled { get; set; } = true;
        public IWindowInsetsController WindowInsetsController => _windowInsetsController ??= new InsetsController();

        public event EventHandler Click;

        // Nothing is drawn
        public void Invalidate() { }

        // A tap on a disabled view does nothing
        internal void Tap()
        {
            if (Enabled)
                Click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual string Show() => "";

        class InsetsController : IWindowInsetsController
        {
            public int SystemBarsBehavior { get; set; }
            public int HiddenTypes { get; private set; }
            /// <summary>
            /// Hiding only records the types in HiddenTypes, and no bar is hidden.
            /// </summary>
            public void Hide(int types) => HiddenTypes |= types;
        }
    }

    public interface IWindowInsetsController
    {
        int SystemBarsBehavior { get; set; }
        void Hide(int types);
    }

    public enum WindowInsetsControllerBehavior { ShowTransientBarsBySwipe = 2 }

    [Flags]
    public enum WindowManagerFlags
    {
        WatchOutsideTouch = 0x40000,
        KeepScreenOn = 0x80,
        Fullscreen = 0x400,
        TranslucentNavigation = 0x8000000,
    }

    public class Window
    {
        public Window(Context context)
        {
            DecorView = new View(context);
        }

        public View DecorView { get; }
        public WindowManagerFlags Flags { get; private set; }

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; }

        internal override string Show() => Text;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ImageButton : View
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class AdapterView : View
    {
        public AdapterView(Context context) : base(context) { }

        public ArrayAdapter Adapter { get; set; }
        internal int SelectedItemPosition { get; private set; }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// With no adapter this throws, while Android's getItemAtPosition gives null.
        /// </summary>
        public object GetItemAtPosition(int position) => Adapter.Items[position];

        internal void Select(int position)
        {
            SelectedItemPosition = position;
            // ItemSelected is raised on every call, even for the position already selected, unlike
            // Android's Spinner, which raises nothing then.
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, position));
        }

        internal override string Show() => $"{Adapter?.Items[SelectedItemPosition]} of {string.Join(", ", Adapter?.Items ?? new List<string>())}";

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, int position)
            {
                Parent = parent;
                Position = position;
            }

            public AdapterView Parent { get; }
            public int Position { get; }
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
    }

    public class ArrayAdapter
    {
        internal readonly List<string> Items;
        internal readonly int ViewResource;
        internal int DropDownViewResource;

        ArrayAdapter(IEnumerable<string> items, int viewResource)
        {
            Items = items.ToList();
            ViewResource = viewResource;
        }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context.Resources.GetStringArray(textArrayResId), textViewResId);

        public void SetDropDownViewResource(int resource) => DropDownViewResource = resource;
    }
}
