/*
 * These tests check the tool screen. It shows a title, 19 place tabs and icons with name, percent,
 * gauge and tint. It also shows a detail text for the tapped icon, and its close and turn buttons
 * lead to the inn. Parallel runs are turned off because the engine's object lists and clock are
 * static and shared across tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolScreenTests
{
	private Scene scene = Scene.Build();

	private ViewLabels[] Tabs() { return scene.itemKinds.GetComponentsInChildren<ViewLabels>(); }
	private ViewLabels[] Icons() { return scene.itemIcons.GetComponentsInChildren<ViewLabels>(); }

	[Fact]
	public void OpenShowsThePlaceToolsAndTheirDetails()
	{
		Scene.Have(0, 1, 100);
		Scene.Have(1, 3, 40);
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_SPECIAL_ITEM);

		Assert.Equal("どうぐ一覧9%", scene.itemTitle.text);
		Assert.Equal(19, Tabs().Length);
		Assert.Equal("はじまりの村\n66%", Tabs()[0].labels[0].text);
		ViewLabels[] icons = Icons();
		Assert.Equal(new[] { "やくそう | 100%", "かわのたて+2 | 40%", "???? | 0%" }, icons.Select(Scene.Text));
		// The gauge sprite is scaled to the tool's percent, so 40% gives a width of 0.4.
		Assert.Equal(0.4f, icons[1].sprites[1].transform.localScale.x, 3);
		Assert.Equal(1f, icons[1].sprites[0].color.r);
		// A held tool's icon has a red channel of 1, and an unknown tool's icon is dimmed to 0.1.
		Assert.Equal(0.1f, icons[2].sprites[0].color.r);

		icons[1].buttons[0].OnClick();
		Assert.Equal("全員のHPが40アップ", scene.itemDetail.text);
		icons[2].buttons[0].OnClick();
		Assert.StartsWith("まだ手に入れてない未知のどうぐ\n", scene.itemDetail.text);

		// Switching tabs rebuilds the icons for that place, and the third tab holds a single
		// unknown tool.
		Tabs()[2].buttons[0].OnClick();
		Assert.Equal("???? | 0%", Scene.Text(Icons().Single()));
	}

	[Fact]
	public void TabsFrom14AreBlackWhileTheirPlaceIsAtZero()
	{
		Scene.Have(20, 1, 100);
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_SPECIAL_ITEM);

		// With only tool 20 held, tab 13 is expected black, while tabs 12 and 18 stay lit.
		Assert.Equal(1f, Tabs()[12].sprites[0].color.r);
		Assert.Equal(0f, Tabs()[13].sprites[0].color.r);
		Assert.Equal(1f, Tabs()[18].sprites[0].color.r);
	}

	[Fact]
	public void CloseAndTurnOpenTheInnAndReopeningShowsNewTools()
	{
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_SPECIAL_ITEM);
		scene.itemClose.OnClick();
		Assert.Equal("UI_YADO", scene.OpenScreens());

		// Reopening the screen rereads the held tools, so the title percent changes.
		Scene.Have(3, 1, 100);
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_SPECIAL_ITEM);
		Assert.Equal("どうぐ一覧4%", scene.itemTitle.text);
		scene.itemTurn.OnClick();
		Assert.Equal("UI_YADO", scene.OpenScreens());
	}
}
