/*
 * Checks the CustomXam helpers on the launched app: creating, switching and looking up scenes by
 * name and index, adding views to a scene, resolution-scaled placement, and button click colours
 * and visibility. Each check runs on the app's UI thread through Phone.OnUi.
 */
using CustomXam;
using Replicant;
using System.Numerics;
using Xamarin.Forms;
using Xunit;

namespace GpsBook.Tests
{
    public class CustomXamTests
    {
        [Fact]
        public void ScenesAreCreatedSetFoundAndTakeViews()
        {
            Phone.Launch();
            Phone.OnUi(() =>
            {
                SceneEditor.CreateScene("menu");
                // The newest scene's index is one below ScenesCreated, so an index equal to
                // ScenesCreated is past the end and looks up null below.
                int menu = SceneEditor.ScenesCreated - 1;
                SceneEditor.CreateSceneAndSet("map");
                SceneXamarin map = SceneEditor.GetSceneByName("map");
                Assert.Same(map.MyScene, MainPage.MySelf.Content);
                SceneEditor.SetSceneByIndex(menu);
                Assert.Same(SceneEditor.GetSceneByIndex(menu).MyScene, MainPage.MySelf.Content);
                SceneEditor.SetSceneByName("map");
                Assert.Same(map, SceneEditor.SceneNow);
                Assert.Null(SceneEditor.GetSceneByName("nowhere"));
                Assert.Null(SceneEditor.GetSceneByIndex(SceneEditor.ScenesCreated));

                Label named = new Label(), indexed = new Label(), lost = new Label();
                Instantiater.InstantiateInThisSceneName(named, "map");
                Instantiater.InstantiateInThisSceneIndex(indexed, menu);
                // An unknown scene name adds the view nowhere, so its Parent stays null.
                Instantiater.InstantiateInThisSceneName(lost, "nowhere");
                Assert.Contains(named, map.MyScene.Children);
                Assert.Contains(indexed, SceneEditor.GetSceneByIndex(menu).MyScene.Children);
                Assert.Null(lost.Parent);

                Label first = new Label();
                // With no scene named, views go to the current scene, which is map, set just
                // above.
                Instantiater.Instantiate(first);
                Instantiater.Instantiate(new Label());
                // ToTop moves the view to the end of the children even though another label was
                // added after it.
                Instantiater.ToTop(first);
                Assert.Same(first, map.MyScene.Children[map.MyScene.Children.Count - 1]);
                Instantiater.Destroy(first);
                Assert.DoesNotContain(first, map.MyScene.Children);
            });
        }

        [Fact]
        public void WidgetsArePlacedByTheResolutionAndButtonsShowTheirClickForTheirCooldown()
        {
            Phone.Launch();
            Phone.OnUi(() =>
            {
                ResolutionS.DefResolutionS(450, 800);
                BoxView centred = new BoxView();
                // At the 0.5 scale of 450 by 800, (100, 50) becomes a 50 by 25 request and (200,
                // 300) a point at (100, 150). Centring takes off half the size, giving (75,
                // 137.5).
                CustomXamarin.SetButtonXML(centred, new Transformer(new Vector3(100, 50, 0), new Vector3(200, 300, 0)), true, false);
                Assert.Equal(new[] { 75.0, 137.5, 50, 25 }, new[] { centred.TranslationX, centred.TranslationY, centred.WidthRequest, centred.HeightRequest });
                Image image = new Image();
                // Not centred, the point stays (100, 150), the size requests keep Xamarin's unset
                // -1, and the z rotation of 90 becomes Rotation.
                CustomXamarin.SetButtonXML(image, new Transformer(new Vector3(100, 50, 0), new Vector3(200, 300, 0), new Vector3(0, 0, 90)), false, true);
                Assert.Equal(new[] { 100.0, 150, -1, -1, 90 }, new[] { image.TranslationX, image.TranslationY, image.WidthRequest, image.HeightRequest, image.Rotation });

                ButtonMixed button = new ButtonMixed("Trans.png", 1, Color.Black) { ClickedColor = Color.Red };
                button.MyButton.SendClicked();
                // Advancing the clock by exactly the first cooldown still shows the click colour;
                // 0.01 more reverts it to the normal colour.
                Time2.time += button.CoolDownsColors[0];
                button.Run();
                Assert.Equal(Color.Red, button.MyButton.BackgroundColor);
                Time2.time += 0.01f;
                button.Run();
                Assert.Equal(Color.Black, button.MyButton.BackgroundColor);

                // Disabling hides a button's image and text and an entry's input; visibleAll shows
                // both parts of the button again.
                button.enabled = false;
                EntryMixed entry = new EntryMixed("") { enabled = false };
                Assert.False(button.MyButton.IsVisible || button.MyText.IsVisible || entry.MyInput.IsVisible);
                button.visibleAll();
                Assert.True(button.MyButton.IsVisible && button.MyText.IsVisible);
            });
        }
    }
}
