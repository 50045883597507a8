using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashScreenReachesTheMainMenu ()
	{
		Play.Start ("SplashScreen");
		string shown = Play.Run ("wait 300", "show");
		Assert.DoesNotContain ("scene: MainMenu", shown);
		shown = Play.Run ("wait 100", "show");
		Assert.Contains ("scene: MainMenu", shown);
		Assert.Contains ("PlayButton [Button] at (0.00, 1.50) button 1", shown);
		Assert.Contains ("ExitButton [Button] at (0.00, -2.50) button 5", shown);
	}
}
