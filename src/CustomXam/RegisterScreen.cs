/*
 * Shows name, email and password entries and a register button, stacked 100 units apart relative
 * to one parent Transformer. Clicking the button copies the raw entry text into the shared
 * FireBasePrefab.data and passes it to Register. Register assigns the id, hashes the password and
 * uploads the record.
 */
using Replicant;
using System;
using System.Numerics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CustomXam
{
    public class RegisterScreen
    {
        public EntryMixed NameEntry;
        public EntryMixed EmailEntry;
        public EntryMixed PassEntry;
        public ButtonMixed FinishButton;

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
        public RegisterScreen()
        {
            // The constructor does not call Run, so layout waits until transformButton is
            // assigned.
            TransformButton = new Transformer();

            NameEntry = new EntryMixed("", Color.Black, "Username");
            EmailEntry = new EntryMixed("", Color.Black, "Email");
            PassEntry = new EntryMixed("", Color.Black, "Password");
            
            FinishButton = new ButtonMixed("Trans.png", 1, Color.Black);
            FinishButton.MyText.Text = " Register ";
            FinishButton.MyButton.Clicked += new EventHandler(delegate (object s, EventArgs e) 
            {
                // FireBasePrefab.Start must have run, or data is null here. Register is not
                // awaited, so the handler returns before the upload finishes.
                FireBasePrefab.data.name = NameEntry.MyInput.Text;
                FireBasePrefab.data.email = EmailEntry.MyInput.Text;
                FireBasePrefab.data.pass = PassEntry.MyInput.Text;
                FireBasePrefab.Register(FireBasePrefab.data);
            });

        }
        public void Run()
        {
            // The entries sit at y offsets 0, 100 and 200 and the button at (100,300), each added
            // to the screen's final position. Sizes add its final scale.
            NameEntry.transformButton = new Transformer(new Vector3(400, 100, 0) + TransformButton.scalerfinal, new Vector3(0, 0, 0) + TransformButton.positionerfinal);
            EmailEntry.transformButton = new Transformer(new Vector3(400, 100, 0) + TransformButton.scalerfinal, new Vector3(0, 100, 0) + TransformButton.positionerfinal);
            PassEntry.transformButton = new Transformer(new Vector3(400, 100, 0) + TransformButton.scalerfinal, new Vector3(0, 200, 0) + TransformButton.positionerfinal);
           FinishButton.transformButton = new Transformer(new Vector3(200, 100, 0)+TransformButton.scalerfinal, new Vector3(100, 300, 0) + TransformButton.positionerfinal);
        }


    }
}
