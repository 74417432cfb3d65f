/*
 * Keeps a registry of scenes, each wrapping its own RelativeLayout, keyed by consecutive integers
 * taken from ScenesCreated. SceneNow is the active scene, and setting it puts its layout in as the
 * main page's content. SceneGet holds the result of the latest lookup.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Replicant;

namespace CustomXam
{
    public static class SceneEditor
    {
        public static Dictionary<int, SceneXamarin> Scenes = new Dictionary<int, SceneXamarin>();
        public static SceneXamarin SceneGet;
        public static SceneXamarin SceneNow;
        public static int ScenesCreated = 0;
        public static void CreateScene(string SceneName)
        {
            // The key is the running counter, so scenes get keys 0, 1, 2 and so on in creation
            // order.
            Scenes.Add(ScenesCreated, new SceneXamarin() { MyName = SceneName });
            ScenesCreated++;
        }

        public static void CreateSceneAndSet(string SceneName)
        {
            Scenes.Add(ScenesCreated, new SceneXamarin() { MyName = SceneName });
            // The new scene is shown at once, before the counter moves on to the next key.
            SetSceneByIndex(ScenesCreated);
            SceneNow = GetSceneByIndex(ScenesCreated);
            ScenesCreated++;
        }

        public static void SetSceneByIndex(int SceneIndex)
        {
            Scenes.TryGetValue(SceneIndex,out SceneNow);
            GpsBook.MainPage.MySelf.Content = SceneNow.MyScene;
        }

        public static void SetSceneByName(string SceneName)
        {
            SceneXamarin S;

            // The loop walks keys 0 to Count-1, which matches the consecutive keys that
            // CreateScene and CreateSceneAndSet hand out. There is no break, so when names repeat,
            // the last matching scene becomes current.
            for (int a = 0; a < Scenes.Count; a++)
            {
                Scenes.TryGetValue(a, out S);

                if (SceneName == S.MyName)
                {
                    SceneNow = S;
                    GpsBook.MainPage.MySelf.Content = SceneNow.MyScene;
                }
            }
        }

        public static SceneXamarin GetSceneByName(string SceneName)
        {
            // SceneGet is reset first, so a name that does not match gives null rather than an
            // earlier result.
            SceneGet = null;
            SceneXamarin S;

            for (int a = 0; a < Scenes.Count; a++)
            {
                Scenes.TryGetValue(a, out S);

                // There is no early exit, so with duplicate names the scene with the highest key
                // is returned.
                if (SceneName == S.MyName)
                {
                    SceneGet = S;
                }
            }
            return SceneGet;
        }

        public static SceneXamarin GetSceneByIndex(int SceneIndex)
        {
            SceneXamarin S;
            // A missing index leaves S null, and null is then returned and stored.
            Scenes.TryGetValue(SceneIndex, out S);
            SceneGet = S;
            return S;
        }
    }

    /// <summary>
    /// Holds one scene: a fresh RelativeLayout, plus an index and a name. SceneEditor sets only
    /// MyName, so MyIndex stays 0 for scenes it creates.
    /// </summary>
    public class SceneXamarin
    {
        public RelativeLayout MyScene;
        public int MyIndex;
        public string MyName;

        public SceneXamarin()
        {
            MyScene = new RelativeLayout();
        }

        public SceneXamarin(int Index)
        {
            MyScene = new RelativeLayout();
            MyIndex = Index;
        }

        public SceneXamarin(string Name)
        {
            MyScene = new RelativeLayout();
            MyName = Name;
        }

        public SceneXamarin(int index ,string name)
        {
            MyScene = new RelativeLayout();
            MyIndex = index;
            MyName = name;
        }
    }
}
