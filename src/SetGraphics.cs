/*
 * When the runtime loads, if the music plugin is unlocked through the MUSIC_PLUGIN_UNLOCKED
 * preference or IAPEvents.unlockYourMusicPlugin, it recolours the image of the object named
 * PlayWithYourMusic.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetGraphics : MonoBehaviour {

    public Button PlayWithYourMusic;

    public Button ForestWld;
    public Button DesertWld;
    public Button JungleWld;

    public static Sprite unlockedWorld2;
    public static Sprite unlockedWorld3;
    public static Sprite unlockedWorld4;

    [RuntimeInitializeOnLoadMethod]
    static void OnRunTimeLoadMethod()
    {
        
        if(PlayerPrefs.GetInt("MUSIC_PLUGIN_UNLOCKED") == 1 || IAPEvents.unlockYourMusicPlugin)
        {

            Debug.LogWarning("INITIALIZE ONLOADDDDDDDDDDDDDDDDDDDDDDDDDDDDDDDD");
            // The method is static and cannot use the serialized Button fields, so it finds the
            // object by name.
            GameObject.Find("PlayWithYourMusic").GetComponent<Button>().image.color = new Color(255, 255, 255, 255);
        }

    }
	
}
