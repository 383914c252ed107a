/*
 * These tests check the tool effect list opened from the parameter button on the tool screen. It
 * lists the party's and its own effects, asks for tools when none are held, and closes on OK.
 */
using System.Collections.Generic;
using Xunit;

public class EffectListTests
{
	private Scene scene = Scene.Build();

	/// <summary>
	/// The field initializer runs before this body, so the scene exists before the snapshot and the
	/// screen open.
	/// </summary>
	public EffectListTests()
	{
		// A fresh snapshot, so no skill lines of an earlier reward join the list.
		MakeSpecialItemParameterWindow.MemoryBeforeItemData();
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_SPECIAL_ITEM);
	}

	[Fact]
	public void ParameterButtonListsAllMemberAndOwnEffects()
	{
		// Slot value 100 marks an empty slot, as the party test shows.
		SaveLoad.MySystemData.party_List = new List<int> { 1, 100, 100 };
		Scene.Have(0, 1, 100);
		Scene.Have(8, 1, 100);
		Scene.Have(4, 1, 50);

		scene.itemParameter.OnClick();

		Assert.Equal("どうぐ効果一覧 | [0909ff]全員の攻撃アップ 2.00%[-]/[000000]さむらいの攻撃力アップ 6.00%[-]/"
			+ "[0909ff]まほうつかいのHPアップ 150.00[-]/ | OK", Scene.Text(Scene.Dialog()));
		Scene.Tap(0);
		Assert.Null(Scene.Dialog());
	}

	[Fact]
	public void WithNoToolsTheListAsksToCollectThem()
	{
		scene.itemParameter.OnClick();

		Assert.Equal("どうぐ効果一覧 | なんの効果も発動してねぇ！どうぐをあつめるのだ！ | OK", Scene.Text(Scene.Dialog()));
	}
}
