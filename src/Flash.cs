/*
 * Stores the flash type and pattern number that a caller sets on a newly created effect; the class
 * does nothing else with them.
 */
using UnityEngine;

/// <summary>
/// 画面のフラッシュ・フェード演出の設定
/// </summary>
public class Flash : MonoBehaviour
{
	public enum FLASH_TYPE { Fade }
	public FLASH_TYPE flashType;
	public int effectPattern;

	public void FlashSetting(FLASH_TYPE type)
	{
		flashType = type;
	}

	public void SetEffectPattern(int pattern)
	{
		effectPattern = pattern;
	}
}
