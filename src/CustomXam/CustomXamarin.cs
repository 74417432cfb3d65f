/*
 * Applies a Transformer's final scale, position and rotation to a Xamarin.Forms view. Scale and
 * position are multiplied per axis by ResolutionS.ResolutionPercentage, so layout values are given
 * in one reference resolution and adapt to the screen. Rotation is copied unscaled.
 */
using Replicant;
using Xamarin.Forms;

namespace CustomXam
{
    public static class CustomXamarin
    {
        public static void SetButtonXML(View MyButton, Transformer MyTransformer, bool Centred, bool IsImage)
        {

            double WidthX = MyTransformer.scalerfinal.X * ResolutionS.ResolutionPercentage.X;
            double HeightX = MyTransformer.scalerfinal.Y * ResolutionS.ResolutionPercentage.Y;

            // When centred, half the scaled size is subtracted so the position marks the view's
            // centre. For example, with position X 200, scale X 100 and percentage 1, TranslationX
            // becomes 150.
            if (Centred)
            {
                MyButton.TranslationX = MyTransformer.positionerfinal.X * ResolutionS.ResolutionPercentage.X - WidthX / 2;
                MyButton.TranslationY = MyTransformer.positionerfinal.Y * ResolutionS.ResolutionPercentage.Y - HeightX / 2;
            }

            if (!Centred)
            {
                MyButton.TranslationX = MyTransformer.positionerfinal.X * ResolutionS.ResolutionPercentage.X;
                MyButton.TranslationY = MyTransformer.positionerfinal.Y * ResolutionS.ResolutionPercentage.Y;

            }

            // Images keep their own size and only get translation and rotation.
            if (!IsImage)
            {
                MyButton.WidthRequest = WidthX;
                MyButton.HeightRequest = HeightX;
            }

            MyButton.RotationX = MyTransformer.Rotationerfinal.X;
            MyButton.RotationY = MyTransformer.Rotationerfinal.Y;
            MyButton.Rotation = MyTransformer.Rotationerfinal.Z;
        }
    }
}
