/*
 * Adds, removes and raises views in a scene's RelativeLayout. The scene is either
 * SceneEditor.SceneNow or one found by name or index. Views are pinned to the layout origin, so
 * their visible placement comes from the TranslationX and TranslationY values set elsewhere.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace CustomXam
{
    public static class Instantiater
    {
        public static void Instantiate(View OBJ)
        {
            // The constraint always returns 0, which places the child at the layout's origin
            // before any translation.
            SceneEditor.SceneNow.MyScene.Children.Add(OBJ,Constraint.RelativeToParent((parent) =>
            {
                return 0;
        }));
        }

        public static void Destroy(View OBJ)
        {
            SceneEditor.SceneNow.MyScene.Children.Remove(OBJ);
        }

        public static void ToTop(View OBJ)
        {
            SceneEditor.SceneNow.MyScene.RaiseChild(OBJ);
        }

        public static void InstantiateInThisSceneName(View OBJ , string SceneName)
        {
            SceneXamarin S = SceneEditor.GetSceneByName(SceneName);

            // An unknown name or index gives null, and the view is then silently not added.
            if (S != null)
            {
                S.MyScene.Children.Add(OBJ, Constraint.RelativeToParent((parent) =>
                {
                    return 0;
                }));
            }
        }

        public static void InstantiateInThisSceneIndex(View OBJ, int SceneIndex)
        {
            SceneXamarin S = SceneEditor.GetSceneByIndex(SceneIndex);

            if (S != null)
            {
                S.MyScene.Children.Add(OBJ, Constraint.RelativeToParent((parent) =>
                {
                    return 0;
                }));
            }
        }

    }
}
