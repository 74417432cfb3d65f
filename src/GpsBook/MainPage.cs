/*
 * Each new page puts itself in the static MySelf, so the last one made is the one reachable there.
 */
using Xamarin.Forms;

namespace GpsBook
{
    public class MainPage : ContentPage
    {
        public static MainPage MySelf;

        public MainPage()
        {
            MySelf = this;
        }

        public void Update()
        {

        }
    }
}
