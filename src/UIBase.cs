using UnityEngine;

/// <summary>
/// 画面の基本クラス
/// </summary>
public class UIBase : MonoBehaviour
{
	public UIEnum.UI_TYPE type;

	/// <summary>
	/// 最初に一度だけ実行、閉じた状態にする
	/// </summary>
	public virtual void OnStart(UIManager manager)
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 開く時毎回
	/// </summary>
	public virtual void OpenMove()
	{
		gameObject.SetActive(true);
	}

	public virtual void Close()
	{
		gameObject.SetActive(false);
	}
}
