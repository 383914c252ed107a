/*
 * Opening the boss banner plays the warning sound and starts the banner at x 1200. After 1.25 s of
 * frames it is expected near x 0 and still open. After 1.3 s more, the banner has closed and the
 * sound has stopped.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
	[Fact]
	public void BannerSlidesAcrossThenClosesAndStopsTheSound()
	{
		Scene scene = Scene.Build();
		AudioSource warning = scene.sounds[(int)SoundManager.SOUND_TYPE.warning];
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_BOSS_MSG);
		Assert.True(warning.isPlaying);
		Assert.Equal(1200f, scene.bossMsg.transform.localPosition.x);

		Engine.Run(1.25f);
		Assert.Equal(0f, scene.bossMsg.transform.localPosition.x, 1);
		Assert.Equal("UI_BOSS_MSG", scene.OpenScreens());

		Engine.Run(1.3f);
		Assert.Equal("", scene.OpenScreens());
		Assert.False(warning.isPlaying);
	}
}
