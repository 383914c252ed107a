/*
 * Home screen that registers itself as main when UIManager starts it, and can hide its upper-left
 * button; nothing here shows the button again.
 */
using UnityEngine;

/// <summary>
/// 町画面
/// </summary>
public class UI_HOME : UIBase
{
	public static UI_HOME main;
	[SerializeField]
	private GameObject leftUpperButton;

	public override void OnStart(UIManager manager)
	{
		base.OnStart(manager);
		type = UIEnum.UI_TYPE.UI_HOME;
		main = this;
	}

	/// <summary>
	/// 左上のボタンを隠す
	/// </summary>
	public void OffLeftUpperButton()
	{
		leftUpperButton.SetActive(false);
	}
}
