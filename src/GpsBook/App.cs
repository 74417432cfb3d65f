/*
 * Starts the app with a new MainPage as its main page.
 */
using Xamarin.Forms;

namespace GpsBook
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage();
        }
    }
}
