/*
 * Shows a username entry, a password entry and a login button, laid out relative to one parent
 * Transformer. The button runs Loger, which loads the user count and reads user records one at a
 * time from id 0 upward. It stops at the first record whose name matches and whose stored hash
 * accepts the typed password. That record becomes FireBasePrefab.data; if none matches, a failure
 * message is shown.
 */
using Replicant;
using System;
using System.Numerics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CustomXam
{
   public class LoginScreen
    {
        public EntryMixed NameEntry;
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
        public LoginScreen()
        {
            // The constructor does not call Run, so layout waits until transformButton is
            // assigned.
            TransformButton = new Transformer();

            NameEntry = new EntryMixed("", Color.Black, "Username");
            PassEntry = new EntryMixed("", Color.Black, "Password");

            FinishButton = new ButtonMixed("Trans.png", 1, Color.Black);
            FinishButton.MyText.Text = " Login ";
            FinishButton.MyButton.Clicked += new EventHandler(delegate (object s, EventArgs e) 
            {
                Loger();
            });

        }
        public void Run()
        {
            // The entries are stacked 100 units apart, with the button at (100,200), all offset
            // from the screen's final position.
            NameEntry.transformButton = new Transformer(new Vector3(400, 100, 0) + TransformButton.scalerfinal, new Vector3(0, 0, 0) + TransformButton.positionerfinal);
            PassEntry.transformButton = new Transformer(new Vector3(400, 100, 0) + TransformButton.scalerfinal, new Vector3(0, 100, 0) + TransformButton.positionerfinal);
            FinishButton.transformButton = new Transformer(new Vector3(200, 100, 0) + TransformButton.scalerfinal, new Vector3(100, 200, 0) + TransformButton.positionerfinal);
        }

        public async void Loger()
        {
            await DbTimeGetAndSet.GetDbTimeAsyncTask();
            // With a count of "3", this reads Db/0, Db/1 and Db/2 in order, awaiting each before
            // the next.
            for (int i = 0; i < int.Parse(FireBasePrefab.dbtime.Length); i++)
            {
                Data user = await FireBasePrefab.GetData<Data>(i);
                // The text is read into a local on the calling thread, so the worker-thread lambda
                // below only uses that string.
                string pass = PassEntry.MyInput.Text;
                // The name test comes first, so the costly hash only runs for records whose name
                // matches.
                if (user.name == NameEntry.MyInput.Text && await System.Threading.Tasks.Task.Run(() => FireBasePrefab.CheckPass(user.pass, pass)))
                {
                    FireBasePrefab.data = user;
                    MessageBox.Log("Login Complete!");
                    return;
                }
            }
            MessageBox.Log("Wrong Username or Password");
        }

    }
}
