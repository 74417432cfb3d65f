// Stand-in for the Android device: the Android types that MainActivity uses, with a fixed phone
// screen and a main thread (Looper) that runs what is posted to it. Compiled into the Droid program.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        public Resources Resources { get; } = new Resources();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        public void RunOnUiThread(Action action)
        {
            MainLooper.Post(action);
        }

        /// <summary>
        /// Ends the activity's main thread; what is posted to it afterwards never runs.
        /// </summary>
        public void Finish()
        {
            MainLooper.Post(MainLooper.Quit);
        }

        internal void Create()
        {
            OnCreate(null);
            OnStart();
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public Looper MainLooper { get; } = new Looper();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920 };
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    /// <summary>
    /// The main thread's loop, and the SynchronizationContext on it, so that awaits resume there.
    /// </summary>
    public class Looper : SynchronizationContext
    {
        private readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private bool Running;

        public Thread Thread { get; private set; }

        public void Post(Action action)
        {
            Queue.Add(action);
        }

        public override void Post(SendOrPostCallback callback, object state)
        {
            Queue.Add(() => callback(state));
        }

        public void Loop()
        {
            Thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            for (Running = true; Running;)
            {
                Queue.Take()();
            }
        }

        public void Quit()
        {
            Running = false;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels;
        public int HeightPixels;
    }
}

namespace Android.Runtime
{
}

namespace Android.Widget
{
}
