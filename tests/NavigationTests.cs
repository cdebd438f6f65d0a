using Xunit;

public class NavigationTests : Scene
{
	[Fact]
	public void PlayOpensTheMapAfterTheStartSound()
	{
		Do("OnPlayButtonClicked");
		Assert.Contains("plays once letsStart", Log);
		Assert.Equal(GameManager.GameState.MainMenu, State);
		Do("wait 1.5");
		Assert.Equal(GameManager.GameState.MapScreen, State);
	}
}
