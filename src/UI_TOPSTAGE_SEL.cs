/// <summary>
/// クエスト選択画面
/// </summary>
public class UI_TOPSTAGE_SEL : UIBase
{
	/// <summary>
	/// クエストを選ばずに閉じた時に呼ぶ
	/// </summary>
	public System.Action OnNotSelectQuest;

	public override void OnStart(UIManager manager)
	{
		base.OnStart(manager);
		type = UIEnum.UI_TYPE.UI_TOP_STAGE_SEL;
	}

	public override void Close()
	{
		// The callback runs after the screen is hidden, on every Close call.
		base.Close();
		if (OnNotSelectQuest != null) OnNotSelectQuest();
	}
}
