/*
 * Checks the coin shop: each paid pack sends an in-app purchase request, the free video pays
 * coins, and BackButton returns to the screen the shop was opened from.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void CoinShopPacksAskBillingAndTheVideoPaysAHundred()
	{
		var game = new Game().AtMainMenu();
		Assert.Contains("CoinShopSelectionScreen", game.Run("tap CoinButton"));
		Assert.Contains("BgScreenManager", game.Shown);
		foreach (var pack in new[] { "1", "2", "3", "4" })
			Assert.Contains("platform: InAppConsumable(" + pack + ")", game.Run("tap " + pack + "DollarButton"));
		Assert.Equal(600, game.Coins);
		// 0DollarButton requests a video ad and pays 100.
		Assert.Contains("platform: Show_Video_Ads(1)", game.Run("tap 0DollarButton"));
		Assert.Equal((700, "700"), (game.Coins, game.Text("CoinText")));
		Assert.DoesNotContain("BgScreenManager", game.Run("tap BackButton"));
		Assert.Equal("MainScreen", game.MainScreen);
		game.Run("tap CoinButton", "back");
		Assert.Equal("MainScreen", game.MainScreen);
	}

	[Fact]
	public void ThePaidPackAddsItsCoinsAndHidesRemoveAdds()
	{
		var game = new Game().AtMainMenu();
		game.Run("tap CoinButton");
		// With BillingPaid set, the 2 pack pays 17500, taking 600 to 18100. It also records
		// InAppHappened and removes the RemoveAdds object.
		NativePlatform.BillingPaid = true;
		game.Run("tap 2DollarButton");
		Assert.Equal(18100, game.Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("InAppHappened"));
		Assert.Null(GameObject.Find("RemoveAdds"));
		Assert.Equal("18100", game.Text("CoinText"));
	}

	[Fact]
	public void TheShopOpenedFromASetupScreenReturnsToIt()
	{
		var game = new Game().AtSinglePlayerScreen();
		game.Run("tap 301Button", "tap CoinButton", "tap 0DollarButton");
		Assert.Equal((700, "CoinShopSelectionScreen"), (game.Coins, game.MainScreen));
		// Opened from the 301 setup, the shop's BackButton returns there, and the label shows the
		// video coins.
		Assert.Contains("BgScreenManager", game.Run("tap BackButton"));
		Assert.Equal("301SelectionScreen", game.MainScreen);
		Assert.Equal("700", game.Text("CoinText"));
	}
}
