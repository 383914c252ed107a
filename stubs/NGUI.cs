// Stand-in for NGUI, which can't be had here: a small working replacement with only the members
// that are called. A tap is the host calling UIButton.OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = new Color(1, 1, 1);
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>
	/// タップ: 有効で表示中なら登録された処理を順に実行
	/// </summary>
	public void OnClick()
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		foreach (EventDelegate d in onClick.ToArray()) d.Execute();
	}
}

public class EventDelegate
{
	public delegate void Callback();
	private Callback callback;

	public EventDelegate(Callback call) { callback = call; }
	public void Execute() { callback(); }
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// スクロールを先頭に戻す(ドラッグのない代役では常に先頭)
	/// </summary>
	public void ResetPosition() { }
}
