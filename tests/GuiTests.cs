/*
 * Checks GUI motion: the menu buttons sliding back in, and the loading screen's texture size and
 * frame cycle.
 */
using UnityEngine;
using Xunit;

public class GuiTests : GameTest
{
	[Fact]
	public void MenuButtonsSlideInAgainWhenTheMenuComesBack()
	{
		Start("MainMenu");
		Run("wait 1");
		Transform play = GameObject.Find("Btn_Play").transform;
		Assert.Equal(0f, play.position.x);
		Run("click Btn_Settings", "click Btn_Home");
		Assert.InRange(play.position.x, -1f, -0.5f);
		Run("wait 1");
		Assert.Equal(0f, play.position.x);
	}

	[Fact]
	public void LoadingScreenSizesItsTextureAndCyclesItsFrames()
	{
		// An unknown scene name keeps the loading screen up so its animation can be watched; the
		// frame changes by 0.1 s and is back to the first frame by 0.3 s.
		Start("NoSuchScene");
		GUITexture loading = GameObject.Find("Loading").GetComponent<GUITexture>();
		Texture[] frames = loading.GetComponent<GuiTextureAnimation>()._loading;
		Assert.Equal(256f, loading.pixelInset.width);
		Assert.Equal(128f, loading.pixelInset.height);
		Assert.Same(frames[0], loading.texture);
		Run("wait 0.1");
		Assert.Same(frames[1], loading.texture);
		Run("wait 0.2");
		Assert.Same(frames[0], loading.texture);
	}
}
