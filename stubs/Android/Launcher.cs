// Stand-in for Android's launcher: it starts the activity marked MainLauncher = true, headless, and
// runs its main thread until the activity finishes.
using System;
using System.Linq;
using System.Reflection;

namespace Android.App
{
    public static class Launcher
    {
        public static void Main(string[] args)
        {
            Type main = typeof(Launcher).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Launch((Activity)Activator.CreateInstance(main));
        }

        public static void Launch(Activity activity)
        {
            activity.RunOnUiThread(activity.Create);
            activity.MainLooper.Loop();
        }
    }
}
