/*
 * Shows a static pop-up message built from three ButtonMixed parts: a background box, a text layer
 * and an OK button. Start must run first, because the property setter, Run and Enabled all use the
 * fields it creates. Log sets the text and shows every part, and tapping OK hides them again. Each
 * assignment to transformButton lays the three parts out again, offset from one shared
 * Transformer.
 */
using Replicant;
using Xamarin.Forms;

namespace CustomXam
{
    public static class MessageBox
    {
        public static Transformer TransformButton;
        public static ButtonMixed Box;
        public static ButtonMixed MyText;
        public static ButtonMixed FinishButton;

        public static Transformer transformButton
        {
            get
            {
                return TransformButton;
            }

            set
            {
                // The local values are copied into the existing Transformer instead of replacing
                // it, and Run then recomputes the layout from its final values.
                TransformButton.scalerlocal = value.scalerlocal;
                TransformButton.positionerlocal = value.positionerlocal;
                TransformButton.Rotationerlocal = value.Rotationerlocal;
                Run();
            }
        }

        public static void Start()
        {

            TransformButton = new Transformer();
            Box = new ButtonMixed("Trans.png",1f,Color.Wheat);
            MyText = new ButtonMixed("Trans.png", 1f, Color.Transparent);
            // The text layer ignores input, so taps are not caught by it.
            MyText.MyButton.InputTransparent = true;
            MyText.MyText.InputTransparent = true;
            MyText.MyText.TextColor = Color.Black;
            MyText.MyText.HorizontalTextAlignment = TextAlignment.Center;
            FinishButton = new ButtonMixed("Trans.png", 1f, Color.LightBlue);
            FinishButton.MyText.TextColor = Color.Black;
            FinishButton.MyText.HorizontalTextAlignment = TextAlignment.Center;
            FinishButton.MyText.Text = "O K";
            // Pressing OK hides every part of the message box.
            FinishButton.MyButton.Clicked += delegate { Enabled(false);  };
            // The message box starts hidden until Log is called.
            Enabled(false);
        }

        public static void Run()
        {

            // Each part gets a fixed base size and offset, to which the shared final scale and
            // position are added. The box is 500x500 at the origin, the text is 400x200 at
            // (50,100), and the button is 200x100 at (150,350).
            Box.transformButton = new Transformer(new System.Numerics.Vector3(500, 500, 0) + TransformButton.scalerfinal, new System.Numerics.Vector3(0, 0, 0) + TransformButton.positionerfinal);
            MyText.transformButton = new Transformer(new System.Numerics.Vector3(400, 200, 0)+ TransformButton.scalerfinal, new System.Numerics.Vector3(50, 100, 0)+ TransformButton.positionerfinal);
            FinishButton.transformButton = new Transformer(new System.Numerics.Vector3(200, 100, 0)+ TransformButton.scalerfinal, new System.Numerics.Vector3(150, 350, 0)+ TransformButton.positionerfinal);
        }


        public static void Log(string Message)
        {
            // A call made before Start does nothing, because MyText is still null.
            if (MyText != null)
            {
                MyText.MyText.Text = Message;
                Enabled(true);
            }
        }

        public static void Enabled(bool On)
        {
            Box.MyButton.IsVisible = On;
            Box.MyText.IsVisible = On;
            MyText.MyButton.IsVisible = On;
            MyText.MyText.IsVisible = On;
            FinishButton.MyButton.IsVisible = On;
            FinishButton.MyText.IsVisible = On;
        }
    }


}
