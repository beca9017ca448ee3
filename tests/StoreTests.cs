/*
 * Tests the store, car select and inventory: buying with saved gold, which popups and buttons
 * appear, and how inventory totals reach the UI texts. The Store helper loads the menu, marks play
 * as pressed, opens screen 3 and saves the gold the purchases then read. Inventory is fetched from
 * Game_Controller.Instance on each access, so it follows whichever controller the latest Play.Menu
 * reset created.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
	static Store_Inventroy Inventory => Game_Controller.Instance.ref_Store_Inventory;

	/// <summary>The menu with the store open and the given gold saved.</summary>
	static Store_Selection_Handler Store(int gold)
	{
		Play.Menu();
		// isplaypressed is set as the mission click sets it, before screen 3 opens as the store.
		Game_Controller.Instance.ref_MainMenuUI.isplaypressed = true;
		Play.Screen(3);
		PlayerPrefs.SetInt("Gold", gold);
		return Play.Get<Store_Selection_Handler>("Store");
	}

	/// <summary>
	/// 500 gold buys the 500-priced truck, leaving 0 and marking it owned; 499 fails, keeps the
	/// gold and leaves Truck at 0.
	/// </summary>
	[Theory]
	[InlineData(500, "CarBuySuccess", 0, 1)]
	[InlineData(499, "CarBuyFail", 499, 0)]
	public void Car_select_buys_a_car_with_enough_gold(int gold, string popup, int goldLeft, int owned)
	{
		Play.Menu();
		PlayerPrefs.SetInt("Gold", gold);
		PlayerPrefs.SetInt("Gems", 7);
		// The menu is reloaded after saving gold and gems so its texts read them on load.
		Engine.LoadScene("Menu");
		Engine.Frame();
		Assert.Equal(gold.ToString(), Play.Get<Text>("Gold").text);
		Assert.Equal("7", Play.Get<Text>("Gems").text);
		Play.Screen(7);
		car_selection_Handler cars = Play.Get<car_selection_Handler>("CarSelect");
		cars.click_Car(1);
		Assert.Equal("Truck", Play.Get<Text>("CarName").text);
		Assert.Equal("500", Play.Get<Text>("CarPrice").text);
		Assert.True(Play.Shown("BuyCar"));
		Assert.False(Play.Shown("CarPlay"));

		cars.buy_Car_Btn();
		Assert.True(Play.Shown(popup));
		Assert.Equal(goldLeft, PlayerPrefs.GetInt("Gold"));

		cars.other_buttons_Clicks("Cancel");
		Assert.False(Play.Shown("CarBuyPopup"));
		// The car's Play button is shown only once the truck is owned.
		Assert.Equal(owned == 1, Play.Shown("CarPlay"));
		Assert.Equal(owned, PlayerPrefs.GetInt("Truck"));
	}

	[Fact]
	public void Car_play_loads_the_game()
	{
		Store(0);
		Play.Screen(7);
		Play.Get<car_selection_Handler>("CarSelect").other_buttons_Clicks("Play");
		Engine.Frame();
		// One frame after the click the game scene has finished loading.
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void Store_tabs_switch_panels()
	{
		Store(0);
		Store_ScreenUI screen = Play.Get<Store_ScreenUI>("Store");
		Assert.True(Play.Shown("WeaponPanel"));
		// Tab 0 is the medkit tab; the tab of the open panel is made non-interactable.
		screen.ButtonClicked(0);
		Play.Wait();
		Assert.True(Play.Shown("MedkitPanel"));
		Assert.False(Play.Shown("WeaponPanel"));
		Assert.False(Play.Get<Button>("MedkitTab").interactable);
		Assert.True(Play.Get<Button>("WeaponTab").interactable);
	}

	[Fact]
	public void Store_offers_continue_for_an_owned_weapon_and_buy_for_another()
	{
		Store_Selection_Handler store = Store(0);
		// Weapon 1 is owned from the start, so Continue shows and active_weapon_no becomes 2;
		// image names run one above the index, so weapon 2 highlights Weapon3.
		store.Click_weapon(1);
		Assert.True(Play.Shown("Continue"));
		Assert.False(Play.Shown("BuyObjects"));
		Assert.Equal(2, Game_Controller.Instance.active_weapon_no);

		store.Click_weapon(2);
		Assert.False(Play.Shown("Continue"));
		Assert.True(Play.Shown("BuyObjects"));
		Assert.Equal("500", Play.Get<Text>("ObjectPrice").text);
		Assert.Equal(Color.white, Play.Get<Image>("Weapon3").color);
		Assert.Equal(Color.grey, Play.Get<Image>("Weapon1").color);
	}

	[Theory]
	[InlineData(500, "BuyDone", 1)]
	[InlineData(400, "BuyFail", 0)]
	public void Store_buys_a_weapon_with_enough_gold(int gold, string popup, int owned)
	{
		Store_Selection_Handler store = Store(gold);
		store.Click_weapon(2);
		store.Buy_Click();

		Assert.True(Play.Shown("BuyPopup"));
		Assert.True(Play.Shown(popup));
		Assert.Equal(owned, PlayerPrefs.GetInt("Sniper"));
		// With price 500: 500 gold leaves 0, 400 gold stays 400; Weapon3 stays clickable only when
		// the purchase failed.
		Assert.Equal(gold - 500 * owned, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(owned == 0, Play.Get<Button>("Weapon3").interactable);
	}

	[Fact]
	public void Store_buys_medkits_through_the_medkit_tab()
	{
		// 1000 gold minus the 300 medkit leaves 700; the purchase dialog sets
		// Constants.isDialougeScreen until Cancel closes it.
		Store_Selection_Handler store = Store(1000);
		Play.Get<Store_ScreenUI>("Store").ButtonClicked(0);
		store.Clicks_Handler("Medikit");
		Play.Wait();
		store.click_Medikit(1);
		Assert.Equal("300", Play.Get<Text>("ObjectPrice").text);

		store.Buy_Click();
		Play.Wait();
		Assert.Equal(700, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("4", Play.Get<Text>("MedkitText").text);
		Assert.True(Play.Shown("PurchaseDialog"));
		Assert.True(Play.Shown("Congrats"));
		Assert.True(Constants.isDialougeScreen);

		Play.Get<Store_ScreenUI>("Store").BasicButtonClicked("Cancel");
		Play.Wait();
		Assert.False(Play.Shown("PurchaseDialog"));
		Assert.False(Play.Shown("Congrats"));
	}

	[Fact]
	public void Store_continue_loads_the_game()
	{
		Store(0);
		Play.Get<Store_ScreenUI>("Store").continueBtn();
		// The loading screen is shown before the frame that completes the load, and the controller
		// instance still exists in the game scene.
		Assert.True(Play.Shown("StoreLoading"));
		Engine.Frame();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(Game_Controller.Instance != null);
	}

	[Fact]
	public void Inventory_starts_with_a_medkit_and_two_weapons_and_shows_what_is_added()
	{
		Store(0);
		// A fresh inventory has 1 medkit and weapon 1 (Rifle) owned and equipped, so its button is
		// disabled.
		Assert.Equal(1, Inventory.Get_Madikit());
		Assert.True(Inventory.Is_Weapons_Already_Purchased(1));
		Assert.False(Inventory.Is_Weapons_Already_Purchased(2));
		Assert.Equal(1, PlayerPrefs.GetInt("Rifle"));
		Assert.True(Play.Get<Text>("Equipped2").enabled);
		Assert.False(Play.Get<Button>("Weapon2").interactable);

		Inventory.Set_Total_Gold(100);
		Inventory.Set_Total_Gems(5);
		Inventory.Set_Armor(3);
		// Set_Madikit adds to the count: 1 + 2 shows 3, which survives leaving and reopening the
		// store.
		Inventory.Set_Madikit(2);
		Assert.Equal("100", Play.Get<Text>("Gold").text);
		Assert.Equal("5", Play.Get<Text>("Gems").text);
		Assert.Equal("3", Play.Get<Text>("ArmorText").text);
		Assert.Equal("3", Play.Get<Text>("MedkitText").text);

		Play.Screen(0);
		Play.Screen(3);
		Assert.Equal(3, Inventory.Get_Madikit());
	}

	[Fact]
	public void Inventory_item_purchase_refuses_too_little_gold_and_an_owned_weapon()
	{
		Store(1100);
		// Weapon 2 costs 500, so 1100 becomes 600; a second purchase of the owned weapon opens no
		// dialog and costs nothing.
		Inventory.ItemClicked(1, 2);
		Assert.True(Play.Shown("Congrats"));
		Assert.Equal(600, Inventory.Get_Total_Gold());
		Assert.True(Inventory.Is_Weapons_Already_Purchased(2));

		Play.Obj("PurchaseDialog").SetActive(false);
		Inventory.ItemClicked(1, 2);
		Assert.False(Play.Shown("PurchaseDialog"));
		Assert.Equal(600, Inventory.Get_Total_Gold());

		// 100 gold is too little for medkit 1, so the shortfall popup and video button show and
		// gold and medkits stay unchanged.
		Inventory.Consume_Total_Gold(500);
		Inventory.ItemClicked(0, 1);
		Assert.True(Play.Shown("NotEnoughCash"));
		Assert.True(Play.Shown("StoreVideoButton"));
		Assert.Equal(100, Inventory.Get_Total_Gold());
		Assert.Equal(1, Inventory.Get_Madikit());
	}

	[Fact]
	public void Consuming_the_last_medkit_counts_and_none_left_does_not()
	{
		Store(0);
		// Using the last medkit succeeds and leaves 0; with none left the call returns false and
		// the count does not go below 0.
		Assert.True(Inventory.Consume_Madikit());
		Assert.Equal(0, Inventory.Get_Madikit());
		Assert.False(Inventory.Consume_Madikit());
		Assert.Equal(0, Inventory.Get_Madikit());
	}
}
