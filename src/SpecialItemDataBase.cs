/*
 * Lists every tool with its place, parameter, target and full-strength value, and turns the save's
 * tool records into bonuses. A tool counts only when the save has its id at itemLevel 1 or more,
 * and its strength is value × itemPar / 100. Per-parameter totals add the tools meant for all
 * members and, when a character is given, that character's own tools. The totals come either for
 * one kind or as a seven-entry array by kind. The place and overall percentages count held tools
 * against the listed ones.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// どうぐの一覧と、持っているどうぐの効果の合計
/// </summary>
public class SpecialItemDataBase
{
	private const int ALL = SpecialItemBase.ALL_MEMBER;
	private const MakeSpecialItemParameterWindow.Parameter POWER = MakeSpecialItemParameterWindow.Parameter.Power;
	private const MakeSpecialItemParameterWindow.Parameter LIFE = MakeSpecialItemParameterWindow.Parameter.Life;
	private const MakeSpecialItemParameterWindow.Parameter DAMAGE = MakeSpecialItemParameterWindow.Parameter.AddDamage;
	private const MakeSpecialItemParameterWindow.Parameter SLIP = MakeSpecialItemParameterWindow.Parameter.Slip;

	/// <summary>
	/// Ids match list positions 0 to 20, and every place has at least one tool.
	/// </summary>
	private List<SpecialItemBase> itemDatas = new List<SpecialItemBase>
	{
		new SpecialItemBase(0, "やくそう", SpecialItemBase.SPECIAL_ITEM_PLACE.HAJIMARI, POWER, ALL, 2, "全員の攻撃力が×%アップ"),
		new SpecialItemBase(1, "かわのたて", SpecialItemBase.SPECIAL_ITEM_PLACE.HAJIMARI, LIFE, ALL, 100, "全員のHPが×アップ"),
		new SpecialItemBase(2, "ゆうしゃのおまもり", SpecialItemBase.SPECIAL_ITEM_PLACE.HAJIMARI, POWER, 0, 5, "ゆうしゃの攻撃力が×%アップ"),
		new SpecialItemBase(3, "どくばり", SpecialItemBase.SPECIAL_ITEM_PLACE.SOUGEN, SLIP, ALL, 1, "全員のｽﾘｯﾌﾟﾀﾞﾒｰｼﾞが×%アップ"),
		new SpecialItemBase(4, "まどうしょ", SpecialItemBase.SPECIAL_ITEM_PLACE.MORI, LIFE, 1, 300, "まほうつかいのHPが×アップ"),
		new SpecialItemBase(5, "こんぼう", SpecialItemBase.SPECIAL_ITEM_PLACE.DOUKUTSU, DAMAGE, ALL, 50, "全員の追加ダメージが0〜×アップ"),
		new SpecialItemBase(6, "せんしのこて", SpecialItemBase.SPECIAL_ITEM_PLACE.MINATO, DAMAGE, 2, 200, "せんしの追加ダメージが0〜×アップ"),
		new SpecialItemBase(7, "どくのつめ", SpecialItemBase.SPECIAL_ITEM_PLACE.SABAKU, SLIP, 3, 3, "ぶどうかのｽﾘｯﾌﾟﾀﾞﾒｰｼﾞが×%アップ"),
		new SpecialItemBase(8, "おうのかめん", SpecialItemBase.SPECIAL_ITEM_PLACE.PYRAMID, POWER, 4, 6, "さむらいの攻撃力が×%アップ"),
		new SpecialItemBase(9, "ゆきのかけら", SpecialItemBase.SPECIAL_ITEM_PLACE.YUKIYAMA, LIFE, 5, 250, "ひめのHPが×アップ"),
		new SpecialItemBase(10, "ほのおのいし", SpecialItemBase.SPECIAL_ITEM_PLACE.KAZAN, POWER, ALL, 3, "全員の攻撃力が×%アップ"),
		new SpecialItemBase(11, "ぬまのはね", SpecialItemBase.SPECIAL_ITEM_PLACE.NUMA, SLIP, 6, 4, "ぴーちゃんのｽﾘｯﾌﾟﾀﾞﾒｰｼﾞが×%アップ"),
		new SpecialItemBase(12, "とうのかぎ", SpecialItemBase.SPECIAL_ITEM_PLACE.TOU, DAMAGE, ALL, 80, "全員の追加ダメージが0〜×アップ"),
		new SpecialItemBase(13, "しろのたて", SpecialItemBase.SPECIAL_ITEM_PLACE.SHIRO, LIFE, ALL, 200, "全員のHPが×アップ"),
		new SpecialItemBase(14, "まちのふえ", SpecialItemBase.SPECIAL_ITEM_PLACE.MACHI, POWER, 1, 8, "まほうつかいの攻撃力が×%アップ"),
		new SpecialItemBase(15, "しんじゅ", SpecialItemBase.SPECIAL_ITEM_PLACE.KAITEI, SLIP, ALL, 2, "全員のｽﾘｯﾌﾟﾀﾞﾒｰｼﾞが×%アップ"),
		new SpecialItemBase(16, "くものいと", SpecialItemBase.SPECIAL_ITEM_PLACE.SORA, DAMAGE, 0, 300, "ゆうしゃの追加ダメージが0〜×アップ"),
		new SpecialItemBase(17, "てんしのわ", SpecialItemBase.SPECIAL_ITEM_PLACE.TENKU, LIFE, ALL, 500, "全員のHPが×アップ"),
		new SpecialItemBase(18, "まおうのつの", SpecialItemBase.SPECIAL_ITEM_PLACE.MAKAI, POWER, ALL, 5, "全員の攻撃力が×%アップ"),
		new SpecialItemBase(19, "やみのたま", SpecialItemBase.SPECIAL_ITEM_PLACE.YAMI, SLIP, 2, 5, "せんしのｽﾘｯﾌﾟﾀﾞﾒｰｼﾞが×%アップ"),
		new SpecialItemBase(20, "かみのつるぎ", SpecialItemBase.SPECIAL_ITEM_PLACE.KAMI, DAMAGE, ALL, 1000, "全員の追加ダメージが0〜×アップ"),
	};

	/// <summary>
	/// Keeps list order; a place with no tools gives an empty list.
	/// </summary>
	public List<SpecialItemBase> GetItemDataToPlace(SpecialItemBase.SPECIAL_ITEM_PLACE place)
	{
		return itemDatas.Where(item => item.place == place).ToList();
	}

	/// <summary>
	/// 持っているどうぐの強さ(効果 × itemPar / 100)、持っていなければ0
	/// </summary>
	public float GetSpecialItemPower(int id)
	{
		if (!IsHave(id)) return 0;
		// Float math keeps fractions: id 1 at itemPar 40 gives 100 × 40 / 100 = 40, and id 5 at 33
		// gives 16.5. Every held id must be in the list, or Find returns null.
		return itemDatas.Find(item => item.id == id).value * SaveLoad.MySystemData.GetSpecialItemToId(id).itemPar / 100;
	}

	private bool IsHave(int id)
	{
		SaveLoad.SpecialItemSaveData saveData = SaveLoad.MySystemData.GetSpecialItemToId(id);
		// A missing record and itemLevel 0 both count as not held.
		return saveData != null && saveData.itemLevel >= 1;
	}

	public float GetAllItemPercent()
	{
		return HavePercent(itemDatas);
	}

	public float GetItemPlacePercent(SpecialItemBase.SPECIAL_ITEM_PLACE place)
	{
		return HavePercent(GetItemDataToPlace(place));
	}

	private float HavePercent(List<SpecialItemBase> items)
	{
		// With only id 0 held, HAJIMARI's three tools give 100 × 1 / 3 ≈ 33.3; an empty list would
		// give 0 / 0, which is NaN.
		return 100f * items.Count(item => IsHave(item.id)) / items.Count;
	}

	/// <summary>
	/// 全員向けの合計、キャラ指定ならそのキャラのどうぐも足す
	/// </summary>
	private float GetTotal(MakeSpecialItemParameterWindow.Parameter parameter, int chara)
	{
		// With chara = ALL (-1), only the all-member tools match. With chara 1 and ids 1 (at 40%)
		// and 4 held, HP sums to 40 + 300 = 340.
		return itemDatas.Where(item => item.parameter == parameter && (item.charaKind == ALL || item.charaKind == chara))
			.Sum(item => GetSpecialItemPower(item.id));
	}

	private float[] GetTotals(MakeSpecialItemParameterWindow.Parameter parameter)
	{
		float[] totals = new float[7];
		// Index i is the CHARA_KIND value.
		for (int i = 0; i < totals.Length; i++) totals[i] = GetTotal(parameter, i);
		return totals;
	}

	public float GetAllAddPower() { return GetTotal(POWER, ALL); }
	public float GetAllAddHP() { return GetTotal(LIFE, ALL); }
	/// <summary>
	/// The damage sum is cut to a whole number after adding, so 16.5 becomes 16.
	/// </summary>
	public long GetAllAddDamage() { return (long)GetTotal(DAMAGE, ALL); }
	public float GetAllSlip() { return GetTotal(SLIP, ALL); }

	public float GetAddPower(int chara) { return GetTotal(POWER, chara); }
	public float GetAddHp(int chara) { return GetTotal(LIFE, chara); }
	public long GetAddDamage(int chara) { return (long)GetTotal(DAMAGE, chara); }
	public float GetSlip(int chara) { return GetTotal(SLIP, chara); }

	public float[] GetAddPower() { return GetTotals(POWER); }
	public float[] GetAddHp() { return GetTotals(LIFE); }
	/// <summary>
	/// Each character's sum is cut separately.
	/// </summary>
	public long[] GetAddDamage() { return System.Array.ConvertAll(GetTotals(DAMAGE), total => (long)total); }
	public float[] GetSlips() { return GetTotals(SLIP); }
}
