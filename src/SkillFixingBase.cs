/// <summary>
/// キャラクターの名前・アイコン・スキル
/// </summary>
public class SkillFixingBase
{
	/// <summary>
	/// Skill count per character; it also sizes the second dimension of the save's skillAwakening.
	/// </summary>
	public const int SKILL_NUM = 2;
	public string player_name;
	public string charaIcon;
	private SkillData[] skillDatas;

	public class SkillData
	{
		public string Name;
	}

	public SkillFixingBase(string name, string icon, params string[] skillNames)
	{
		player_name = name;
		charaIcon = icon;
		// Skill names keep their given order, so index 0 is the first name passed.
		skillDatas = System.Array.ConvertAll(skillNames, skillName => new SkillData { Name = skillName });
	}

	public SkillData GetSkillData(int index)
	{
		return skillDatas[index];
	}
}
