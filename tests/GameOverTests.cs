/*
 * These tests cover the game-over flow. The banner animates in, and the dialog appears between 3.4
 * s and 3.5 s of frames. The lose count picks the hint reward, and each button either goes home or
 * opens the quest screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests
{
	private Scene scene = Scene.Build();

	/// <summary>
	/// This shared setup runs 3.5 s, the first point at which the test below sees the dialog, so
	/// the dialog is open when it returns.
	/// </summary>
	private void Lose(int loseCount)
	{
		SaveLoad.MySystemData.lose = loseCount;
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_GAMEOVER);
		Engine.Run(3.5f);
	}

	/// <summary>
	/// The rows show that the lose count alone decides the reward. Count 0 gives three books in
	/// skillBooks[1]. Count 1 drops a 100000 gold pickup. Count 2 gives nothing. Count 3 drops 120
	/// crystal.
	/// </summary>
	[Theory]
	[InlineData(0, 3, 0, 0, "")]
	[InlineData(1, 0, 100000, 0, "GOLD 100000")]
	[InlineData(2, 0, 0, 0, "")]
	[InlineData(3, 0, 0, 120, "CRISTAL 120")]
	public void HintDialogGivesItsRewardAndGoesHomeOnOk(int loseCount, int books, long gold, int cristal, string pickUp)
	{
		SaveLoad.MySystemData.lose = loseCount;
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_GAMEOVER);
		Assert.False(scene.homeLeftButton.activeSelf);
		Assert.True(scene.sounds[(int)SoundManager.SOUND_TYPE.ori_gameover].isPlaying);
		// Exactly one Flash, with pattern 4, is expected while the screen runs, and none after
		// going home.
		Assert.Equal(4, EffectManager.main.GetComponentsInChildren<Flash>().Single().effectPattern);
		Engine.Run(1);
		Assert.Equal(375f, scene.gameoverMsg.transform.localPosition.y, 1);
		Engine.Run(2.4f);
		Assert.Null(Scene.Dialog());
		Engine.Run(0.1f);
		Assert.StartsWith("ゲームオーバー | ", Scene.Text(Scene.Dialog()));
		Assert.Equal(0, scene.enemyManager.transform.childCount);

		Scene.Tap(0);

		Assert.Equal("UI_HOME", scene.OpenScreens());
		Assert.Empty(EffectManager.main.GetComponentsInChildren<Flash>());
		// Going home through OK raises the lose count by one.
		Assert.Equal(loseCount + 1, SaveLoad.GetLose());
		Assert.Equal(books, SaveLoad.MaterialData.skillBooks[1]);
		Assert.Equal(gold, SaveLoad.MaterialData.gold);
		Assert.Equal(cristal, SaveLoad.MaterialData.cristal);
		Assert.Equal(pickUp, string.Join(",", scene.itemManager.GetComponentsInChildren<ItemMove>().Select(i => i.itemType + " " + i.value)));
	}

	[Fact]
	public void MenuGoesToQuestAndBackThenHomeThenRetry()
	{
		// The dialog's buttons sit in tap order: town, retry, quest.
		Lose(4);
		Assert.EndsWith(" | 町に戻る | リトライ | クエスト", Scene.Text(Scene.Dialog()));

		Scene.Tap(2);
		Assert.Equal("UI_TOP_STAGE_SEL", scene.OpenScreens());
		scene.ui.GetComponentsInChildren<UI_TOPSTAGE_SEL>()[0].Close();
		Assert.EndsWith(" | クエスト", Scene.Text(Scene.Dialog()));
		// At this point the test expects the count to be two above the four set by Lose.
		Assert.Equal(6, SaveLoad.GetLose());

		Scene.Tap(0);
		Assert.Equal("UI_HOME", scene.OpenScreens());
		Assert.False(GameManager.getInstance().isBattle);

		Lose(6);
		Scene.Tap(1);
		Assert.Equal("UI_HOME", scene.OpenScreens());
		// Retry lands on the home screen like the town button, but it leaves the battle flag set.
		Assert.True(GameManager.getInstance().isBattle);
	}
}
