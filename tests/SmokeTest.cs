using Xunit;

public class SmokeTest : GameTest
{
	[Fact]
	public void MainMenuStarts()
	{
		Start();
		Assert.Contains("newGameButton", Run("wait 4", "tap 640 360", "wait 1"));
	}
}
