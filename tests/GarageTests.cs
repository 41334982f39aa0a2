/*
 * Opens the start menu's garage with chosen saved values and checks browsing, buying and choosing
 * vehicles, colours, accessories and the first environment, along with the loading spin and colour
 * locks. Prices come from Scenes: vehicles 0, 400, 800 and 1200, colours 0, 300 and 300,
 * accessories 0, 200 and 300; coins are read back from the saved TotalCoins.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class GarageTests
{
	static void OpenGarage(params string[] saved)
	{
		Start("startMenu", saved);
		// The garage panel starts hidden, so it is opened the way a button would, by hiding
		// MainMenu and showing BusSelection.
		Do("MainMenu.SetActive false", "BusSelection.SetActive true");
	}

	static int Coins => PlayerPrefs.GetInt("TotalCoins");

	[Fact]
	public void BrowsingShowsTheSavedVehicleItsLockAndStopsAtEitherEnd()
	{
		OpenGarage("TotalCoins=500", "SelectedVehicle=2");
		Assert.Equal("500", Text("CoinLabel"));
		Assert.True(Shown("Vehicle2"));
		// Two steps from vehicle 2 reach vehicle 3, the last, placed at VehiclePlace2's z of 10
		// and showing its price with both lock icons.
		Do("BusSelection.NextVehicle", "BusSelection.NextVehicle");
		Assert.True(Shown("Vehicle3") && !Shown("Vehicle2"));
		Assert.Equal(10, Find("Vehicle3").transform.position.z);
		Assert.Equal("1200", Text("SelectLabel"));
		Assert.True(Shown("VehicleLockIcon") && Shown("SelectLock"));
		// Four steps back from vehicle 3 would pass vehicle 0, so browsing is expected to stop
		// there, at z 5.
		Do("BusSelection.PrevVehicle", "BusSelection.PrevVehicle", "BusSelection.PrevVehicle", "BusSelection.PrevVehicle");
		Assert.True(Shown("Vehicle0") && !Shown("Vehicle1"));
		Assert.Equal(5, Find("Vehicle0").transform.position.z);
		// This label text is what an unlocked vehicle shows in place of a price.
		Assert.Equal("选择", Text("SelectLabel"));
		Assert.False(Shown("VehicleLockIcon") || Shown("SelectLock"));
		Assert.Equal("", Errors);
	}

	[Fact]
	public void BuyingAVehicleTakesItsPriceAndKeepsItUnlocked()
	{
		OpenGarage("TotalCoins=1200");
		Do("BusSelection.NextVehicle", "BusSelection.SelectBtnClick");
		Assert.True(Shown("AreYouSureDialog"));
		Do("BusSelection.NoClick");
		Assert.False(Shown("AreYouSureDialog"));
		Do("BusSelection.SelectBtnClick", "BusSelection.YesClick");
		// 1200 - 400 for vehicle 1 leaves 800.
		Assert.Equal(800, Coins);
		Assert.Equal("800", Text("CoinLabel"));
		Assert.Equal("选择", Text("SelectLabel"));
		// Vehicle 2 costs all that is left; vehicle 3 then costs more than the saved total.
		Do("BusSelection.NextVehicle", "BusSelection.SelectBtnClick", "BusSelection.YesClick", "BusSelection.NextVehicle", "BusSelection.SelectBtnClick");
		Assert.Equal(0, Coins);
		Assert.True(Shown("NotEnoughCoinsDialog"));
		Do("BusSelection.OkClick");
		Assert.False(Shown("NotEnoughCoinsDialog"));
		Host.Load("startMenu");
		Do("MainMenu.SetActive false", "BusSelection.SetActive true", "BusSelection.NextVehicle");
		// After a reload vehicle 1 stays open, read from its saved key "0Vehicle1": jeepNumer 0,
		// prefix Vehicle, id 1.
		Assert.Equal("选择", Text("SelectLabel"));
	}

	[Fact]
	public void PlayingAnUnlockedVehicleSavesItAndGoesOneOfThreeWays()
	{
		OpenGarage("FreeMode=1", "0Vehicle1=1");
		Do("BusSelection.NextVehicle", "BusSelection.SelectBtnClick");
		// With FreeMode saved, an open vehicle is saved as SelectedVehicle and the spin starts
		// loading.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicle"));
		Assert.True(Shown("LoadingSpin") && !Shown("BusSelection"));
		Assert.Equal("", Errors);

		OpenGarage("isNewEnvi=1");
		Do("BusSelection.SelectBtnClick");
		Assert.True(Shown("EnvSelection") && !Shown("BusSelection") && !Shown("LoadingSpin"));

		OpenGarage();
		Do("BusSelection.SelectBusNum 2", "BusSelection.Close");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicle"));
		Assert.True(Shown("MainMenu") && !Shown("BusSelection"));
		// With no mode saved, the select button is expected to load index 1, LevelSelection.
		Do("BusSelection.SelectBtnClick");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ColoursAreBoughtPerVehicleAndPaintTheVehicleOnScreen()
	{
		OpenGarage("TotalCoins=500");
		Assert.True(Shown("Colour1Lock"));
		Do("ColourSelectionManager.ChangeVehicle 1");
		// Asking for locked colour 1 shows its price in the dialog; Yes saves "0JeepColor1" and
		// leaves 500 - 300 = 200.
		Assert.Contains("300", Text("ColourDescText"));
		Do("ColourSelectionManager.YesClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("0JeepColor1"));
		Assert.Equal("200", Text("CoinLabel"));
		Assert.False(Shown("Colour1Lock") || Shown("ColourDialog"));
		Assert.Equal(new Color(240f / 255f, 158f / 255f, 9f / 255f), Find("Vehicle0").GetComponent<Renderer>().material.color);
		Do("ColourSelectionManager.ChangeVehicle 2");
		// Colour 2 costs 300, more than the 200 left, so only the no-coins dialog opens and the
		// total stays.
		Assert.True(Shown("ColourNoCoinsDialog") && !Shown("ColourDialog"));
		Assert.Equal(200, Coins);
		Do("BusSelection.NextVehicle");
		// The purchase was saved for vehicle 0 only, so on vehicle 1 the colour 1 lock shows
		// again.
		Assert.True(Shown("Colour1Lock"));
		Do("ColourSelectionManager.ChangeVehicle 0");
		Assert.Equal(new Color(45f / 255f, 122f / 255f, 212f / 255f), Find("Vehicle1").GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void AccessoriesAreChosenOrBoughtAndShownOnTheVehicle()
	{
		OpenGarage("TotalCoins=400");
		Do("JeepAssetsManager.ChangeVehicle 0");
		Assert.True(Shown("Vehicle0Accessory0"));
		Do("JeepAssetsManager.ChangeVehicle 1");
		Assert.Contains("200", Text("AccessoryDescText"));
		// Buying accessory 1 leaves 400 - 200 = 200 and saves 1 under "0AssetNum", the accessory
		// chosen for vehicle 0.
		Do("JeepAssetsManager.YesClicked");
		Assert.Equal("200", Text("CoinLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("0AssetNum"));
		Assert.True(Shown("Vehicle0Accessory1") && !Shown("Vehicle0Accessory0") && !Shown("AccessoryDialog"));
		Do("JeepAssetsManager.ChangeVehicle 2");
		Assert.True(Shown("AccessoryNoCoinsDialog") && !Shown("AccessoryDialog"));
		Assert.Equal(200, Coins);
		// Only the last toggled accessory stays on, and NoClicked turns all three off.
		Do("JeepAssetsManager.ToggleOnOFF 0", "JeepAssetsManager.ToggleOnOFF 2");
		Assert.Equal(new[] { false, false, true }, Toggles());
		Do("JeepAssetsManager.NoClicked");
		Assert.Equal(new[] { false, false, false }, Toggles());
	}

	/// <summary>
	/// The isOn of Accessory0 to Accessory2, in that order.
	/// </summary>
	static bool[] Toggles() => new[] { 0, 1, 2 }.Select(i => Find("Accessory" + i).GetComponent<UnityEngine.UI.Toggle>().isOn).ToArray();

	[Fact]
	public void AssetShowShowsOneAccessoryAlone()
	{
		OpenGarage();
		// Each AssetShow hides the accessory shown before, leaving only the last.
		Do("Vehicle0.AssetShow 1", "Vehicle0.AssetShow 2");
		Assert.True(Shown("Vehicle0Accessory2") && !Shown("Vehicle0Accessory1") && !Shown("Vehicle0Accessory0"));
	}

	[Fact]
	public void TheFirstEnvironmentIsBoughtOnceAndOnlyAnOpenOneStarts()
	{
		Start("startMenu", "TotalCoins=500");
		Do("EnvSelection.SetActive true");
		Assert.Equal("500", Text("EnvCoinLabel"));
		Do("EnvSelection.SelectEnv LockEnv1");
		Assert.True(Shown("EnvSelection") && !Shown("LoadingSpin"));
		// A second PurchaseEnv1 charges nothing once LockEnv1 is saved: 500 - 300 = 200.
		Do("EnvSelection.PurchaseEnv1 300", "EnvSelection.PurchaseEnv1 300");
		Assert.Equal(200, Coins);
		Assert.Equal("200", Text("EnvCoinLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("LockEnv1"));
		Do("EnvSelection.Close");
		Assert.True(Shown("BusSelection") && !Shown("EnvSelection"));
		// With the environment bought, choosing it saves SelectedEnv and starts the spin.
		Do("EnvSelection.SetActive true", "EnvSelection.SelectEnvNum 1", "EnvSelection.SelectEnv LockEnv1");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedEnv"));
		Assert.True(Shown("LoadingSpin") && !Shown("EnvSelection"));
	}

	[Fact]
	public void TheLoadingSpinMutesTurnsAndLoadsGamePlay()
	{
		Start("startMenu");
		Do("LoadingSpin.SetActive true", "wait 0.5");
		Assert.Equal(0, Find("GameSounds").GetComponent<AudioSource>().volume);
		Assert.NotEqual(0, Find("LoadingSpin").transform.eulerAngles.z);
		// The spin mutes GameSounds and turns at once but loads index 3, GamePlay, only between
		// 0.5 and 1 s.
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.5");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void ColourLocksOpenTheMenuAndLockUntilPurchased()
	{
		Start("startMenu");
		Assert.True(Shown("LockColour0Overlay") && !Shown("LockMenu"));
		Do("LockController.selectColour", "LockColour1.Purchased");
		Assert.True(Shown("LockMenu"));
		Host.Load("startMenu");
		// After Purchased and a reload, colour 1 is expected open while colour 0 stays locked.
		Assert.False(Find("LockColour1").GetComponent<Lock>().isLock);
		Assert.True(Find("LockColour0").GetComponent<Lock>().isLock);
	}
}
