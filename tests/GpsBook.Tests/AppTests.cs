/*
 * Launches the app headless through Phone and checks, on its UI thread, the first scene, the
 * message box, the debug console, per-tick placement and restarting. Phone.Launch returns the
 * MainActivity only after DbTime has been read. Each check that reads views runs inside
 * Phone.OnUi, and values the app sets later are polled with Phone.WaitFor.
 */
using System;
using CustomXam;
using GpsBook.Droid;
using Replicant;
using Xunit;

namespace GpsBook.Tests
{
    public class AppTests
    {
        [Fact]
        public void LaunchShowsTheFirstSceneWithEveryScreenAndReadsDbTime()
        {
            MainActivity app = Phone.Launch();
            Phone.OnUi(() =>
            {
                Assert.Equal("inicio0", SceneEditor.SceneNow.MyName);
                // The scene's layout must be the page's content, and the views of every screen
                // share that one layout.
                Assert.Same(SceneEditor.SceneNow.MyScene, MainPage.MySelf.Content);
                var views = SceneEditor.SceneNow.MyScene.Children;
                Assert.Contains(app.registerScreen.EmailEntry.MyInput, views);
                Assert.Contains(app.loginScreen.FinishButton.MyButton, views);
                Assert.Contains(app.barTop.LogOut.MyButton, views);
                Assert.Contains(app.MySlider.MySlider, views);
                Assert.Contains(MessageBox.FinishButton.MyButton, views);
                Assert.Equal("Welcome To RalvaVel", MessageBox.MyText.MyText.Text);
                // Launch only waits for Length to be non-null; here it must also equal "0".
                Assert.Equal("0", FireBasePrefab.dbtime.Length);
            });
        }

        [Fact]
        public void EachTickPlacesTheScreensAndTheSliderMovesTheTopBar()
        {
            MainActivity app = Phone.Launch();
            var scale = ResolutionS.ResolutionPercentage;
            // Placement happens on ticks, so the test polls until the log-out button reaches x =
            // 1600 * scale.X (800 at a 0.5 scale) before checking the rest.
            Phone.WaitFor(() => Math.Abs(app.barTop.LogOut.MyButton.TranslationX - (900 + 700) * scale.X) < 0.01);
            Phone.OnUi(() =>
            {
                Assert.Equal(200 * scale.X, app.loginScreen.NameEntry.MyInput.TranslationX, 2);
                Assert.Equal(100 * scale.Y, app.loginScreen.NameEntry.MyInput.TranslationY, 2);
                Assert.Equal(700 * scale.Y, app.registerScreen.NameEntry.MyInput.TranslationY, 2);
                Assert.Equal(400 * scale.Y, MessageBox.Box.MyButton.TranslationY, 2);
                Assert.Equal(0, app.barTop.LogOut.MyButton.TranslationY, 2);
                // scale is a Vector3 copy taken before this reset to 1 by 1, so the wait below
                // still compares against -75 times the launch-time scale.Y.
                ResolutionS.DefResolutionS(1, 1);
                app.MySlider.MySlider.Value = 0.1;
            });
            Phone.WaitFor(() => Math.Abs(app.barTop.LogOut.MyButton.TranslationY + 75 * scale.Y) < 0.01);
        }

        [Fact]
        public void MessageBoxShowsTheLogAndOkHidesAllItsViews()
        {
            Phone.Launch();
            Phone.OnUi(() =>
            {
                MessageBox.Log("Saved");
                Assert.Equal("Saved", MessageBox.MyText.MyText.Text);
                Assert.True(MessageBox.Box.MyButton.IsVisible);
                MessageBox.FinishButton.MyButton.SendClicked();
                // Ok must hide both the button and the text of all three parts of the box.
                foreach (ButtonMixed part in new[] { MessageBox.Box, MessageBox.MyText, MessageBox.FinishButton })
                {
                    Assert.False(part.MyButton.IsVisible);
                    Assert.False(part.MyText.IsVisible);
                }
            });
        }

        [Fact]
        public void DebugConsoleShowsTheLogAndATapClearsIt()
        {
            // With the console on, the log already holds the DbTime length read at launch.
            Phone.Launch(new MainActivity { ConsoleEnabled = true });
            Phone.OnUi(() =>
            {
                Assert.Contains(Debug0.Consola.MyButton, SceneEditor.SceneNow.MyScene.Children);
                Assert.Contains("DbTime.Length:0 (Async)", Debug0.Consola.MyText.Text);
                Debug0.Consola.MyButton.SendClicked();
                Assert.Equal("", Debug0.Consola.MyText.Text);
            });
        }

        [Fact]
        public void RestartShowsANewSceneWithNewScreensAndKeepsTheOldScene()
        {
            MainActivity app = Phone.Launch();
            Phone.OnUi(() =>
            {
                SceneXamarin first = SceneEditor.SceneNow;
                LoginScreen firstLogin = app.loginScreen;
                // Restarting builds a second scene named inicio1 with fresh screens and shows it
                // on the page. The first scene stays registered in SceneEditor.Scenes.
                app.Reiniciar();
                Assert.Equal("inicio1", SceneEditor.SceneNow.MyName);
                Assert.Same(SceneEditor.SceneNow.MyScene, MainPage.MySelf.Content);
                Assert.NotSame(firstLogin, app.loginScreen);
                Assert.Contains(app.loginScreen.NameEntry.MyInput, SceneEditor.SceneNow.MyScene.Children);
                Assert.Contains(first, SceneEditor.Scenes.Values);
            });
        }
    }
}
