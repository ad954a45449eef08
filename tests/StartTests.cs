using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartShowsTheLoadingScreenThenTheMainMenu()
	{
		var game = new Game();
		Assert.Equal(500, game.Coins);
		Assert.Equal("LoadingScreen", game.MainScreen);
		game.Run("wait 1.5");
		Assert.Equal("MainScreen", game.MainScreen);
	}
}
