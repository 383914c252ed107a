/// <summary>
/// キャラクターの固定データ
/// </summary>
public class SkillStatusFixingManager
{
	/// <summary>
	/// Values 0 to 6 index the table below and the seven-slot save arrays.
	/// </summary>
	public enum CHARA_KIND { YUSHA, MAHOUTSUKAI, SENSHI, BUDOUKA, SAMURAI, HIME, PICHAN }

	private static SkillStatusFixingManager instance;
	/// <summary>
	/// Entries follow CHARA_KIND order, each with SKILL_NUM skill names.
	/// </summary>
	private SkillFixingBase[] skillDatas =
	{
		new SkillFixingBase("ゆうしゃ", "chara_yusha", "いなずまぎり", "ゆうきのさけび"),
		new SkillFixingBase("まほうつかい", "chara_mahoutsukai", "ほのおのたま", "こおりのや"),
		new SkillFixingBase("せんし", "chara_senshi", "かぶとわり", "てっぺき"),
		new SkillFixingBase("ぶどうか", "chara_budouka", "せいけんづき", "れんぞくげり"),
		new SkillFixingBase("さむらい", "chara_samurai", "いあいぎり", "つばめがえし"),
		new SkillFixingBase("ひめ", "chara_hime", "いやしのうた", "おうじょのめいれい"),
		new SkillFixingBase("ぴーちゃん", "chara_pichan", "つつく", "はばたき"),
	};

	/// <summary>
	/// The instance is created on the first call and kept for the rest of the program.
	/// </summary>
	public static SkillStatusFixingManager getInstance()
	{
		if (instance == null) instance = new SkillStatusFixingManager();
		return instance;
	}

	/// <summary>
	/// Casts the kind to an array index; a value outside 0 to 6 throws.
	/// </summary>
	public SkillFixingBase getSkillData(CHARA_KIND kind)
	{
		return skillDatas[(int)kind];
	}
}
