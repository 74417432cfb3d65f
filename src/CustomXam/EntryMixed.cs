/*
 * Wraps a Xamarin.Forms Entry with a Transformer for placement and a font size scaled to the
 * screen. Every constructor creates the Entry, sets whichever text, color, placeholder and
 * background options it was given, creates the transformer, registers the Entry with Instantiater
 * and then calls Run. The overloads differ only in how many options they set; the rest keep the
 * Entry defaults. Assigning transformButton or calling Run applies layout and font size again.
 */
using Replicant;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CustomXam
{
    public class EntryMixed
    {
        /// <summary>
        /// The Entry's visibility is itself the enabled state; no separate flag is kept.
        /// </summary>
        public bool enabled {
            get { return MyInput.IsVisible; }
            set
            {

                Enabled(value);
            }
        }
        public Entry MyInput;
        protected Transformer TransformInput;
        /// <summary>
        /// Copies the three local values into the existing TransformInput, keeping the instance,
        /// and then runs layout again.
        /// </summary>
        public Transformer transformButton
        {
            get { return TransformInput; }
            set
            {
                TransformInput.scalerlocal = value.scalerlocal;
                TransformInput.positionerlocal = value.positionerlocal;
                TransformInput.Rotationerlocal = value.Rotationerlocal;
                Run();
            }
        }

        /// <summary>
        /// A change here applies on the next Run.
        /// </summary>
        public float TextSize = 20;
        protected float TextSizeSaved = 21;
        /// <summary>
        /// The fullest overload also sets the placeholder color and background; the shorter ones
        /// drop options in turn.
        /// </summary>
        public EntryMixed(string InputText,  Xamarin.Forms.Color TextColor, string PlaceText, Xamarin.Forms.Color PlaceColor, Xamarin.Forms.Color BackColor)
        {
            MyInput = new Entry();
            MyInput.Text = InputText;
            MyInput.TextColor = TextColor;
            MyInput.Placeholder = PlaceText;
            MyInput.PlaceholderColor = PlaceColor;
            MyInput.BackgroundColor = BackColor;
            TransformInput = new Transformer();

            Instantiater.Instantiate(MyInput);
            
            Run();
        
        }
        public EntryMixed(string InputText, Xamarin.Forms.Color TextColor, string PlaceText, Xamarin.Forms.Color PlaceColor )
        {
            MyInput = new Entry();
            MyInput.Text = InputText;
            MyInput.TextColor = TextColor;
            MyInput.Placeholder = PlaceText;
            MyInput.PlaceholderColor = PlaceColor;
            TransformInput = new Transformer();

            Instantiater.Instantiate(MyInput);

            Run();

        }
        public EntryMixed(string InputText, Xamarin.Forms.Color TextColor, string PlaceText)
        {
            MyInput = new Entry();
            MyInput.Text = InputText;
            MyInput.TextColor = TextColor;
            MyInput.Placeholder = PlaceText;
            
            TransformInput = new Transformer();

            Instantiater.Instantiate(MyInput);

            Run();

        }
        public EntryMixed(string InputText, Xamarin.Forms.Color TextColor)
        {
            MyInput = new Entry();
            MyInput.Text = InputText;
            MyInput.TextColor = TextColor;
           
            TransformInput = new Transformer();

            Instantiater.Instantiate(MyInput);

            Run();

        }
        public EntryMixed(string InputText)
        {
            MyInput = new Entry();
            MyInput.Text = InputText;
            TransformInput = new Transformer();

            Instantiater.Instantiate(MyInput);

            Run();

        }
        public EntryMixed()
        {
            MyInput = new Entry();
          
            TransformInput = new Transformer();

            Instantiater.Instantiate(MyInput);

            Run();

        }
        public void Run()
        {
            CustomXamarin.SetButtonXML(MyInput, TransformInput, false, false);

            // TextSize 30 with a 0.5 height ratio (an 800-high screen) gives a font size of 15. A
            // zero ratio from an unset resolution gives 0.
            MyInput.FontSize = TextSize * ResolutionS.ResolutionPercentage.Y;
        }
        private void Enabled(bool On)
        {
            MyInput.IsVisible = On;
        }
    }
}
