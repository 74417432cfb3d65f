using System.Threading.Tasks;
using CustomXam;
using GpsBook.Droid;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GpsBook.Tests
{
    public class DatabaseTests
    {
        static void Register(MainActivity app, string name, string email, string pass)
        {
            Phone.OnUi(() =>
            {
                app.registerScreen.NameEntry.MyInput.Text = name;
                app.registerScreen.EmailEntry.MyInput.Text = email;
                app.registerScreen.PassEntry.MyInput.Text = pass;
                app.registerScreen.FinishButton.MyButton.SendClicked();
            });
            // Returns only after the register message appears, so a following registration starts
            // after this one completes.
            Phone.WaitFor(() => MessageBox.MyText.MyText.Text == "Register Complete!");
        }

        static string Login(MainActivity app, string name, string pass)
        {
            Phone.OnUi(() =>
            {
                app.loginScreen.NameEntry.MyInput.Text = name;
                app.loginScreen.PassEntry.MyInput.Text = pass;
                app.loginScreen.FinishButton.MyButton.SendClicked();
            });
            Phone.WaitFor(() => !MessageBox.MyText.MyText.Text.EndsWith("Please Wait"));
            return Phone.OnUi(() => MessageBox.MyText.MyText.Text);
        }

        [Fact]
        public void RegisteringTwoUsersStoresThemAndMovesDbTime()
        {
            MainActivity app = Phone.Launch(new MainActivity { ConsoleEnabled = true });
            Register(app, "ana", "ana@mail.test", "secret-a");
            Register(app, "bob", "bob@mail.test", "secret-b");

            // Reads the whole tree from the server, bypassing the app.
            JToken db = Phone.Db("");
            // No plain password may appear anywhere in the stored data.
            Assert.DoesNotContain("secret-", db.ToString());
            JObject ana = (JObject)db["Db"][0];
            ana.Remove("pass");
            // Apart from the pass, ana's record stores every field as a string: id "0", zero
            // coordinates, offline, and friends "0_". Bob, the second user, gets "1_".
            Assert.True(JToken.DeepEquals(JToken.Parse("{'id':'0','name':'ana','email':'ana@mail.test','lat':'0','lng':'0','Online':'false','friends':'0_'}"), ana));
            Assert.Equal("bob", (string)db["Db"][1]["name"]);
            Assert.Equal("1_", (string)db["Db"][1]["friends"]);
            // DbTime records two users and the last name saved, and its LastPassSaved must equal
            // bob's stored pass token exactly.
            Assert.True(JToken.DeepEquals(JToken.Parse("{'Length':'2','LastNameSaved':'bob','LastPassSaved':" + db["Db"][1]["pass"].ToString(Newtonsoft.Json.Formatting.None) + "}"), db["DbTime"]));
            string console = Phone.OnUi(() => Debug0.Consola.MyText.Text);
            // The console log shows records with the pass masked as ***.
            Assert.Contains("\"pass\":\"***\"", console);
            Assert.DoesNotContain("secret-", console);
        }

        [Fact]
        public void LoginTakesTheMatchingUserAndRefusesAWrongPassword()
        {
            MainActivity app = Phone.Launch();
            Register(app, "ana", "ana@mail.test", "secret-a");
            Register(app, "bob", "bob@mail.test", "secret-b");
            Data before = FireBasePrefab.data;

            Assert.Equal("Wrong Username or Password", Login(app, "ana", "secret-b"));
            // A wrong password leaves FireBasePrefab.data as the same object.
            Assert.Same(before, FireBasePrefab.data);
            Assert.Equal("Login Complete!", Login(app, "ana", "secret-a"));
            Assert.Equal("ana", FireBasePrefab.data.name);
            Assert.Equal("0", FireBasePrefab.data.id);
        }

        [Fact]
        public async Task RecordsAndDbTimeAreWrittenAndReadBackByPath()
        {
            Phone.Launch();
            Phone.OnUi(() =>
            {
                FireBasePrefab.data = new Data { name = "carl", pass = "p" };
                FireBasePrefab.SetData(5);
            });
            Phone.WaitFor(() => (string)Phone.Db("Db/5/name") == "carl");
            // GetData returns a task, which OnUi hands back and the test awaits off the UI thread.
            Data read = await Phone.OnUi(() => FireBasePrefab.GetData<Data>(5));
            Assert.Equal("p", read.pass);

            Phone.OnUi(() =>
            {
                FireBasePrefab.dbtime = new DbTime { Length = "7", LastNameSaved = "carl" };
                DbTimeGetAndSet.SetDbTime();
                FireBasePrefab.dbtime = null;
                // GetDbTime must fill dbtime before returning, since it is read in the same UI
                // callback.
                DbTimeGetAndSet.GetDbTime();
                Assert.Equal("7", FireBasePrefab.dbtime.Length);
                Assert.Equal("carl", FireBasePrefab.dbtime.LastNameSaved);
            });
        }
    }
}
