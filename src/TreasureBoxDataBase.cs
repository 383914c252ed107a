/// <summary>
/// 宝箱の中身の名前
/// </summary>
public class TreasureBoxDataBase
{
	public const string ITEM_SPECIAL_NAME = "どうぐ";
}
