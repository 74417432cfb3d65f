/*
 * Holds two static helpers. Time2 measures elapsed time from when its static fields are
 * initialized, and also keeps time and Fps as plain fields. ResolutionS relates the 900x1600
 * reference layout to the real screen size.
 */
using System;
using System.Numerics;
using Xamarin.Forms;

namespace Replicant
{
    public static class Time2
    {
        public static DateTime start = DateTime.Now;
        public static DateTime end = DateTime.Now;
        public static int SecondsTime()
        {
            end = DateTime.Now;
            return (int)(end - start).TotalSeconds; // returns seconds difference
        }
        public static int MiliSecondsTime()
        {
            end = DateTime.Now;
            return (int)(end - start).TotalMilliseconds; // returns milliseconds difference
        }
        public static float FloatSecondsTime()
        {
            end = DateTime.Now;
            return (float)(end - start).TotalSeconds; // returns seconds difference
        }
        /// <summary>
        /// ButtonMixed reads this for its color cooldown. Nothing in this class updates it.
        /// </summary>
        public static float time = 0;
        public static float Fps = 60;
    }
    public static class ResolutionS
    {
        public static Vector3 ResolutionApp;

        public static Vector3 ResolutionRelative = new Vector3(900, 1600, 0);
        public static Vector3 ResolutionPercentage;
        public static void DefResolutionS(int x, int y)
        {
            ResolutionApp = new Vector3(x, y, 0);
            // A 1080x1920 screen gives a ratio of (1.2, 1.2, 0), and fonts multiply by the Y part.
            // Until this runs, the ratio is the zero vector.
            ResolutionPercentage = new Vector3(ResolutionApp.X / ResolutionRelative.X, ResolutionApp.Y / ResolutionRelative.Y, 0);
        }
        public static Vector3 SetPositionInScreenPercentage(float xPercentage, float yPercentage)
        {
            // Uses the real resolution, not the reference one: (0.5, 0.25) on a 1080x1920 screen
            // gives (540, 480, 0).
            Vector3 Calculo = new Vector3(ResolutionApp.X * (xPercentage), (ResolutionApp.Y) * yPercentage, 0);
            return Calculo;
        }
    }
}
