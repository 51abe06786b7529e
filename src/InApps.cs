/*
 * Sells in-game currency through Google Play billing and credits the buyer. Start fills the
 * product id table, picks whether rewards go to a GameManager or a MainMenu on the same object,
 * hooks billing and Upsight events, and initializes billing. The store screen's tabs and
 * checkboxes set productChecked, which MakePurchase sends to GoogleIAB. A success event consumes
 * the item, records it with Upsight and hands the id to RewardPurchase, which maps it to coins and
 * gems, adds to the persisted IAPDollars total and logs an analytics event. Failures and cancels
 * show a message through the GeneralGUI on the same object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InApps : MonoBehaviour
{
	/// <summary>
	/// Known product ids by index: 0-6 grant coins, 7-13 gems, 14 both, and 15-17 coins again.
	/// RewardPurchase and the checkbox lookups compare against these exact strings. Start replaces
	/// this array, so inspector values are overwritten.
	/// </summary>
	public string[] myProducts = new string[18];
	public GameManager gameManager;
	public MainMenu mainMenu;
	/// <summary>
	/// True only when Start finds a GameManager on this object; it selects gameManager over
	/// mainMenu for every credit.
	/// </summary>
	public bool ingame;
	/// <summary>
	/// Set to true by billingSupportedEvent when billing reports support.
	/// </summary>
	public bool androidCanMakePayments;
	/// <summary>
	/// Product id that MakePurchase will buy; set by CheckboxPurchase and by the tab methods.
	/// </summary>
	public string productChecked;
	/// <summary>
	/// Item whose checkbox is currently ticked. CheckboxPurchase unticks it before ticking a new
	/// one, so it must refer to an item with a Checkbox before the first call.
	/// </summary>
	public tk2dUIItem itemChecked;
	public bool showingCoinsMenu = true;
	public tk2dUIItem coinsDefaultProductButton;
	public tk2dUIItem gemsDefaultProductButton;
	public Transform coinsTabButton;
	public Transform gemsTabButton;
	public Transform coinsMenu;
	public Transform gemsMenu;

	/// <summary>
	/// Order matters here. Ids are filled and the reward target chosen before events are
	/// subscribed, and all handlers are attached before GoogleIAB.init, so a support or failure
	/// event raised during setup reaches them.
	/// </summary>
	public virtual void Start()
	{
		myProducts = new string[18];
		myProducts[0] = "com.altemex.ninjaslots.coins.1.99";
		myProducts[1] = "com.altemex.ninjaslots.coins.4.99";
		myProducts[2] = "com.altemex.ninjaslots.coins.9.99";
		myProducts[3] = "com.altemex.ninjaslots.coins.19.99";
		myProducts[4] = "com.altemex.ninjaslots.coins.49.99";
		myProducts[5] = "com.altemex.ninjaslots.coins.99.99b";
		myProducts[6] = "com.altemex.ninjaslots.coins.offer.49.99";
		myProducts[7] = "com.altemex.ninjaslots.gems.1.99";
		myProducts[8] = "com.altemex.ninjaslots.gems.4.99";
		myProducts[9] = "com.altemex.ninjaslots.gems.9.99";
		myProducts[10] = "com.altemex.ninjaslots.gems.19.99";
		myProducts[11] = "com.altemex.ninjaslots.gems.49.99";
		myProducts[12] = "com.altemex.ninjaslots.gems.99.99";
		myProducts[13] = "com.altemex.ninjaslots.offer.49.99";
		myProducts[14] = "com.altemex.ninjaslots.megabundle.99.99";
		myProducts[15] = "com.altemex.ninjaslots.bundle.1.99";
		myProducts[16] = "com.altemex.ninjaslots.bundle.4.99";
		myProducts[17] = "com.altemex.ninjaslots.bundle.9.99";
		// GameManager wins if both components exist. If neither exists, both references stay null
		// and ingame stays false.
		if (this.GetComponent(typeof(GameManager)))
		{
			gameManager = (GameManager)(this.GetComponent(typeof(GameManager)));
			ingame = true;
		}
		else if (this.GetComponent(typeof(MainMenu)))
		{
			mainMenu = (MainMenu)(this.GetComponent(typeof(MainMenu)));
		}
		GoogleIABManager.billingSupportedEvent += this.billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += PurchaseSuccessful;
		GoogleIABManager.queryInventorySucceededEvent += this.QueryInventorySuccess;
		// Every billing failure event, including billing not supported and a failed consume, ends
		// in the same "did not complete" message.
		GoogleIABManager.purchaseFailedEvent += this.PurchaseFailed;
		GoogleIABManager.billingNotSupportedEvent += this.PurchaseFailed;
		GoogleIABManager.queryInventoryFailedEvent += this.PurchaseFailed;
		GoogleIABManager.consumePurchaseFailedEvent += this.PurchaseFailed;
		// Upsight can start a purchase itself through UpSightPurchasePrompt and grant free coins
		// through myUnlockedRewardMethod.
		UpsightManager.makePurchaseEvent += this.UpSightPurchasePrompt;
		UpsightManager.unlockedRewardEvent += this.myUnlockedRewardMethod;
		string base64EncodedPublicKey = "your public key from the Android developer portal here";
		base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(base64EncodedPublicKey);
		// Ticks the default coins product so that productChecked holds a listed id before the
		// player presses buy.
		this.CheckboxPurchase(coinsDefaultProductButton);
	}

	/// <summary>
	/// Removes only the reward subscription. The other handlers stay attached to the static events
	/// until UnsubscribeToEvents runs.
	/// </summary>
	public virtual void OnDisable()
	{
		UpsightManager.unlockedRewardEvent -= this.myUnlockedRewardMethod;
	}

	/// <summary>
	/// Credits reward.quantity as gold. In game it is credited directly; in the menu it goes
	/// through MainMenu's AdjustGold coroutine, which only runs when passed to StartCoroutine.
	/// </summary>
	public virtual void myUnlockedRewardMethod(UpsightReward reward)
	{
		Debug.Log("Reward gained is : " + reward.name + " & qualitity is " + reward.quantity);
		string myText = "How does it feel to get " + reward.quantity + " Free Coins ! Keep Playing For More !";
		StartCoroutine(((GeneralGUI)(this.GetComponent(typeof(GeneralGUI)))).ShowMessage("BONUS Reward", myText));
		if (ingame)
		{
			gameManager.AdjustGold(reward.quantity);
		}
		else
		{
			StartCoroutine(mainMenu.AdjustGold(reward.quantity));
		}
	}

	/// <summary>
	/// Subscribed in Start; inventory results arrive here but nothing is done with them.
	/// </summary>
	public virtual void QueryInventorySuccess(List<GooglePurchase> inv, List<GoogleSkuInfo> history)
	{
	}

	public virtual void ProductListReceived(List<string> aProducts)
	{
	}

	/// <summary>
	/// Consumes the item right away so Google Play lets it be bought again, reports it to Upsight
	/// with a fixed price amount of 1, then grants it with quantity 1.
	/// </summary>
	public virtual void PurchaseSuccessful(GooglePurchase aPurchase)
	{
		GoogleIAB.consumeProduct(aPurchase.productId);
		double priceAmountMicros = 1;
		Upsight.trackInAppPurchase(aPurchase.productId, 1, UpsightAndroidPurchaseResolution.Purchased, priceAmountMicros, aPurchase.orderId, "Google");
		RewardPurchase(aPurchase.productId, 1);
	}

	/// <summary>
	/// Maps a product id to its grant by comparing it against myProducts. Each branch credits
	/// currency through gameManager or mainMenu, adds a whole-dollar figure times quantity to the
	/// IAPDollars pref, pushes it through ParseSaver, then tags an IAP analytics event with the
	/// price in cents. An id matching no entry grants nothing, yet the closing steps at the end
	/// still run.
	/// </summary>
	public virtual void RewardPurchase(string productIdentifier, int quantity)
	{
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();
		int priceint = 0;
		// Example: id 0 with quantity 1 credits 3300 gold, raises IAPDollars by 2 and logs Coins =
		// "199". The n0 format adds group separators, so 4999 becomes "4,999" in cultures that use
		// commas.
		if (productIdentifier == myProducts[0])
		{
			if (ingame)
			{
				gameManager.AdjustGold(3300 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(3300 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (2 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 199 * quantity;
			flurryParams.Add("Coins", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[1])
		{
			if (ingame)
			{
				gameManager.AdjustGold(12000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(12000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (5 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 499 * quantity;
			flurryParams.Add("Coins", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[2])
		{
			if (ingame)
			{
				gameManager.AdjustGold(78000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(78000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (10 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 999 * quantity;
			flurryParams.Add("Coins", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[3])
		{
			if (ingame)
			{
				gameManager.AdjustGold(300000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(300000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (20 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 1999 * quantity;
			flurryParams.Add("Coins", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[4])
		{
			if (ingame)
			{
				gameManager.AdjustGold(700000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(700000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (50 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 4999 * quantity;
			flurryParams.Add("Coins", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[5])
		{
			if (ingame)
			{
				gameManager.AdjustGold(2500000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(2500000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (100 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 9999 * quantity;
			flurryParams.Add("Coins", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[6])
		{
			// This offer grants the same gold as index 5, but it counts 50 IAPDollars and logs
			// 4999, matching the figures of index 4.
			if (ingame)
			{
				gameManager.AdjustGold(2500000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(2500000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (50 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 4999 * quantity;
			flurryParams.Add("Coins", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		// A second chain starts here. Since the ids are distinct, a coin id matched above matches
		// none of these branches, so nothing is credited twice.
		if (productIdentifier == myProducts[7])
		{
			if (ingame)
			{
				gameManager.AdjustGems(10 * quantity);
			}
			else
			{
				// Gems are adjusted directly in the menu, unlike gold, which needs a coroutine.
				mainMenu.AdjustGems(10 * quantity);
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (2 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 199 * quantity;
			flurryParams.Add("Gems", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[8])
		{
			if (ingame)
			{
				gameManager.AdjustGems(28 * quantity);
			}
			else
			{
				mainMenu.AdjustGems(28 * quantity);
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (5 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 499 * quantity;
			flurryParams.Add("Gems", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[9])
		{
			if (ingame)
			{
				gameManager.AdjustGems(60 * quantity);
			}
			else
			{
				mainMenu.AdjustGems(60 * quantity);
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (10 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 999 * quantity;
			flurryParams.Add("Gems", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[10])
		{
			if (ingame)
			{
				gameManager.AdjustGems(130 * quantity);
			}
			else
			{
				mainMenu.AdjustGems(130 * quantity);
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (20 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 1999 * quantity;
			flurryParams.Add("Gems", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[11])
		{
			if (ingame)
			{
				gameManager.AdjustGems(350 * quantity);
			}
			else
			{
				mainMenu.AdjustGems(350 * quantity);
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (50 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 4999 * quantity;
			flurryParams.Add("Gems", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[12])
		{
			if (ingame)
			{
				gameManager.AdjustGems(750 * quantity);
			}
			else
			{
				mainMenu.AdjustGems(750 * quantity);
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (100 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 9999 * quantity;
			flurryParams.Add("Gems", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[13])
		{
			if (ingame)
			{
				gameManager.AdjustGems(750 * quantity);
			}
			else
			{
				mainMenu.AdjustGems(750 * quantity);
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (50 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 4999 * quantity;
			flurryParams.Add("Gems", priceint.ToString("n0"));
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[14])
		{
			// Grants both currencies. The price is split across the Gems and Coins attributes with
			// integer division, so 9999 logs 4999 for each, and without the n0 formatting used
			// above.
			if (ingame)
			{
				gameManager.AdjustGems(750 * quantity);
				gameManager.AdjustGold(2500000 * quantity);
			}
			else
			{
				mainMenu.AdjustGems(750 * quantity);
				StartCoroutine(mainMenu.AdjustGold(2500000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (100 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 9999 * quantity;
			flurryParams.Add("Gems", (priceint / 2).ToString());
			flurryParams.Add("Coins", (priceint / 2).ToString());
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[15])
		{
			// Bundles 15-17 credit gold only and each add 100 IAPDollars. Their logged price is
			// still halved across both attributes, so 199 logs 99 twice.
			if (ingame)
			{
				gameManager.AdjustGold(12000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(12000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (100 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 199 * quantity;
			flurryParams.Add("Gems", (priceint / 2).ToString());
			flurryParams.Add("Coins", (priceint / 2).ToString());
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[16])
		{
			if (ingame)
			{
				gameManager.AdjustGold(78000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(78000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (100 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 499 * quantity;
			flurryParams.Add("Gems", (priceint / 2).ToString());
			flurryParams.Add("Coins", (priceint / 2).ToString());
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		else if (productIdentifier == myProducts[17])
		{
			if (ingame)
			{
				gameManager.AdjustGold(300000 * quantity);
			}
			else
			{
				StartCoroutine(mainMenu.AdjustGold(300000 * quantity));
			}
			PlayerPrefs.SetInt("IAPDollars", PlayerPrefs.GetInt("IAPDollars") + (100 * quantity));
			ParseSaver.ParseSaveInfo("IAPDollars", PlayerPrefs.GetInt("IAPDollars"), true);
			priceint = 999 * quantity;
			flurryParams.Add("Gems", (priceint / 2).ToString());
			flurryParams.Add("Coins", (priceint / 2).ToString());
			LocalyticsAndroid.tagEventWithAttributes("IAP", flurryParams);
		}
		((GeneralGUI)(this.GetComponent(typeof(GeneralGUI)))).CloseActiveInterface();
		StartCoroutine(((GeneralGUI)(this.GetComponent(typeof(GeneralGUI)))).ShowMessage("YOUR PURCHASE WAS SUCCESSFUL!", string.Empty));
		PlayerPrefsX.SetBool("AdsMode", false);
		PlayerPrefs.SetInt("Sessions", PlayerPrefs.GetInt("Sessions") - 1);
	}

	/// <summary>
	/// Sends a buy_cancel announcement through ParseSaver and shows the not-completed message;
	/// productId is not read.
	/// </summary>
	public virtual void PurchaseCancelled(string productId)
	{
		ParseSaver.UpsightAnnounceAds("buy_cancel", false);
		StartCoroutine(((GeneralGUI)(this.GetComponent(typeof(GeneralGUI)))).ShowMessage("YOUR PURCHASE DID NOT COMPLETE", string.Empty));
	}

	/// <summary>
	/// Parameterless overload so that events whose delegates carry no argument can share the same
	/// failure handling; it forwards an empty id.
	/// </summary>
	public virtual void PurchaseFailed()
	{
		this.PurchaseFailed(string.Empty);
	}

	public virtual void PurchaseFailed(string productId)
	{
		ParseSaver.UpsightAnnounceAds("buy_cancel", false);
		StartCoroutine(((GeneralGUI)(this.GetComponent(typeof(GeneralGUI)))).ShowMessage("YOUR PURCHASE DID NOT COMPLETE", string.Empty));
	}

	/// <summary>
	/// Buys productChecked only if it appears in myProducts; a null or unlisted id does nothing and
	/// shows no message. On a match the wait message shows, and the outcome arrives later through
	/// the billing events.
	/// </summary>
	public virtual void MakePurchase()
	{
		int x = 0;
		while (x < myProducts.Length)
		{
			if (myProducts[x] == productChecked)
			{
				StartCoroutine(((GeneralGUI)(this.GetComponent(typeof(GeneralGUI)))).ShowMessage("PLEASE WAIT", "Gathering information."));
				GoogleIAB.purchaseProduct(productChecked);
				break;
			}
			x++;
		}
	}

	/// <summary>
	/// Starts a purchase for whatever id Upsight supplies, without checking myProducts. ps.quantity
	/// is only logged; the grant later uses quantity 1 from PurchaseSuccessful.
	/// </summary>
	public virtual void UpSightPurchasePrompt(UpsightPurchase ps)
	{
		Debug.Log("Called the Upsight Purchase Prompt" + ps.productIdentifier + "+++++ " + ps.quantity);
		StartCoroutine(((GeneralGUI)(this.GetComponent(typeof(GeneralGUI)))).ShowMessage("PLEASE WAIT", "Gathering information."));
		GoogleIAB.purchaseProduct(ps.productIdentifier);
	}

	public virtual void billingSupportedEvent()
	{
		androidCanMakePayments = true;
	}

	/// <summary>
	/// Forwards the error text as the product id to PurchaseCancelled, so the same cancel message
	/// appears.
	/// </summary>
	public virtual void purchaseFailedEvent(string error)
	{
		PurchaseCancelled(error);
	}

	/// <summary>
	/// Removes every subscription made in Start; call it before this object goes away so the static
	/// events stop invoking it. Removing the reward handler again after OnDisable is harmless,
	/// since removing an absent delegate does nothing.
	/// </summary>
	public virtual void UnsubscribeToEvents()
	{
		GoogleIABManager.billingSupportedEvent -= this.billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= PurchaseSuccessful;
		GoogleIABManager.queryInventorySucceededEvent -= this.QueryInventorySuccess;
		GoogleIABManager.purchaseFailedEvent -= this.PurchaseFailed;
		GoogleIABManager.billingNotSupportedEvent -= this.PurchaseFailed;
		GoogleIABManager.queryInventoryFailedEvent -= this.PurchaseFailed;
		GoogleIABManager.consumePurchaseFailedEvent -= this.PurchaseFailed;
		UpsightManager.makePurchaseEvent -= this.UpSightPurchasePrompt;
		UpsightManager.unlockedRewardEvent -= this.myUnlockedRewardMethod;
	}

	/// <summary>
	/// Radio-button behaviour. Tapping an already ticked item does nothing. Otherwise the previous
	/// item is unticked, this one is ticked and remembered, and productChecked is set to the prefix
	/// plus productCode. If that id is not in myProducts, productChecked keeps its old value even
	/// though the tick still moves.
	/// </summary>
	public virtual void CheckboxPurchase(tk2dUIItem uiitem)
	{
		Checkbox checkbox = (Checkbox)(uiitem.GetComponent(typeof(Checkbox)));
		if (!checkbox.@checked)
		{
			((tk2dSprite)(itemChecked.GetComponentInChildren(typeof(tk2dSprite)))).SetSprite(((Checkbox)(itemChecked.GetComponent(typeof(Checkbox)))).uncheckedSprite);
			((Checkbox)(itemChecked.GetComponent(typeof(Checkbox)))).@checked = false;
			string newproduct = "com.altemex.ninjaslots." + checkbox.productCode;
			Debug.Log("Checked :" + newproduct);
			((tk2dSprite)(checkbox.GetComponentInChildren(typeof(tk2dSprite)))).SetSprite(checkbox.checkedSprite);
			checkbox.@checked = true;
			int x = 0;
			while (x < myProducts.Length)
			{
				if (myProducts[x] == newproduct)
				{
					productChecked = myProducts[x];
					break;
				}
				x++;
			}
			itemChecked = uiitem;
		}
	}

	/// <summary>
	/// Brings the coins panel forward by trading z depths with the gems panel (-1 versus 5,
	/// reversed in ShowGemsMenu). productChecked is set before CheckboxPurchase because that call
	/// returns early when the default button is already ticked. Without this, a gems id would stay
	/// selected after switching tabs.
	/// </summary>
	public virtual void ShowCoinsMenu()
	{
		showingCoinsMenu = true;
		Vector3 coinsMenuPosition = coinsMenu.transform.localPosition;
		coinsMenuPosition.z = -1;
		coinsMenu.transform.localPosition = coinsMenuPosition;
		Vector3 gemsMenuPosition = gemsMenu.transform.localPosition;
		gemsMenuPosition.z = 5;
		gemsMenu.transform.localPosition = gemsMenuPosition;
		productChecked = "com.altemex.ninjaslots." + ((Checkbox)(coinsDefaultProductButton.GetComponent(typeof(Checkbox)))).productCode;
		Debug.Log("Product here : " + productChecked);
		this.CheckboxPurchase(coinsDefaultProductButton);
		((tk2dSprite)(coinsTabButton.GetComponentInChildren(typeof(tk2dSprite)))).SetSprite("tab_buyCoins_on");
		((tk2dSprite)(gemsTabButton.GetComponentInChildren(typeof(tk2dSprite)))).SetSprite("tab_buyGems_off");
	}

	/// <summary>
	/// Mirror of ShowCoinsMenu for the gems panel, setting productChecked first for the same
	/// reason.
	/// </summary>
	public virtual void ShowGemsMenu()
	{
		showingCoinsMenu = false;
		Vector3 coinsMenuPosition = coinsMenu.transform.localPosition;
		coinsMenuPosition.z = 5;
		coinsMenu.transform.localPosition = coinsMenuPosition;
		Vector3 gemsMenuPosition = gemsMenu.transform.localPosition;
		gemsMenuPosition.z = -1;
		gemsMenu.transform.localPosition = gemsMenuPosition;
		productChecked = "com.altemex.ninjaslots." + ((Checkbox)(gemsDefaultProductButton.GetComponent(typeof(Checkbox)))).productCode;
		Debug.Log("Product here : " + productChecked);
		this.CheckboxPurchase(gemsDefaultProductButton);
		((tk2dSprite)(coinsTabButton.GetComponentInChildren(typeof(tk2dSprite)))).SetSprite("tab_buyCoins_off");
		((tk2dSprite)(gemsTabButton.GetComponentInChildren(typeof(tk2dSprite)))).SetSprite("tab_buyGems_on");
	}

	public virtual void Main()
	{
	}
}
