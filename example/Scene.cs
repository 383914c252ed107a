// The host's part (Unity's scene loader): builds the objects that the game's scene holds, with their
// [SerializeField] fields filled, over a fresh in-memory save, and runs the first frame.
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
	/// <summary>
	/// The last scene built; Build destroys its root before it makes a new one.
	/// </summary>
	private static Scene current;
	public GameObject root;
	public UIManager ui;
	public AudioSource[] sounds;
	public GameObject homeLeftButton, bossMsg, gameoverMsg;
	public EnemyManager enemyManager;
	public ItemManager itemManager;
	public UILabel itemTitle, itemDetail;
	public UIButton itemClose, itemTurn, itemParameter;
	public UIScrollView itemKinds, itemIcons;
	public UIButton[] charaButtons;
	public PartyMemberList partyMembers;

	public static Scene Build()
	{
		// Destroying the old root removes its managers, and each new manager's Awake then points
		// its static instance at the new object.
		if (current != null) Object.Destroy(current.root);
		// Only the save is reset here; GameManager and SkillStatusFixingManager keep their lazily
		// created instances.
		SaveLoad.MySystemData = new SaveLoad.SystemData();
		SaveLoad.MaterialData = new SaveLoad.MaterialSaveData();
		Scene s = current = new Scene();
		s.root = new GameObject("Scene");
		Transform top = s.root.transform;

		SoundManager sound = Add<SoundManager>("SoundManager", top);
		// Three sources in SOUND_TYPE order: select, warning, ori_gameover.
		Set(sound, "audioSources", s.sounds = Many<AudioSource>(3, sound.transform));
		Add<EffectManager>("EffectManager", top);
		s.enemyManager = Add<EnemyManager>("EnemyManager", top);
		// Enemies are plain children of EnemyManager, which EnemyClear removes.
		Obj("slime", s.enemyManager.transform);
		Obj("goblin", s.enemyManager.transform);
		BossManager boss = Add<BossManager>("BossManager", top);
		Set(boss, "boss", Obj("dragon", boss.transform));
		s.itemManager = Add<ItemManager>("ItemManager", top);

		DialogManager dialogs = Add<DialogManager>("DialogManager", top);
		DialogBase dialog = Add<DialogBase>("dialog", dialogs.transform);
		// texts[0] becomes the title and texts[1] the body.
		UILabel[] texts = Many<UILabel>(2, dialog.transform);
		UIButton[] buttons = Many<UIButton>(3, dialog.transform);
		// Each button carries its own UILabel, so a dialog's text includes the labels of its shown
		// buttons.
		UILabel[] buttonLabels = buttons.Select(b => b.gameObject.AddComponent<UILabel>()).ToArray();
		buttonLabels[0].text = "OK";
		// The body's scroll view stays off until DialogBase.OnScroll enables it.
		UIScrollView scroll = texts[1].gameObject.AddComponent<UIScrollView>();
		scroll.enabled = false;
		Set(dialog, "titleLabel", texts[0]);
		Set(dialog, "textLabel", texts[1]);
		Set(dialog, "buttons", buttons);
		Set(dialog, "buttonLabels", buttonLabels);
		Set(dialog, "windows", new[] { Obj("windowS", dialog.transform), Obj("windowM", dialog.transform) });
		Set(dialog, "textScroll", scroll);
		// The template stays hidden, and inactive objects are left out of GetComponentsInChildren,
		// so Dialog() never returns it; SetDialog activates each copy.
		dialog.gameObject.SetActive(false);
		Set(dialogs, "originalDialog", dialog);

		s.ui = Add<UIManager>("UI", top);
		Transform screens = s.ui.transform;
		UI_SPECIAL_ITEM item = Add<UI_SPECIAL_ITEM>("UI_SPECIAL_ITEM", screens);
		s.itemTitle = Add<UILabel>("title", item.transform);
		s.itemDetail = Add<UILabel>("detail", item.transform);
		s.itemClose = Add<UIButton>("close", item.transform);
		s.itemTurn = Add<UIButton>("turn", item.transform);
		s.itemParameter = Add<UIButton>("parameter", item.transform);
		s.itemKinds = Add<UIScrollView>("kinds", item.transform);
		s.itemIcons = Add<UIScrollView>("icons", item.transform);
		Set(item, "TitleLabel", s.itemTitle);
		Set(item, "detailLabel", s.itemDetail);
		Set(item, "CloseButton", s.itemClose);
		Set(item, "turnButton", s.itemTurn);
		Set(item, "ParameterButton", s.itemParameter);
		Set(item, "itemKindScroll", s.itemKinds);
		Set(item, "itemIconScroll", s.itemIcons);
		// Tab icons get one label and one sprite, and item icons two of each, since PrintIcons
		// reads sprites[0]'s color and sprites[1]'s scale.
		Set(item, "itemKindOriginal", Icon(item.transform, 1, 1));
		Set(item, "itemIconOriginal", Icon(item.transform, 2, 2));

		Add<UI_YADO>("UI_YADO", screens);
		Add<UI_TOPSTAGE_SEL>("UI_TOPSTAGE_SEL", screens);
		UI_HOME home = Add<UI_HOME>("UI_HOME", screens);
		Set(home, "leftUpperButton", s.homeLeftButton = Obj("leftUpperButton", home.transform));
		UI_BOSS_MSG bossScreen = Add<UI_BOSS_MSG>("UI_BOSS_MSG", screens);
		Set(bossScreen, "msgObj", s.bossMsg = Obj("msg", bossScreen.transform));
		UI_GAMEOVER gameover = Add<UI_GAMEOVER>("UI_GAMEOVER", screens);
		Set(gameover, "msgObj", s.gameoverMsg = Obj("msg", gameover.transform));

		UI_PARTY_SELECT party = Add<UI_PARTY_SELECT>("UI_PARTY_SELECT", screens);
		s.partyMembers = Add<PartyMemberList>("members", party.transform);
		// A slot icon has three labels and one sprite.
		ViewLabels partyIcon = Icon(s.partyMembers.transform, 3, 1);
		// objs[0] is the slot's button object and objs[1] an extra "none" object that PrintSlots
		// checks.
		partyIcon.objs = new[] { partyIcon.buttons[0].gameObject, Obj("none", partyIcon.transform) };
		// Moving labels 1 and 2 and the sprite under the button means that hiding objs[0] hides
		// them too.
		foreach (Component c in new Component[] { partyIcon.labels[1], partyIcon.labels[2], partyIcon.sprites[0] }) c.transform.parent = partyIcon.buttons[0].transform;
		Set(s.partyMembers, "OriginalPartyIcon", partyIcon);
		PartySelectButtonsManager charas = Add<PartySelectButtonsManager>("charas", party.transform);
		// One button per CHARA_KIND value, with the index matching the kind.
		Set(charas, "charaButtons", s.charaButtons = Many<UIButton>(7, charas.transform));
		Set(party, "partyMemberList", s.partyMembers);
		Set(party, "partySelectButtonsManager", charas);

		// Every screen is built and active before this, since UIManager's Start collects only
		// active children.
		Engine.Run(0);
		return s;
	}

	/// <summary>
	/// The labels that show under root, in order, each line break as "/".
	/// </summary>
	public static string Text(Component root)
	{
		// GetComponentsInChildren includes root itself and skips inactive objects, so hidden
		// buttons' labels are left out: an OK dialog reads "title | body | OK".
		return string.Join(" | ", root.GetComponentsInChildren<UILabel>().Select(l => l.text.Replace("\n", "/")));
	}

	public string OpenScreens()
	{
		// Closed screens are inactive and drop out, so this lists the type of each shown screen,
		// in hierarchy order.
		return string.Join(",", ui.GetComponentsInChildren<UIBase>().Select(u => u.type));
	}

	public static DialogBase Dialog()
	{
		// The hidden template is skipped, so this is the most recently created dialog still alive,
		// or null when there is none.
		return DialogManager.GetInstance().GetComponentsInChildren<DialogBase>().LastOrDefault();
	}

	/// <summary>
	/// Puts a tool record in the save.
	/// </summary>
	public static void Have(int id, int level, int par)
	{
		// Appends without checking for an existing id; lookups by id take the first record.
		SaveLoad.MySystemData.specialItems.Add(new SaveLoad.SpecialItemSaveData { id = id, itemLevel = level, itemPar = par });
	}

	/// <summary>
	/// Taps the open dialog's button (0 = OK or the first of three).
	/// </summary>
	public static void Tap(int button)
	{
		// The index counts only shown buttons, so an OK dialog accepts only 0, and any other index
		// throws.
		Dialog().GetComponentsInChildren<UIButton>()[button].OnClick();
	}

	static GameObject Obj(string name, Transform parent)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		return obj;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static T[] Many<T>(int count, Transform parent) where T : Component, new()
	{
		// Children are named by type and index, such as UILabel0 and UILabel1.
		return Enumerable.Range(0, count).Select(i => Add<T>(typeof(T).Name + i, parent)).ToArray();
	}

	static ViewLabels Icon(Transform parent, int labels, int sprites)
	{
		ViewLabels icon = Add<ViewLabels>("icon", parent);
		icon.labels = Many<UILabel>(labels, icon.transform);
		icon.sprites = Many<UISprite>(sprites, icon.transform);
		icon.buttons = Many<UIButton>(1, icon.transform);
		return icon;
	}

	static void Set(object target, string field, object value)
	{
		// Looks up a private or protected instance field by its exact name on the object's own
		// type. A private field declared in a base class is not found. A wrong name makes GetField
		// return null, and SetValue then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
