// The host's part: scene 29, the final scene: six backdrops and six characters in the order of the
// saved USER_CHOICE (FinalSceneController shows the chosen pair), and the button back to the menu.
using UnityEngine;

namespace Example
{
    public static class FinalScene
    {
        public static void Build()
        {
            Kit.Camera();
            FinalSceneController controller = Kit.Obj("FinalSceneController").AddComponent<FinalSceneController>();
            controller.backgrounds = new GameObject[6];
            controller.folks = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                controller.backgrounds[i] = Kit.Obj("Backdrop" + i);
                controller.folks[i] = Kit.Obj("Character" + i, null, 0, -1);
            }
            Kit.LabelledButton("BackButton", Kit.UI("Canvas").transform, "Back", controller.BackToMenu, -5, 4);
        }
    }
}
