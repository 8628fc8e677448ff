/*
 * Opens the store panel and hides a panel the caller passes in. That panel is remembered so
 * closing the store or buying shows it again.
 */
using UnityEngine;

public class RemoveAdsPopUp : MonoBehaviour {

    public GameObject store;
    private GameObject mainMenu;
    
	public void EnableStoreManager (GameObject objectToDisable) {
        mainMenu = objectToDisable;
		store.SetActive(true);        
        // A null panel is allowed, in which case only the store is toggled.
        if(mainMenu)
            mainMenu.SetActive(false);
	}

    public void DisableStoreManager()
	{
        SoundManager.instance.PlaySound(5);

        if (mainMenu)
            mainMenu.SetActive(true);
        store.SetActive (false);
	}

    public void OnMakePurchase()
	{
        // A purchase credits 20 coins at once, then closes the store in the same way as
        // DisableStoreManager.
        CoinManager.instance.AddCoinsNow(20);

        SoundManager.instance.PlaySound(5);

        if (mainMenu)
            mainMenu.SetActive(true);
        store.SetActive(false);
    }
}
