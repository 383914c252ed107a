/*
 * Keeps one character button per kind in step with a party list: SetPartyButtons disables the
 * buttons of listed kinds. The empty-slot marker 100 matches no button, so it disables nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// キャラクターごとの選択ボタン。パーティにいるキャラは押せない
/// </summary>
public class PartySelectButtonsManager : MonoBehaviour
{
	[SerializeField]
	private UIButton[] charaButtons;

	public void SetPartyButtons(List<int> partyList)
	{
		for (int i = 0; i < charaButtons.Length; i++)
		{
			charaButtons[i].enabled = !partyList.Contains(i);
		}
	}

	/// <summary>
	/// パーティから外したキャラを選べるように戻す
	/// </summary>
	public void ReturnCharacter(int id)
	{
		charaButtons[id].enabled = true;
	}
}
