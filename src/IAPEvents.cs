using Soomla.Store;
using UnityEngine;

/// <summary>
/// Listens to the store's purchase event and unlocks what was bought: the music plugin item sets
/// unlockYourMusicPlugin and MUSIC_PLUGIN_UNLOCKED, the characters item sets CHARACTERS_UNLOCKED.
/// </summary>
public class IAPEvents : MonoBehaviour
{
    public const string MUSIC_PLUGIN_ITEM = "music_plugin";
    public const string CHARACTERS_ITEM = "unlock_characters";

    public static bool unlockYourMusicPlugin = false;

    void OnEnable()
    {
        StoreEvents.OnItemPurchased += onItemPurchased;
    }

    void OnDisable()
    {
        StoreEvents.OnItemPurchased -= onItemPurchased;
    }

    public void onItemPurchased(PurchasableVirtualItem item, string payload)
    {
        Debug.Log("Item purchased: " + item.ItemId);
        if (item.ItemId == MUSIC_PLUGIN_ITEM)
        {
            unlockYourMusicPlugin = true;
            PlayerPrefs.SetInt("MUSIC_PLUGIN_UNLOCKED", 1);
        }
        else if (item.ItemId == CHARACTERS_ITEM)
        {
            PlayerPrefs.SetInt("CHARACTERS_UNLOCKED", 1);
        }
    }
}
