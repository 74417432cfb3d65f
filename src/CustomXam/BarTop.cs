/*
 * Builds a top bar of four controls and places each one relative to the bar's own Transformer.
 * Assigning transformButton updates that transformer and then calls Run, which gives each control
 * a new Transformer: its size is a fixed base plus the bar's final scale, and its position is a
 * fixed offset plus the bar's final position.
 */
using Replicant;
using System;
using System.Numerics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CustomXam
{
   public class BarTop
    {
        public ButtonMixed UpperBar;
        public ButtonMixed Perfil;
        public EntryMixed AddContact;
        public ButtonMixed LogOut;

        protected Transformer TransformButton;

        /// <summary>
        /// The setter copies the three local values into the existing instance instead of replacing
        /// it. Each copied value reruns the Transformer once, and then Run repositions the
        /// controls.
        /// </summary>
        public Transformer transformButton
        {
            get { return TransformButton; }
            set
            {
                TransformButton.scalerlocal = value.scalerlocal;
                TransformButton.positionerlocal = value.positionerlocal;
                TransformButton.Rotationerlocal = value.Rotationerlocal;
                Run();
            }
        }
        public BarTop()
        {
            // Run is not called here, so the controls keep the placement from their own
            // constructors until transformButton is assigned or Run is called.
            TransformButton = new Transformer();

            UpperBar = new ButtonMixed("Trans.png", 1, Xamarin.Forms.Color.AliceBlue);
            // The strip takes no input, so taps reach the elements behind it.
            UpperBar.MyButton.InputTransparent =true;
            Perfil = new ButtonMixed("Trans.png", 1, Xamarin.Forms.Color.Green);
            Perfil.TextSize = 30;
            Perfil.MyButton.Clicked += new EventHandler(delegate (object s, EventArgs e)
            {
            });

            AddContact = new EntryMixed("", Color.Black," Add Friend Email/Name/Id ");
            AddContact.TextSize = 30;
            AddContact.MyInput.Completed += new EventHandler(delegate (object s, EventArgs e)
            {
            });

            LogOut = new ButtonMixed("Trans.png", 1, Xamarin.Forms.Color.Red);
            LogOut.MyText.Text = "LogOut";
            LogOut.TextSize = 30;
            LogOut.MyButton.Clicked += new EventHandler(delegate (object s, EventArgs e)
            {
            });

        }
        public void Run()
        {
            // With the default scale (1,1,1) the strip's size becomes (901,101,1). A bar whose
            // final position is (0,50,0) puts AddContact at (250,50,0) and LogOut at (700,50,0).
            UpperBar.transformButton = new Transformer(new Vector3(900, 100, 0) + TransformButton.scalerfinal, new Vector3(0, 0, 0) + TransformButton.positionerfinal);
            Perfil.transformButton = new Transformer(new Vector3(200, 100, 0) + TransformButton.scalerfinal, new Vector3(0, 0, 0) + TransformButton.positionerfinal);
            AddContact.transformButton = new Transformer(new Vector3(400, 100, 0) + TransformButton.scalerfinal, new Vector3(250, 0, 0) + TransformButton.positionerfinal);
            LogOut.transformButton = new Transformer(new Vector3(200, 100, 0) + TransformButton.scalerfinal, new Vector3(700, 0, 0) + TransformButton.positionerfinal);
        }


    }
}
