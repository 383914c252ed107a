/*
 * Opening the party screen fills three slots from the saved party list. Each slot is placed at x
 * -200, 0 and 200 and shows the name and level of a filled slot. The test then checks that tapping
 * a slot changes only the screen's working list.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class PartyTests
{
	[Fact]
	public void TappingAFilledSlotReturnsTheCharacterAndEmptiesIt()
	{
		Scene scene = Scene.Build();
		// A value of 100 marks an empty slot, and 4 is the character shown in the second slot.
		SaveLoad.MySystemData.party_List = new List<int> { 100, 4, 1 };
		GameManager.getInstance().charaStatusSaveData.player_Levels[4] = 7;
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_PARTY_SELECT);

		ViewLabels[] slots = scene.partyMembers.GetComponentsInChildren<ViewLabels>();
		Assert.Equal(new[] { "1", "2 | さむらい | Lv7", "3 | まほうつかい | Lv1" }, slots.Select(Scene.Text));
		Assert.Equal(new[] { -200f, 0f, 200f }, slots.Select(s => s.transform.localPosition.x));
		Assert.Equal("chara_samurai", slots[1].sprites[0].spriteName);
		Assert.True(slots[0].objs[1].activeSelf);
		// The button of a character already in the party is disabled, and emptying its slot turns
		// the button back on.
		Assert.False(scene.charaButtons[4].enabled);

		slots[1].buttons[0].OnClick();

		Assert.Equal(new[] { 100, 100, 1 }, UI_PARTY_SELECT.main.GetNowPartyList());
		Assert.Equal("2", Scene.Text(slots[1]));
		Assert.True(slots[1].objs[1].activeSelf);
		Assert.True(scene.charaButtons[4].enabled);
		// The saved list stays as loaded, and only the working list changes.
		Assert.Equal(new[] { 100, 4, 1 }, SaveLoad.MySystemData.party_List);

		// Tapping an empty slot leaves the working list unchanged.
		slots[0].buttons[0].OnClick();
		Assert.Equal(new[] { 100, 100, 1 }, UI_PARTY_SELECT.main.GetNowPartyList());
	}
}
