using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashFadesToTheMenuWhoseButtonsWaitForTheFade()
	{
		Host.Start("Splash");
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Run(0.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Run(0.9f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// The menu is still fading in: Play is locked.
		Program.Tap(717, 38);
		Host.Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Program.Tap(717, 38);
		Host.Run(1);
		Assert.Equal("Map_02_Crematoria", Application.loadedLevelName);
		// Splash again: its second fader goes whole, and only the first overlay stays.
		Application.LoadLevel("Splash");
		Host.Frame();
		Host.Frame();
		Assert.Single(Object.FindObjectsOfType<GUITexture>());
	}
}
