/*
 * Keeps one static on-screen console built from a ButtonMixed whose label collects log lines.
 * Start must run first: Log, Clear and Run each check for a null console and otherwise do nothing.
 */
using System;
using Xamarin.Forms;
using Replicant;
using System.Numerics;

namespace CustomXam
{
    public static class Debug0
    {
        public static ButtonMixed Consola;
        public static void Start()
        {
            Consola = new ButtonMixed("Trans.png", 1, Color.Black);
            if (Consola != null)
            {
             

                Consola.MyText.TextColor = Xamarin.Forms.Color.White;
                // Tapping the console empties its text.
                Consola.MyButton.Clicked += new EventHandler(delegate (object s, EventArgs e) { Clear(); });
              
            }
           
        }
       
        public static void Log(string Message)
        {

            if (Consola != null)
            {
                // Messages build up in the label until Clear runs.
                Consola.MyText.Text += " " + Message + " \n";
            }
            
        }
       
        public static void Clear()
        {
            if (Consola != null)
            {
                Consola.MyText.Text = "";
            }
        }
     
        public static void Run()
        {
            if (Consola != null)
            {
                // Assigning the transform runs the button's Run with the old text size, so the
                // size of 12 set next takes effect on the following Run.
                Consola.transformButton = new Transformer(new Vector3(900, 1000, 0), new Vector3(0, 600, 0));
                Consola.TextSize = 12;
            }
           
        }
    }
}
