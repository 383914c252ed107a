/*
 * Fills a copied dialog with a title, a body and buttons, and turns a tap into a callback.
 * SetDialog shows one button for OK or three for THREE, and wires each one to OnButton with its
 * own index. OnButton destroys the dialog, runs the matching On…Button action and then OnClose.
 * The actions are read when the tap happens, so callers may set them after SetDialog.
 */
using UnityEngine;

/// <summary>
/// OKか3択のダイアログ。ボタンを押すと閉じてそのボタンの処理とOnCloseを呼ぶ
/// </summary>
public class DialogBase : MonoBehaviour
{
	public enum DIALOG_TYPE { OK, THREE }
	public enum SCREEN_SIZE { S, M }

	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel textLabel;
	[SerializeField]
	private UIButton[] buttons;			//OKは先頭だけ
	[SerializeField]
	private UILabel[] buttonLabels;
	[SerializeField]
	private GameObject[] windows;		//SCREEN_SIZE順
	[SerializeField]
	private UIScrollView textScroll;

	public System.Action OnOneButton;
	public System.Action OnTwoButton;
	public System.Action OnThreeButton;
	public System.Action OnClose;

	public void SetDialog(string title, string text, DIALOG_TYPE dialogType)
	{
		titleLabel.text = title;
		textLabel.text = text;
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each pass needs its own copy, because the lambda would otherwise capture the shared
			// loop variable and see buttons.Length.
			int no = i;
			buttons[i].gameObject.SetActive(dialogType == DIALOG_TYPE.THREE || i == 0);
			buttons[i].onClick.Clear();
			buttons[i].onClick.Add(new EventDelegate(delegate() { OnButton(no); }));
		}
		gameObject.SetActive(true);
	}

	private void OnButton(int no)
	{
		Destroy(gameObject);
		System.Action action = no == 0 ? OnOneButton : no == 1 ? OnTwoButton : OnThreeButton;
		if (action != null) action();
		if (OnClose != null) OnClose();
	}

	public void SetThreeButtonLabel(string one, string two, string three)
	{
		buttonLabels[0].text = one;
		buttonLabels[1].text = two;
		buttonLabels[2].text = three;
	}

	public void SetScreenSize(SCREEN_SIZE size)
	{
		for (int i = 0; i < windows.Length; i++)
		{
			windows[i].SetActive(i == (int)size);
		}
	}

	/// <summary>
	/// 本文をスクロールできるようにする
	/// </summary>
	public void OnScroll()
	{
		textScroll.enabled = true;
		textScroll.ResetPosition();
	}
}
