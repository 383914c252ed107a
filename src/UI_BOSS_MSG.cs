/*
 * Shows a boss warning: each open plays a warning sound and slides the message from x 1200 to
 * -1200 over 2.5 seconds, then end stops all sound and closes the window.
 */
using UnityEngine;

public class UI_BOSS_MSG : UIBase
{
	public static UI_BOSS_MSG main;
	[SerializeField]
	private GameObject msgObj;

	/// <summary>
	/// 最初に一度だけ実行
	/// </summary>
	public override void OnStart (UIManager manager)
	{
		base.OnStart (manager);
		type = UIEnum.UI_TYPE.UI_BOSS_MSG;
		main = this;
	}

	/// <summary>
	/// 開く時毎回
	/// </summary>
	public override void OpenMove ()
	{
		base.OpenMove();
		SoundManager.main.Play (SoundManager.SOUND_TYPE.warning);

		// Cancelling a pending end and stopping the tween lets a reopen restart the slide without
		// an earlier timer closing it.
		base.CancelInvoke ("end");
		iTween.Stop (msgObj);
		msgObj.transform.localPosition = new Vector3 (1200, 0, 0);
		iTween.MoveTo (msgObj, iTween.Hash ("x", -1200, "time", 2.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		base.Invoke ( "end" , 2.5f);
	}

	private void end()
	{
		iTween.Stop (msgObj);
		SoundManager.main.allStop ();
		Close ();

	}
}
