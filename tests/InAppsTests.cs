using System;
using System.Collections.Generic;
using Parse;
using UnityEngine;
using Xunit;

// The stand-ins' events and PlayerPrefs are static: the tests run one at a time (one class), each unsubscribes
// the stores it started, and balances are compared before and after.
public class InAppsTests : IDisposable
{
	/// <summary>
	/// Every store Open has started, kept so Dispose can reach it.
	/// </summary>
	List<InApps> started = new List<InApps>();

	/// <summary>
	/// Adds the three products to the coins.1.99 and gems.1.99 defaults StoreScene always builds,
	/// and calls Start as Unity would.
	/// </summary>
	StoreScene Open(bool ingame)
	{
		StoreScene scene = new StoreScene(ingame, "coins.4.99", "gems.19.99", "megabundle.99.99");
		scene.inApps.Start();
		started.Add(scene.inApps);
		return scene;
	}

	public void Dispose()
	{
		// Reset first, so a test that set pays cannot make a later test's purchase succeed.
		GoogleIAB.pays = false;
		foreach (InApps store in started)
		{
			// The events are static, so a store left subscribed would still answer billing and
			// Upsight events raised in later tests.
			store.UnsubscribeToEvents();
		}
	}

	/// <summary>
	/// StoreScene puts one Checkbox on each product button's own GameObject.
	/// </summary>
	static Checkbox CheckboxOf(tk2dUIItem button)
	{
		return (Checkbox)(button.GetComponent(typeof(Checkbox)));
	}

	/// <summary>
	/// For a product button this finds its child sprite; for a tab, the tab's own sprite.
	/// </summary>
	static string SpriteOf(Component button)
	{
		return ((tk2dSprite)(button.GetComponentInChildren(typeof(tk2dSprite)))).spriteName;
	}

	/// <summary>
	/// PlayerPrefs.GetInt gives 0 for a key never set.
	/// </summary>
	static int Gold() { return PlayerPrefs.GetInt("Gold"); }
	static int Gems() { return PlayerPrefs.GetInt("Gems"); }

	[Fact]
	public void StartSelectsTheCoinsDefaultStartsBillingAndKnowsWhereItIs()
	{
		StoreScene menu = Open(false);
		Assert.All(menu.inApps.myProducts, product => Assert.False(string.IsNullOrEmpty(product)));
		Assert.Equal(menu.inApps.myProducts[0], menu.inApps.productChecked);
		Assert.True(CheckboxOf(menu.inApps.coinsDefaultProductButton).@checked);
		Assert.Equal("checkbox_on", SpriteOf(menu.inApps.coinsDefaultProductButton));
		Assert.True(menu.inApps.androidCanMakePayments);
		Assert.False(menu.inApps.ingame);
		Assert.NotNull(menu.inApps.mainMenu);
		// StoreScene adds GameManager instead of MainMenu in game, so the store should find that
		// owner.
		StoreScene game = Open(true);
		Assert.True(game.inApps.ingame);
		Assert.NotNull(game.inApps.gameManager);
	}

	[Fact]
	public void PickingAProductMovesTheCheckAndTappingTheCheckedOneChangesNothing()
	{
		StoreScene scene = Open(false);
		// Tapping the 4.99 coins button should move the check off the default, turning its sprite
		// to checkbox_off and the tapped one to checkbox_on.
		scene.inApps.CheckboxPurchase(scene.buttons["coins.4.99"]);
		Assert.Equal(scene.inApps.myProducts[1], scene.inApps.productChecked);
		Assert.False(CheckboxOf(scene.inApps.coinsDefaultProductButton).@checked);
		Assert.Equal("checkbox_off", SpriteOf(scene.inApps.coinsDefaultProductButton));
		Assert.True(CheckboxOf(scene.buttons["coins.4.99"]).@checked);
		Assert.Equal("checkbox_on", SpriteOf(scene.buttons["coins.4.99"]));
		// With productChecked cleared, tapping the already checked button must leave it null,
		// showing such a tap is ignored.
		scene.inApps.productChecked = null;
		scene.inApps.CheckboxPurchase(scene.buttons["coins.4.99"]);
		Assert.Null(scene.inApps.productChecked);
	}

	[Fact]
	public void TabsBringTheirMenuToTheFrontAndSelectItsDefault()
	{
		StoreScene scene = Open(false);
		// StoreScene starts coins at z -1 and gems at 5; the tab should swap them, and Screen
		// calls the lower z the one in front.
		scene.inApps.ShowGemsMenu();
		Assert.Equal(-1, scene.inApps.gemsMenu.localPosition.z);
		Assert.Equal(5, scene.inApps.coinsMenu.localPosition.z);
		Assert.Equal(scene.inApps.myProducts[7], scene.inApps.productChecked);
		Assert.True(CheckboxOf(scene.inApps.gemsDefaultProductButton).@checked);
		Assert.False(CheckboxOf(scene.inApps.coinsDefaultProductButton).@checked);
		Assert.Equal("tab_buyCoins_off", SpriteOf(scene.inApps.coinsTabButton));
		Assert.Equal("tab_buyGems_on", SpriteOf(scene.inApps.gemsTabButton));
		scene.inApps.ShowCoinsMenu();
		Assert.Equal(-1, scene.inApps.coinsMenu.localPosition.z);
		Assert.Equal(5, scene.inApps.gemsMenu.localPosition.z);
		Assert.Equal(scene.inApps.myProducts[0], scene.inApps.productChecked);
		Assert.True(CheckboxOf(scene.inApps.coinsDefaultProductButton).@checked);
		Assert.Equal("tab_buyCoins_on", SpriteOf(scene.inApps.coinsTabButton));
		Assert.Equal("tab_buyGems_off", SpriteOf(scene.inApps.gemsTabButton));
	}

	[Fact]
	public void BuyingUnpaidShowsWaitThenDidNotCompleteAndAnUnknownProductAsksNothing()
	{
		string shownWhenBillingAnswered = null;
		Action<string> peek = null;
		StoreScene scene = null;
		// scene is captured as a variable, so it is set by the time peek runs.
		peek = error => shownWhenBillingAnswered = scene.gui.messageTitle + " / " + scene.gui.messageText;
		// Subscribed before Open, so peek runs ahead of the store's own handler and catches the
		// message shown while billing was asked, before the failure replaces it.
		GoogleIABManager.purchaseFailedEvent += peek;
		scene = Open(false);
		int gold = Gold();
		int cancels = Upsight.contentRequests.Count;
		scene.inApps.MakePurchase();
		GoogleIABManager.purchaseFailedEvent -= peek;
		Assert.Equal("PLEASE WAIT / Gathering information.", shownWhenBillingAnswered);
		Assert.Equal("YOUR PURCHASE DID NOT COMPLETE", scene.gui.messageTitle);
		// Read at the list's earlier count, so buy_cancel must be the first content asked for
		// after the purchase.
		Assert.Equal("buy_cancel", Upsight.contentRequests[cancels]);
		Assert.Equal(gold, Gold());
		int asked = GoogleIAB.requested.Count;
		// Cleared so any new message would show; a product the store does not know should ask
		// billing nothing and show nothing.
		scene.gui.messageTitle = null;
		scene.inApps.productChecked = "coins.1.99";
		scene.inApps.MakePurchase();
		Assert.Equal(asked, GoogleIAB.requested.Count);
		Assert.Null(scene.gui.messageTitle);
	}

	[Fact]
	public void APaidCoinsPurchaseInTheMenuIsConsumedTrackedGrantedAndReported()
	{
		StoreScene scene = Open(false);
		// Set on so the purchase can be seen turning it to 0.
		PlayerPrefsX.SetBool("AdsMode", true);
		int gold = Gold(), gems = Gems(), dollars = PlayerPrefs.GetInt("IAPDollars"), sessions = PlayerPrefs.GetInt("Sessions");
		GoogleIAB.pays = true;
		scene.inApps.MakePurchase();
		string product = scene.inApps.myProducts[0];
		// No longer owned, so the store consumed it.
		Assert.DoesNotContain(product, GoogleIAB.owned);
		// Tracked as sku, quantity 1, Purchased, price 1 and the order id.
		Assert.StartsWith(product + " 1 Purchased 1 order.", Upsight.trackedPurchases[Upsight.trackedPurchases.Count - 1]);
		// The coins default grants 3300 gold and adds 2 to IAPDollars, which is also saved to the
		// Parse user.
		Assert.Equal(gold + 3300, Gold());
		Assert.Equal(gems, Gems());
		Assert.Equal(dollars + 2, PlayerPrefs.GetInt("IAPDollars"));
		Assert.Equal(dollars + 2, ParseUser.CurrentUser.saved["IAPDollars"]);
		Assert.Equal("IAP", LocalyticsAndroid.taggedEvents[LocalyticsAndroid.taggedEvents.Count - 1]);
		Assert.Equal(new Dictionary<string, string> { { "Coins", 199.ToString("n0") } }, LocalyticsAndroid.taggedAttributes[LocalyticsAndroid.taggedAttributes.Count - 1]);
		// The store window is closed through GeneralGUI: pushed to z 5 and no longer active.
		Assert.Null(scene.gui.activeInterface);
		Assert.Equal(5, scene.storeWindow.localPosition.z);
		Assert.Equal("YOUR PURCHASE WAS SUCCESSFUL!", scene.gui.messageTitle);
		// A paid purchase should turn ads mode off and lower Sessions by one.
		Assert.Equal(0, PlayerPrefs.GetInt("AdsMode"));
		Assert.Equal(sessions - 1, PlayerPrefs.GetInt("Sessions"));
	}

	[Fact]
	public void PaidGemsInGameAndTheMegabundleGrantTheirAmounts()
	{
		StoreScene game = Open(true);
		GoogleIAB.pays = true;
		int gold = Gold(), gems = Gems();
		game.inApps.ShowGemsMenu();
		game.inApps.CheckboxPurchase(game.buttons["gems.19.99"]);
		game.inApps.MakePurchase();
		Assert.Equal(gems + 130, Gems());
		Assert.Equal(gold, Gold());
		// Unsubscribed before the menu store opens, so the next success reaches one store and is
		// granted once.
		game.inApps.UnsubscribeToEvents();
		StoreScene menu = Open(false);
		menu.inApps.CheckboxPurchase(menu.buttons["megabundle.99.99"]);
		menu.inApps.MakePurchase();
		// PlayerPrefs are shared, so gems add up across both scenes: 130, then 750 more.
		Assert.Equal(gems + 130 + 750, Gems());
		Assert.Equal(gold + 2500000, Gold());
		Assert.Equal(new Dictionary<string, string> { { "Gems", "4999" }, { "Coins", "4999" } }, LocalyticsAndroid.taggedAttributes[LocalyticsAndroid.taggedAttributes.Count - 1]);
	}

	[Fact]
	public void BillingFailuresEndInDidNotComplete()
	{
		StoreScene scene = Open(false);
		// Each action reaches the store by a different failure path, and each should end the same
		// way.
		List<Action> failures = new List<Action>();
		failures.Add(() => GoogleIABManager.billingNotSupported("billing unavailable"));
		failures.Add(() => GoogleIABManager.queryInventoryFailed("no inventory"));
		failures.Add(() => GoogleIAB.consumeProduct(scene.inApps.myProducts[3]));
		failures.Add(() => scene.inApps.PurchaseCancelled(scene.inApps.myProducts[3]));
		failures.Add(() => scene.inApps.purchaseFailedEvent("user cancelled"));
		foreach (Action failure in failures)
		{
			// Cleared each round, so the title seen must come from this failure.
			scene.gui.messageTitle = null;
			int cancels = Upsight.contentRequests.Count;
			failure();
			Assert.Equal("YOUR PURCHASE DID NOT COMPLETE", scene.gui.messageTitle);
			Assert.Equal("buy_cancel", Upsight.contentRequests[cancels]);
		}
	}

	[Fact]
	public void AnUpsightPurchasePromptAsksBillingForTheProductItNames()
	{
		StoreScene scene = Open(false);
		UpsightPurchase prompt = new UpsightPurchase();
		prompt.productIdentifier = scene.inApps.myProducts[9];
		prompt.quantity = 1;
		UpsightManager.makePurchase(prompt);
		Assert.Equal(scene.inApps.myProducts[9], GoogleIAB.requested[GoogleIAB.requested.Count - 1]);
		Assert.Equal("YOUR PURCHASE DID NOT COMPLETE", scene.gui.messageTitle);
	}

	[Fact]
	public void AnUpsightRewardGrantsItsCoinsInTheMenuAndInGame()
	{
		UpsightReward reward = new UpsightReward();
		reward.name = "coins";
		reward.quantity = 250;
		// Once in the menu and once in game, so each owner type grants the reward.
		foreach (bool ingame in new bool[] { false, true })
		{
			StoreScene scene = Open(ingame);
			int gold = Gold();
			UpsightManager.unlockedReward(reward);
			Assert.Equal("BONUS Reward", scene.gui.messageTitle);
			Assert.Contains("250", scene.gui.messageText);
			Assert.Equal(gold + 250, Gold());
			// Unsubscribed each round so the next round's reward is not also granted by this
			// store.
			scene.inApps.UnsubscribeToEvents();
		}
	}

	[Fact]
	public void AfterUnsubscribingOrDisablingEventsNoLongerReachTheStore()
	{
		StoreScene scene = Open(false);
		UpsightReward reward = new UpsightReward();
		reward.quantity = 250;
		int gold = Gold();
		// OnDisable alone should already keep the reward from this store.
		scene.inApps.OnDisable();
		UpsightManager.unlockedReward(reward);
		Assert.Equal(gold, Gold());
		scene.inApps.UnsubscribeToEvents();
		// Set false so that, were the store still subscribed, the billingSupported that init
		// raises would turn it true.
		scene.inApps.androidCanMakePayments = false;
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		GoogleIABManager.billingNotSupported("billing unavailable");
		UpsightPurchase prompt = new UpsightPurchase();
		prompt.productIdentifier = scene.inApps.myProducts[9];
		// With no handler left, this prompt should reach no store and show no message.
		UpsightManager.makePurchase(prompt);
		Assert.False(scene.inApps.androidCanMakePayments);
		Assert.Null(scene.gui.messageTitle);
	}
}
