// The host's part: starts the scene, then plays each job once as a player would (taps, the clock)
// and prints what the screens show.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Build replaces SaveLoad's data with fresh objects, so the party and the tools go into
		// the save only after it.
		Scene scene = Scene.Build();
		// CHARA_KIND 0 and 1, ゆうしゃ and まほうつかい, fill the first two slots; 100 leaves the third slot
		// empty.
		SaveLoad.MySystemData.party_List = new List<int> { 0, 1, 100 };
		// Id 0 is やくそう, all members' power 2 at itemPar 100, so GetAllAddPower gives 2 × 100 / 100
		// = 2.
		Scene.Have(0, 1, 100);
		// Id 1 is かわのたて, HP 100 for all members at 40%: 100 × 40 / 100 = 40.
		Scene.Have(1, 3, 40);
		// Id 4 is まどうしょ, まほうつかい's HP 300, so GetAddHp(1) sums 40 + 300 = 340.
		Scene.Have(4, 1, 100);
		// Levels live in GameManager, which Build does not replace, so this value survives a
		// rebuild.
		GameManager.getInstance().charaStatusSaveData.player_Levels[1] = 12;

		Console.WriteLine("== tool screen");
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_SPECIAL_ITEM);
		Console.WriteLine(scene.itemTitle.text + "\ntabs: " + Scene.Text(scene.itemKinds));
		PrintIcons(scene);
		ViewLabels[] icons = scene.itemIcons.GetComponentsInChildren<ViewLabels>();
		// UIButton.OnClick runs its handlers only while the button is enabled and shown in the
		// hierarchy.
		icons[1].buttons[0].OnClick();
		Console.WriteLine("tap " + icons[1].labels[0].text + ": " + scene.itemDetail.text);
		icons[2].buttons[0].OnClick();
		Console.WriteLine("tap " + icons[2].labels[0].text + ": " + scene.itemDetail.text.Replace("\n", "/"));
		scene.itemKinds.GetComponentsInChildren<ViewLabels>()[2].buttons[0].OnClick();
		Console.WriteLine("tab もり:");
		PrintIcons(scene);

		Console.WriteLine("== tool effect list");
		scene.itemParameter.OnClick();
		PrintDialog();
		Scene.Tap(0);
		scene.itemClose.OnClick();
		Console.WriteLine("close, open: " + scene.OpenScreens());

		Console.WriteLine("== reward growth");
		MakeSpecialItemParameterWindow.MemoryBeforeItemData();
		// Id 10 ほのおのいし adds 3 to all members' power at full strength.
		Scene.Have(10, 1, 100);
		// Id 14 まちのふえ is まほうつかい's power 8 at 50%, worth 8 × 50 / 100 = 4.
		Scene.Have(14, 1, 50);
		MakeSpecialItemParameterWindow.AddSkillData(SkillStatusFixingManager.CHARA_KIND.YUSHA, 0, false, true);
		// Index [1, 1] is まほうつかい's second skill, こおりのや.
		SaveLoad.MySystemData.skillAwakening[1, 1] = 2;
		MakeSpecialItemParameterWindow.AddSkillData(SkillStatusFixingManager.CHARA_KIND.MAHOUTSUKAI, 1, true, false);
		Console.WriteLine("grew: " + MakeSpecialItemParameterWindow.IsDifferenceSpecialItem());
		Console.Write(MakeSpecialItemParameterWindow.MakeDifferenceItemPowerUpMsg());

		Console.WriteLine("== party slots");
		// Opening copies the party {0, 1, 100}, so buttons 0 and 1 are disabled and buttons 2 to 6
		// stay enabled.
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_PARTY_SELECT);
		PrintSlots(scene);
		scene.partyMembers.GetComponentsInChildren<ViewLabels>()[0].buttons[0].OnClick();
		Console.WriteLine("tap slot 1, party list: " + string.Join(",", UI_PARTY_SELECT.main.GetNowPartyList()) + ", ゆうしゃ's button on: " + scene.charaButtons[0].enabled);
		PrintSlots(scene);

		Console.WriteLine("== boss banner");
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_BOSS_MSG);
		for (int i = 0; i < 3; i++)
		{
			// sounds[1] is the warning source in SOUND_TYPE order; the printed times are 0, 1.25
			// and 2.5.
			Console.WriteLine("t " + 1.25f * i + "s: x " + scene.bossMsg.transform.localPosition.x + ", warning " + scene.sounds[1].isPlaying + ", open: " + scene.OpenScreens());
			Engine.Run(1.25f);
		}

		Console.WriteLine("== game over");
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_GAMEOVER);
		Engine.Run(1);
		// EffectCreate puts each Flash under EffectManager, so this takes the first one in child
		// order.
		Flash fade = EffectManager.main.GetComponentsInChildren<Flash>()[0];
		Console.WriteLine("1s: msg y " + scene.gameoverMsg.transform.localPosition.y + ", " + fade.flashType + " pattern " + fade.effectPattern + ", home's upper-left button on: " + scene.homeLeftButton.activeSelf + ", open: " + scene.OpenScreens());
		Engine.Run(2.5f);
		Console.WriteLine("3.5s: enemies " + scene.enemyManager.transform.childCount + ", open: " + scene.OpenScreens());
		PrintDialog();
		Scene.Tap(0);
		Console.WriteLine("OK, open: " + scene.OpenScreens() + ", skill books " + string.Join(",", SaveLoad.MaterialData.skillBooks) + ", losses " + SaveLoad.GetLose());
		SaveLoad.MySystemData.lose = 4;
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_GAMEOVER);
		Engine.Run(3.5f);
		PrintDialog();
		// Index 2 exists only while the dialog shows all three buttons.
		Scene.Tap(2);
		Console.WriteLine("クエスト, open: " + scene.OpenScreens());
		scene.ui.GetComponentsInChildren<UI_TOPSTAGE_SEL>()[0].Close();
		Console.WriteLine("quest screen closed, open: " + scene.OpenScreens());
		PrintDialog();
		Scene.Tap(1);
		Console.WriteLine("リトライ, open: " + scene.OpenScreens() + ", in battle: " + GameManager.getInstance().isBattle);
	}

	static void PrintIcons(Scene scene)
	{
		foreach (ViewLabels icon in scene.itemIcons.GetComponentsInChildren<ViewLabels>())
		{
			// UISprite color starts white (1, 1, 1), so a red value under 1 marks a darkened icon;
			// sprites[1]'s x scale is printed as the bar.
			Console.WriteLine("  " + Scene.Text(icon) + (icon.sprites[0].color.r < 1 ? " (dark)" : " (white)") + " bar " + icon.sprites[1].transform.localScale.x);
		}
	}

	static void PrintSlots(Scene scene)
	{
		foreach (ViewLabels slot in scene.partyMembers.GetComponentsInChildren<ViewLabels>())
		{
			// objs[1] is the "none" object that Scene adds; while it is shown, the slot prints as
			// empty, otherwise as the first sprite's name.
			Console.WriteLine("  " + Scene.Text(slot) + (slot.objs[1].activeSelf ? " (none)" : " " + slot.sprites[0].spriteName));
		}
	}

	static void PrintDialog()
	{
		// Dialog() gives null when no dialog is open, and Text would then fail, so this runs only
		// after a dialog appears.
		Console.WriteLine("dialog: " + Scene.Text(Scene.Dialog()));
	}
}
