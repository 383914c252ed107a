/*
 * Shows the three party slots of the party selection screen and lets the player tap an occupied
 * slot to send that character back. The slot icons are built lazily from a template on the first
 * UpdateMemberDisp call. Each tap reads and writes the party list held by UI_PARTY_SELECT.main,
 * where 100 marks an empty slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyMemberList : MonoBehaviour
{
    [SerializeField]
    private ViewLabels OriginalPartyIcon;

	private UI_PARTY_SELECT ui_PartySelect;
	private PartySelectButtonsManager partySelectButtonsManager;
	private List<ViewLabels> memberIconList;

	//キャラ詳細
	const int Label_Index = 0;//番号表示
	const int Label_Name = 1;
	const int Label_Level = 2;
	const int Sprite_CharaIcon = 0;

	// 上の空き枠
	const int Button_Member = 0;
	const int Object_Button = 0;
	const int Object_None = 1;

	/// <summary>
	/// オープン時初期化
	/// </summary>
	bool isFirstOpen = false;
	/// <summary>
	/// Runs its body once; later calls return at once, so UpdateMemberDisp can call it every time.
	/// </summary>
	private void FirstSetting()
	{
		if(isFirstOpen)
		{
			return;
		}
		isFirstOpen = true;

		ui_PartySelect = UI_PARTY_SELECT.main;
		partySelectButtonsManager = ui_PartySelect.GetPartySelectButtonsManager ();
		memberIconList = new List<ViewLabels>();
		for(int i=0;i<3;i++)
		{
			ViewLabels memberObj = Instantiate(OriginalPartyIcon) as ViewLabels;
			memberObj.labels[Label_Index].text = (i+1).ToString();
			memberObj.transform.parent = transform;
			Vector3 pos  = memberObj.transform.localPosition;
			// Slots are laid out at x -200, 0 and 200.
			pos.x = -200+200*i;
			pos.y = 0;
			memberObj.transform.localPosition = pos;
			memberObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			// The slot index is kept in the button name and parsed back on tap.
			memberObj.buttons[Button_Member].name = "" + i;
			memberObj.buttons[Button_Member].onClick.Clear();
			memberObj.buttons[Button_Member].onClick.Add(new EventDelegate(delegate() 
			{
				int index = int.Parse(memberObj.buttons[Button_Member].name);
				int id = ui_PartySelect.GetNowPartyList ()[index];
				//仲間がいないところは操作しない
				if( id != 100)
				{
					SoundManager.main.Play(SoundManager.SOUND_TYPE.select);
					partySelectButtonsManager.ReturnCharacter(id);//キャラを返す
					// After the character is handed back, the slot is marked empty in the party
					// list and redrawn.
					ui_PartySelect.SetNowPartyList(index,100);
					UpdateMemberDisp(index,100);
				}
			}));
			memberIconList.Add(memberObj);
		}

		//検索に引っかからないように削除
		Destroy(OriginalPartyIcon.gameObject);
	}

	public void UpdateMemberDisp(int index,int kind)
	{
		// index must be 0 to 2; kind 100 shows the empty-slot object, any other kind is cast to
		// CHARA_KIND for name, level and icon.
		FirstSetting();
		ViewLabels memberObj = memberIconList[index];

		//IDが空室以外なら反映
		if(kind == 100 )
		{
			memberObj.objs [Object_Button].gameObject.SetActive (false);
			memberObj.objs[Object_None].gameObject.SetActive (true);
		}
		else
		{
			memberObj.objs [Object_Button].gameObject.SetActive (true);
			memberObj.objs[Object_None].gameObject.SetActive (false);

			SkillFixingBase skill = SkillStatusFixingManager.getInstance().getSkillData((SkillStatusFixingManager.CHARA_KIND)kind);
			memberObj.labels [Label_Name].text = skill.player_name;
			memberObj.labels [Label_Level].text = "Lv"+ GameManager.getInstance ().charaStatusSaveData.Get_player_Levels (kind);
			memberObj.sprites[Sprite_CharaIcon].spriteName = skill.charaIcon;
		}

	}
}
