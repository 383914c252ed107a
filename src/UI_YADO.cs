/// <summary>
/// 宿屋画面
/// </summary>
public class UI_YADO : UIBase
{
	/// <summary>
	/// Sets only the screen's type, so UI_Open can find it.
	/// </summary>
	public override void OnStart(UIManager manager)
	{
		base.OnStart(manager);
		type = UIEnum.UI_TYPE.UI_YADO;
	}
}
