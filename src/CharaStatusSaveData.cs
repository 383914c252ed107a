/// <summary>
/// キャラクターごとのレベル
/// </summary>
public class CharaStatusSaveData
{
	/// <summary>
	/// One level per CHARA_KIND, indexed by its value, each starting at 1.
	/// </summary>
	public int[] player_Levels = { 1, 1, 1, 1, 1, 1, 1 };

	public int Get_player_Levels(int kind)
	{
		return player_Levels[kind];
	}
}
