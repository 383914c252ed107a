/// <summary>
/// ゲーム全体のデータと画面の行き来
/// </summary>
public class GameManager
{
	private static GameManager instance;
	/// <summary>
	/// These are created with the manager, not with the save, so Scene.Build's fresh save leaves
	/// them intact.
	/// </summary>
	public SpecialItemDataBase specialItemDataBase = new SpecialItemDataBase();
	public CharaStatusSaveData charaStatusSaveData = new CharaStatusSaveData();
	public bool isBattle;	//戦闘中か

	/// <summary>
	/// The instance is created on the first call and kept afterwards.
	/// </summary>
	public static GameManager getInstance()
	{
		if (instance == null) instance = new GameManager();
		return instance;
	}

	/// <summary>
	/// 戦闘を終えて町へ(セーブの素材はそのまま)
	/// </summary>
	public void InitMaterialAndGoHome()
	{
		// UIManager's Start must have run, since UI_Open searches the screen list cached there.
		isBattle = false;
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_HOME);
	}

	/// <summary>
	/// 同じステージをもう一度準備して戦闘へ
	/// </summary>
	public void GoToStageSetting()
	{
		isBattle = true;
	}
}
