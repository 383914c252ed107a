/*
 * Party screen that, on each open, copies the save's party, disables the buttons of members
 * already in it, and updates each slot's display. SetNowPartyList edits only this copy.
 * GetNowPartyList hands out the copy itself. The copy is null until the first open.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 編成画面。開くたびにセーブのパーティをコピーして表示する
/// </summary>
public class UI_PARTY_SELECT : UIBase
{
	public static UI_PARTY_SELECT main;
	[SerializeField]
	private PartyMemberList partyMemberList;
	[SerializeField]
	private PartySelectButtonsManager partySelectButtonsManager;
	private List<int> nowPartyList;

	public override void OnStart(UIManager manager)
	{
		base.OnStart(manager);
		type = UIEnum.UI_TYPE.UI_PARTY_SELECT;
		main = this;
	}

	public override void OpenMove()
	{
		base.OpenMove();
		nowPartyList = new List<int>(SaveLoad.MySystemData.party_List);
		partySelectButtonsManager.SetPartyButtons(nowPartyList);
		for (int i = 0; i < nowPartyList.Count; i++)
		{
			partyMemberList.UpdateMemberDisp(i, nowPartyList[i]);
		}
	}

	public PartySelectButtonsManager GetPartySelectButtonsManager()
	{
		return partySelectButtonsManager;
	}
	public List<int> GetNowPartyList()
	{
		return nowPartyList;
	}
	public void SetNowPartyList(int index, int id)
	{
		nowPartyList[index] = id;
	}
}
