/*
 * Makes each dialog by copying a hidden template and putting the copy under the manager. It then
 * fills and sizes the copy and returns it, so the caller can attach callbacks before any tap.
 */
using UnityEngine;

/// <summary>
/// ダイアログをテンプレートから作る
/// </summary>
public class DialogManager : MonoBehaviour
{
	private static DialogManager instance;
	[SerializeField]
	private DialogBase originalDialog;

	public static DialogManager GetInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// 呼んだ画面が閉じても残るように自分の下に作る
	/// </summary>
	public DialogBase createDialog(GameObject parent, string title, string text, DialogBase.DIALOG_TYPE dialogType, DialogBase.SCREEN_SIZE size)
	{
		DialogBase dialog = Object.Instantiate(originalDialog) as DialogBase;
		dialog.transform.parent = transform;
		dialog.SetDialog(title, text, dialogType);
		dialog.SetScreenSize(size);
		return dialog;
	}
}
