// The host's part: every scene the code loads, by build index: 0 main menu, 1-24 levels, 25-28
// "your music" levels, 29 final scene.
using UnityEngine;

namespace Example
{
    public static class Scenes
    {
        public static void RegisterAll()
        {
            Engine.RegisterScene(0, MenuScene.Build);
            for (int i = 1; i <= 28; i++)
            {
                int scene = i;
                Engine.RegisterScene(scene, () => LevelScene.Build(scene));
            }
            Engine.RegisterScene(29, FinalScene.Build);
        }
    }
}
