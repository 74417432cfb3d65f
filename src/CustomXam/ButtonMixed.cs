/*
 * Pairs an image button with a label drawn over it and places both from Transformer objects. The
 * button is tinted on click, focus, unfocus and press, and goes back to its normal color after a
 * cooldown. The constructor builds and registers both views, then calls Run. Run places them,
 * attaches the event handlers once, restores the normal color when the cooldown has passed, and
 * scales the font to the screen. Assigning either transform property goes through Run, and
 * assigning enabled goes through Enabled.
 */
using Replicant;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CustomXam;
namespace CustomXam
{
    public class ButtonMixed
    {
        /// <summary>
        /// Tracks the last value passed through enabled. InvisibleAll and visibleAll change
        /// visibility without updating it.
        /// </summary>
        protected bool IsOn = true;
        public bool enabled {
            get { return IsOn; }
            set
            {

                Enabled(value);
            }
        }
        public ImageButton MyButton;
        protected Transformer TransformButton;
        /// <summary>
        /// Copies into the existing TransformButton, so the instance stays the same. Each of the
        /// three local setters reruns the Transformer, and Run then reapplies both views.
        /// </summary>
        public Transformer transformButton {
            get { return TransformButton; }
            set
            {
                TransformButton.scalerlocal = value.scalerlocal;
                TransformButton.positionerlocal = value.positionerlocal;
                TransformButton.Rotationerlocal = value.Rotationerlocal;
                Run();
            }
        }
        public Label MyText;
        protected Transformer TransformText;
        /// <summary>
        /// Run only uses this when LinkedTransform is false. Otherwise the label follows
        /// TransformButton.
        /// </summary>
        public Transformer transformText
        {
            get { return TransformText; }
            set
            {
                TransformText.scalerlocal = value.scalerlocal;
                TransformText.positionerlocal = value.positionerlocal;
                TransformText.Rotationerlocal = value.Rotationerlocal;
                Run();
            }
        }

        /// <summary>
        /// Guards StartColor so the handlers are attached once, even though Run is called on every
        /// transform change.
        /// </summary>
        protected bool Started = false;
        public string name = "Button0";
        public Xamarin.Forms.Color NormalColor = new Xamarin.Forms.Color(1, 1, 1, 1);
        public Xamarin.Forms.Color FocusColor = new Xamarin.Forms.Color(1, 1, 1, 1);
        public Xamarin.Forms.Color UnFocusColor = new Xamarin.Forms.Color(1, 1, 1, 1);
        public Xamarin.Forms.Color PressedColor = new Xamarin.Forms.Color(1, 1, 1, 1);
        public Xamarin.Forms.Color ClickedColor = new Xamarin.Forms.Color(1, 1, 1, 1);
        /// <summary>
        /// Index 0 is the cooldown length in seconds. Index 1 is the Time2.time of the last click,
        /// focus, unfocus or press. The normal color returns once the time passes their sum.
        /// </summary>
        public float[] CoolDownsColors = { 1.0f, 0 }; // Normal / Set Value

        public float TextSize = 20;
        protected float TextSizeSaved = 21;
        public bool IsClicked;
        /// <summary>
        /// When true, the label is laid out with the button's transformer, so it covers the same
        /// area as the button.
        /// </summary>
        public bool LinkedTransform = true;
        public ButtonMixed( string ImageName, float ImageTransparence, Xamarin.Forms.Color Colores)
        {
            MyButton = new Xamarin.Forms.ImageButton();
            MyButton.Source = ImageSource.FromFile(ImageName);
            MyButton.Opacity = ImageTransparence;
            NormalColor = Colores;
            FocusColor = Colores;
            PressedColor = Colores;
            UnFocusColor = Colores;
            ClickedColor = Colores;
            MyButton.Aspect = Aspect.Fill;
            TransformButton = new Transformer();

            Instantiater.Instantiate( MyButton);
            MyText = new Label();
            MyText.HorizontalTextAlignment = TextAlignment.Start;
            MyText.VerticalTextAlignment = TextAlignment.Center;
            MyText.TextColor = Xamarin.Forms.Color.White;
            TransformText = new Transformer();
            Instantiater.Instantiate(MyText);
            MyText.InputTransparent = true;
            Run();
        }
        public void Run()
        {

            // Both branches place the button the same way. They differ only in which transformer
            // the label gets.
            if (LinkedTransform == false)
            {
                CustomXamarin.SetButtonXML(MyButton, TransformButton, false, false);
                CustomXamarin.SetButtonXML(MyText, TransformText, false, false);
            }



            if (LinkedTransform == true)
            {
                CustomXamarin.SetButtonXML(MyButton, TransformButton, false, false);
                CustomXamarin.SetButtonXML(MyText, TransformButton, false, false);
            }



            // With the default length 1.0 and a click at Time2.time 5.0, a Run at 5.5 keeps
            // ClickedColor and a Run at 6.2 restores NormalColor. The reset happens here, so it
            // waits for the next Run after the cooldown ends.
            StartColor();
            if (Time2.time > CoolDownsColors[0] + CoolDownsColors[1])
            {

                MyButton.BackgroundColor = NormalColor;

            }
            else { }
            // Scales by the screen height ratio: TextSize 30 on a 1920-high screen gives 30 * 1.2
            // = 36. ResolutionS.DefResolutionS must have run first, or the ratio is zero and so is
            // the font size.
            MyText.FontSize = TextSize * ResolutionS.ResolutionPercentage.Y;
        }
        protected void StartColor()
        {

            if (Started == false)
            {
                // Clicked sets IsClicked and Unfocused clears it. Every handler also records the
                // start time of the cooldown.
                MyButton.Clicked += new System.EventHandler(delegate (object s, System.EventArgs e) { InClick(); IsClicked = true; });
                MyButton.Focused += new EventHandler<FocusEventArgs>(delegate (object s, FocusEventArgs e) { InFocus(); });
                MyButton.Unfocused += new EventHandler<FocusEventArgs>(delegate (object s, FocusEventArgs e) { InUnFocus(); IsClicked = false; });
                MyButton.Pressed += new System.EventHandler(delegate (object s, System.EventArgs e) { InPressed(); });
                Started = true;
            }




        }
        public void InClick()
        {

            MyButton.BackgroundColor = ClickedColor;
            CoolDownsColors[1] = Time2.time;
        }
        public void InFocus()
        {

            MyButton.BackgroundColor = FocusColor;
            CoolDownsColors[1] = Time2.time;
        }
        public void InUnFocus()
        {

            MyButton.BackgroundColor = UnFocusColor;
            CoolDownsColors[1] = Time2.time;
        }
        public void InPressed()
        {

            MyButton.BackgroundColor = PressedColor;
            CoolDownsColors[1] = Time2.time;
        }
        public void InvisibleAll()
        {

            MyButton.IsVisible = false;
            MyText.IsVisible = false;
        }
        public void visibleAll()
        {

            MyButton.IsVisible = true;
            MyText.IsVisible = true;

        }
        /// <summary>
        /// Hiding through this path also records the state in IsOn, so the enabled getter reports
        /// it.
        /// </summary>
        private void Enabled(bool On)
        {
            MyButton.IsVisible = On;
            MyText.IsVisible = On;
            IsOn = On;
        }
    }

}
