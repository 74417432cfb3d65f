using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using CustomXam;
using GpsBook.Droid;
using Newtonsoft.Json.Linq;
using Xunit;

// The app keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GpsBook.Tests
{
    /// <summary>
    /// The stand-in Firebase server on a free port of 127.0.0.1, and the app launched headless
    /// against it, one at a time.
    /// </summary>
    static class Phone
    {
        static readonly HttpClient Http = new HttpClient();
        static readonly string Root;
        static readonly string BasePath;
        static MainActivity Running;
        static Thread UiThread;

        static Phone()
        {
            Root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "GpsBook.sln")))
            {
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            }
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            BasePath = "http://127.0.0.1:" + port + "/";
            Environment.SetEnvironmentVariable("FIREBASE_BASEPATH", BasePath);
            Process server = Process.Start(new ProcessStartInfo("node", "stubs/firebase-server/node_modules/firebase-server/bin/firebase-server.js -e -a 127.0.0.1 -p " + port) { WorkingDirectory = Root, RedirectStandardError = true });
            AppDomain.CurrentDomain.ProcessExit += delegate { server.Kill(); };
            server.StandardError.ReadLine();
        }

        /// <summary>
        /// Finishes the app that runs, loads the database file into the server, and launches the
        /// given activity, or MainActivity through the launcher's Main; returns once DbTime is read.
        /// </summary>
        public static MainActivity Launch(MainActivity activity = null)
        {
            if (Running != null)
            {
                Running.Finish();
                UiThread.Join();
            }
            StringContent database = new StringContent(File.ReadAllText(Path.Combine(Root, "src/GpsBook/database.json")));
            Http.PutAsync(BasePath + ".json", database).Result.EnsureSuccessStatusCode();
            MainActivity.MySelf = null;
            UiThread = new Thread(() =>
            {
                if (activity == null) Launcher.Main(new string[0]);
                else Launcher.Launch(activity);
            }) { IsBackground = true };
            UiThread.Start();
            SpinWait.SpinUntil(() => MainActivity.MySelf != null, 10000);
            Running = MainActivity.MySelf;
            WaitFor(() => FireBasePrefab.dbtime.Length != null);
            return Running;
        }

        public static T OnUi<T>(Func<T> function)
        {
            TaskCompletionSource<T> done = new TaskCompletionSource<T>();
            Running.RunOnUiThread(() =>
            {
                try { done.SetResult(function()); }
                catch (Exception e) { done.SetException(e); }
            });
            Assert.True(done.Task.Wait(10000), "the UI thread did not answer");
            return done.Task.Result;
        }

        public static void OnUi(Action action)
        {
            OnUi(() => { action(); return true; });
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (Stopwatch clock = Stopwatch.StartNew(); !OnUi(condition); Thread.Sleep(20))
            {
                Assert.True(clock.ElapsedMilliseconds < 10000, "timed out");
            }
        }

        /// <summary>
        /// What the server holds at the path, read past the app.
        /// </summary>
        public static JToken Db(string path)
        {
            return JToken.Parse(Http.GetStringAsync(BasePath + path + ".json").Result);
        }
    }
}
