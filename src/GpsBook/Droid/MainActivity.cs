/*
 * Serves as the Android entry activity. It starts Xamarin.Forms and then drives a timer-based
 * frame loop. OnCreate creates and shows the first scene, then builds the screens, slider and
 * message box. OnStart starts a timer at Time2.Fps, and each tick runs BackUpdate and then Update
 * on the UI thread. BackUpdate refreshes the time, the resolution and the main page. Update then
 * repositions every screen from the camera fields and the slider value.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.Timers;
using Android.Util;
using Replicant;
using Android.Content;
using CustomXam;
using FireSharp.Config;
using FireSharp.Response;
using FireSharp.Interfaces;
using System.Numerics;

namespace GpsBook.Droid
{
    /// <summary>
    /// Because screen size and orientation changes are handled by the activity itself, it is not
    /// recreated, and OnCreate does not run again on rotation.
    /// </summary>
    [Activity(Label = "GpsBook", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        public bool ConsoleEnabled = false;
        /// <summary>
        /// Counts BackAwake calls and is appended to each new scene name to keep the names
        /// distinct.
        /// </summary>
        public int ReNews = 0;
        public Vector3 CameraPosition;
        public float SliderX;

        public RegisterScreen registerScreen;
        public LoginScreen loginScreen;
        public SliderMixed MySlider;
        public BarTop barTop;

        public float CameraPositionX=0;
        public float CameraPositionY=0;
        public float CameraPositionZ=0;

        public static Context Self;
        public static MainActivity MySelf;
        public int Sec;
        private Android.Util.DisplayMetrics ScreenPx;
        private System.Timers.Timer TimeX = new System.Timers.Timer();


        public void Awake()
        {
            registerScreen = new RegisterScreen();
            loginScreen = new LoginScreen();
            barTop = new BarTop();
            MySlider = new SliderMixed();
            // MessageBox.Start must come before Log, which fills in the text and makes the box
            // visible.
            MessageBox.Start();
            MessageBox.Log("Welcome To RalvaVel");

        }



        public void ReSize()
        {


        }

        public void Start()
        {

        }

        public void Update()
        {

            CameraPosition = new Vector3(CameraPositionX, CameraPositionY, 0);
            
            // Each tick, the slider is given a fixed size, position and a third (0,0,90) vector.
            MySlider.transformButton = new Transformer(new Vector3(1300, 50, 0), new Vector3(-610, 810, 0),new Vector3(0, 0, 90));
            // The slider value moves the top bar vertically. For example, 0.5 gives Y = -375
            // before the camera offset is subtracted.
            SliderX = (float)MySlider.MySlider.Value;
            // CameraPosition is subtracted from each position, so moving the camera shifts the
            // screens the opposite way. CameraPositionZ is added to both scale components.
            loginScreen.transformButton = new Transformer(new Vector3(0 + CameraPositionZ, 0 + CameraPositionZ, 0), new Vector3(200, 100, 0) - CameraPosition);
            registerScreen.transformButton = new Transformer(new Vector3(0 + CameraPositionZ, 0 + CameraPositionZ, 0), new Vector3(200, 700, 0) - CameraPosition);

            if (barTop != null)
            {
                barTop.transformButton = new Transformer(new Vector3(0 + CameraPositionZ, 0 + CameraPositionZ, 0), new Vector3(900,0- SliderX * 750, 0) - CameraPosition);
            }
            // The message box ignores the camera, and this assignment makes it run its layout
            // again on every tick.
            MessageBox.transformButton = new Transformer(new Vector3(0 + CameraPositionZ, 0 + CameraPositionZ, 0), new Vector3(200, 400,0));
        }



        protected override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
            // The static references are set before BackAwake and Awake, so code they run can reach
            // this activity.
            Self = this;
            MySelf = this;
            // BackAwake creates and shows the scene before Awake builds the screens.
            BackAwake();
            Awake();
            ChangeSize();
            
        }

        protected override void OnStart()
        {
            base.OnStart();
            BackStart();
            Start();

            // The interval is in milliseconds and is rounded up. For example, Fps 30 gives
            // ceil(33.33) = 34 ms.
            TimeX.Interval = System.Math.Ceiling(1f / Time2.Fps * 1000);
            // Removing the handler before adding it keeps it from being attached twice when
            // OnStart runs again.
            TimeX.Elapsed -= OnTimedEvent;
            TimeX.Elapsed += OnTimedEvent;
            Sec = 60;
            TimeX.Enabled = true;
        }

        public void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            // Timer ticks arrive on a pool thread, so the view updates are marshalled to the UI
            // thread.
            RunOnUiThread(() => { BackUpdate(); Update(); });
        }

        public void BackAwake()
        {
            Time2.Fps = 30;
            Time2.time = Time2.FloatSecondsTime();
            ScreenPx = Resources.DisplayMetrics;
            // The resolution is derived from the main page's current width and height, truncated
            // to whole units.
            ResolutionS.DefResolutionS((int)MainPage.MySelf.Width, (int)MainPage.MySelf.Height);
            // The counter suffix gives every BackAwake call, including those from Reiniciar, a
            // newly named scene that becomes current.
            SceneEditor.CreateSceneAndSet("inicio" + ReNews);

            // Debug output starts only when ConsoleEnabled is true, and it is false by default.
            if (ConsoleEnabled)
            {
                Debug0.Start();
            }

            FireBasePrefab.Start();
            ReNews++;
        }

        public void BackStart()
        {
            Time2.Fps = 30;
            Time2.time = Time2.FloatSecondsTime();
            ScreenPx = Resources.DisplayMetrics;
            ResolutionS.DefResolutionS((int)MainPage.MySelf.Width, (int)MainPage.MySelf.Height);
        }

        public void ChangeSize()
        {
            if (MainPage.MySelf != null)
            {
                MainPage.MySelf.SizeChanged += delegate { ReSize(); };
            }
        }

        public void BackUpdate()

        {
            // The time and resolution are refreshed before Update reads them in the same tick.
            Time2.time = Time2.FloatSecondsTime();
            ScreenPx = Resources.DisplayMetrics;
            ResolutionS.DefResolutionS((int)MainPage.MySelf.Width, (int)MainPage.MySelf.Height);
            MainPage.MySelf.Update();

            
            if (ConsoleEnabled)
            {
                Debug0.Run();
            }
            
        }

        /// <summary>
        /// Restarts by creating and showing a new scene and then rebuilding the screens and message
        /// box, while the timer keeps running.
        /// </summary>
        public void Reiniciar()
        {
            BackAwake();
            Awake();
        }

    }

    
}
