/// <summary>
/// 画面の種類
/// </summary>
public class UIEnum
{
	/// <summary>
	/// UI_BOSS_MSG is 0, the value an unassigned UIBase.type holds.
	/// </summary>
	public enum UI_TYPE
	{
		UI_BOSS_MSG,
		UI_GAMEOVER,
		UI_SPECIAL_ITEM,
		UI_YADO,
		UI_TOP_STAGE_SEL,
		UI_HOME,
		UI_PARTY_SELECT
	}
}
