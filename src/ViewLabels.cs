/*
 * Bundles an icon's labels, sprites, buttons and objects so that code can read them by index.
 */
using UnityEngine;

/// <summary>
/// アイコンのラベル・画像・ボタン・オブジェクトをまとめて持つ
/// </summary>
public class ViewLabels : MonoBehaviour
{
	public UILabel[] labels;
	public UISprite[] sprites;
	public UIButton[] buttons;
	public GameObject[] objs;
}
