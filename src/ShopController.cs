/*
 * Controls the shop overlay. Show fills the credits label from GameDataManager and the three
 * prices from IAPManager, then activates the panel and plays its fade-in. Hide fades out and
 * deactivates after 0.5 s. Purchase and restore buttons pass straight through to the IAPManager
 * singleton, and UpdateCredits refreshes the label without reopening the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour {

    public Text CreditsLabelText;

    public Text NoAdsPriceText;
    public Text Credits200PriceText;
    public Text Credits800PriceText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Update runs only while the panel is active, so Escape closes the shop and is left to the
        // menu when the shop is closed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Hide();
        }
	}

    public void Show()
    {
        GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();

        CreditsLabelText.text = "Your credits: " + GameObject.FindObjectOfType<GameDataManager>().credits;

        // Prices are asked for each time the panel opens, using the same product keys the purchase
        // calls rely on.
        NoAdsPriceText.text = IAPManager.Instance.GetItemPrice("noads");
        Credits200PriceText.text = IAPManager.Instance.GetItemPrice("credits200");
        Credits800PriceText.text = IAPManager.Instance.GetItemPrice("credits800");

        // The object has to be active before its Animator can play the fade-in.
        gameObject.SetActive(true);
        GetComponent<Animator>().Play("fade-in");
    }

    public void Hide()
    {
        GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
        // The object is deactivated once the fade-out has played.
        GetComponent<Animator>().Play("fade-out");
        // The 0.5 s delay is meant to match the fade-out length; Deactivate is called by name.
        Invoke("Deactivate", 0.5f);
    }

    void Deactivate()
    {
        gameObject.SetActive(false);
    }

    public void BuyNoAds()
    {
        IAPManager.Instance.BuyNoAds();
    }

    public void BuyCredits200()
    {
        IAPManager.Instance.BuyCredits200();
    }

    public void BuyCredits800()
    {
        IAPManager.Instance.BuyCredits800();
    }

    public void RestorePurchases()
    {
        IAPManager.Instance.RestorePurchases();
    }

    public void UpdateCredits()
    {
        // Reads the current credits from GameDataManager, so it shows whatever value has last been
        // stored there.
        CreditsLabelText.text = "Your credits: " + GameObject.FindObjectOfType<GameDataManager>().credits;
    }
}
