/*
 * These tests check the reward growth report. The constructor snapshots the party and tool 0. Each
 * test then adds tools or skill data and checks whether growth is detected and which message lines
 * describe it.
 */
using System.Collections.Generic;
using Xunit;

public class RewardGrowthTests
{
	public RewardGrowthTests()
	{
		Scene.Build();
		SaveLoad.MySystemData.party_List = new List<int> { 0, 1, 100 };
		Scene.Have(0, 1, 100);
		MakeSpecialItemParameterWindow.MemoryBeforeItemData();
	}

	[Fact]
	public void ShowsOnlyWhatGrewSinceTheSnapshotAndTheSkills()
	{
		// These additions come after the snapshot, so only their effects should appear in the
		// message.
		Scene.Have(10, 1, 100);
		Scene.Have(4, 1, 100);
		MakeSpecialItemParameterWindow.AddSkillData(SkillStatusFixingManager.CHARA_KIND.YUSHA, 0, false, true);
		// The awakening level is set before AddSkillData, and the message line reports this value
		// of 3.
		SaveLoad.MySystemData.skillAwakening[1, 1] = 3;
		MakeSpecialItemParameterWindow.AddSkillData(SkillStatusFixingManager.CHARA_KIND.MAHOUTSUKAI, 1, true, false);

		Assert.True(MakeSpecialItemParameterWindow.IsDifferenceSpecialItem());
		Assert.Equal("[0909ff]全員の攻撃アップ 3.00%[-]\n[0909ff]まほうつかいのHPアップ 300.00[-]\n"
			+ "[0909ff]ゆうしゃはいなずまぎりをおぼえた！\n[0909ff]まほうつかいのこおりのやの覚醒Lvが3になった!\n",
			MakeSpecialItemParameterWindow.MakeDifferenceItemPowerUpMsg());
	}

	/// <summary>
	/// Any one of these tools, added alone, is expected to count as growth.
	/// </summary>
	[Theory]
	[InlineData(3)]
	[InlineData(6)]
	[InlineData(7)]
	public void SlipOrOwnAddDamageAloneCountsAsGrowth(int toolId)
	{
		Scene.Have(toolId, 1, 100);

		Assert.True(MakeSpecialItemParameterWindow.IsDifferenceSpecialItem());
	}

	/// <summary>
	/// With nothing added since the snapshot, no growth is found and the fixed no-growth message is
	/// returned.
	/// </summary>
	[Fact]
	public void NothingNewSaysNoGrowth()
	{
		Assert.False(MakeSpecialItemParameterWindow.IsDifferenceSpecialItem());
		Assert.Equal("今回のほうしゅうでははまるで成長していない", MakeSpecialItemParameterWindow.MakeDifferenceItemPowerUpMsg());
	}
}
