/*
 * Registers three store products on Awake and hands each completed purchase or restore to
 * ProcessPurchase, which applies the product to the game. The Buy methods only start a purchase;
 * nothing is granted until the store calls back with the product id.
 */
using UnityEngine;
using Purchasing;

/// <summary>
/// In-app purchases through the store, kept across scenes: no ads, and packs of 200 or 800 credits.
/// </summary>
public class IAPManager : MonoBehaviour {
  public static IAPManager Instance;
  private Store store;

  void Awake() {
    Instance = this;
    DontDestroyOnLoad(gameObject);
    store = new Store();
    store.AddProduct("noads", ProductType.NonConsumable);
    store.AddProduct("credits200", ProductType.Consumable);
    store.AddProduct("credits800", ProductType.Consumable);
  }

  public string GetItemPrice(string productId) {
    return store.GetPrice(productId);
  }

  public void BuyNoAds() {
    store.Purchase("noads", ProcessPurchase);
  }

  public void BuyCredits200() {
    store.Purchase("credits200", ProcessPurchase);
  }

  public void BuyCredits800() {
    store.Purchase("credits800", ProcessPurchase);
  }

  /// <summary>
  /// A restored no-ads counts as bought.
  /// </summary>
  public void RestorePurchases() {
    store.RestorePurchases(ProcessPurchase);
  }

  void ProcessPurchase(string productId) {
    GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
    // For noads, AdManager is asked to remove ads only while gameDataManager still shows them, and
    // the method returns before any credit change or save.
    if (productId.Equals("noads")) {
      if (gameDataManager.showAds) {
        GameObject.FindObjectOfType<AdManager>().RemoveAds();
      }
      return;
    }
    // Every id other than noads and credits200 adds 800, including credits800.
    gameDataManager.credits += productId.Equals("credits200") ? 200 : 800;
    gameDataManager.SaveUserData();
    ShopController shop = GameObject.FindObjectOfType<ShopController>();
    // A shop may not be open in this scene; its credit display is refreshed only if one is.
    if (shop != null) {
      shop.UpdateCredits();
    }
  }
}
