using UnityEngine;
using Xunit;
using static Game;

public class GarageTests
{
	[Fact]
	public void BrowsingShowsTheSavedVehicleItsLockAndStopsAtEitherEnd()
	{
		Start("startMenu", "TotalCoins=500", "SelectedVehicle=2");
		Do("MainMenu.SetActive false", "BusSelection.SetActive true");
		Assert.Equal("500", Text("CoinLabel"));
		Assert.True(Shown("Vehicle2"));
		Do("BusSelection.NextVehicle", "BusSelection.NextVehicle");
		Assert.True(Shown("Vehicle3") && !Shown("Vehicle2"));
		Assert.Equal(10, Find("Vehicle3").transform.position.z);
		Assert.Equal("1200", Text("SelectLabel"));
		Assert.True(Shown("VehicleLockIcon") && Shown("SelectLock"));
		Do("BusSelection.PrevVehicle", "BusSelection.PrevVehicle", "BusSelection.PrevVehicle", "BusSelection.PrevVehicle");
		Assert.True(Shown("Vehicle0") && !Shown("Vehicle1"));
		Assert.Equal(5, Find("Vehicle0").transform.position.z);
		Assert.Equal("选择", Text("SelectLabel"));
		Assert.False(Shown("VehicleLockIcon") || Shown("SelectLock"));
		Assert.Equal("", Errors);
	}
}
