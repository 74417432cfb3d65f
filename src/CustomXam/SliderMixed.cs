/*
 * Wraps a Xamarin.Forms Slider with a Transformer for placement. The slider is registered with
 * Instantiater when it is built. Assigning transformButton copies in the new local values and
 * calls Run to apply them.
 */
using CustomXam;
using Replicant;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CustomXam
{
    public class SliderMixed
    {
        protected Transformer TransformButton;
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
      
        public Slider MySlider;
        /// <summary>
        /// The default range is 0 to 0.2, starting at 0. Neither constructor calls Run, so
        /// placement is applied only once transformButton is assigned.
        /// </summary>
        public SliderMixed()
        {

            TransformButton = new Transformer();
            MySlider = new Slider();
            MySlider.Minimum = 0;
            MySlider.Maximum = 0.2;
            MySlider.Value = 0;

            

            Instantiater.Instantiate(MySlider);
  
            

        }
        public SliderMixed(float mini, float maxi, float normal)
        {

            TransformButton = new Transformer();
            // Xamarin's constructor takes the minimum, maximum and initial value in that order.
            MySlider = new Slider(mini, maxi, normal);



            Instantiater.Instantiate(MySlider);



        }
        public void Run()
        {
            CustomXamarin.SetButtonXML(MySlider, TransformButton, false, false);

        }

    }
}
