using Soomla.Store;
using UnityEngine;

/// <summary>
/// Opens the unlock pop-up for locked characters. Its buy button asks the store for the characters
/// item; its close button plays the hide animation.
/// </summary>
public class UnlockItem : MonoBehaviour
{
    public GameObject featurePopUp;

    public void UnlockCharacter()
    {
        featurePopUp.SetActive(true);
        featurePopUp.GetComponent<Animator>().SetBool("showFeaturePopUp", true);
    }

    public void BuyCharacters()
    {
        StoreInventory.BuyItem(IAPEvents.CHARACTERS_ITEM);
    }

    public void ClosePopUp()
    {
        featurePopUp.GetComponent<Animator>().SetBool("hideFeaturePopUp", true);
    }
}
