/*
 * Collects the active screens under it once, in Start, and calls OnStart on each; in UIBase that
 * closes the screen. UI_Open then returns the first cached screen of the asked type, or null if
 * there is none. It leaves the other screens as they are.
 */
using UnityEngine;

/// <summary>
/// 下にある画面を管理して開く
/// </summary>
public class UIManager : MonoBehaviour
{
	private static UIManager instance;
	private UIBase[] uiList;

	public static UIManager getInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		uiList = GetComponentsInChildren<UIBase>();
		foreach (UIBase ui in uiList)
		{
			ui.OnStart(this);
		}
	}

	/// <summary>
	/// 種類の画面を開いて返す
	/// </summary>
	public UIBase UI_Open(UIEnum.UI_TYPE type)
	{
		foreach (UIBase ui in uiList)
		{
			if (ui.type != type) continue;
			ui.OpenMove();
			return ui;
		}
		return null;
	}
}
