/*
 * Builds NGUI color-tagged text about the bonuses special items give, either as a list of current
 * totals or as the change since a snapshot, and can wrap that text in a scrollable OK dialog. The
 * shared static _memoryData holds the snapshot. MemoryBeforeItemData must run first, then
 * AddSkillData records skill events into it, and IsDifferenceSpecialItem and
 * MakeDifferenceItemPowerUpMsg compare the database against it. All text goes through
 * MakePowerUpText, which adds a party-wide line per stat, per-character lines from
 * CreateAllMemberParameterMsg and skill lines from MakeSkillMsg. Per-character arrays are indexed
 * by character kind 0 to 6.
 */
using UnityEngine;
using System.Collections.Generic;

public class MakeSpecialItemParameterWindow
{
	/// <summary>
	/// 特殊アイテムを獲得前と獲得後のステータス比較用
	/// </summary>
	private static MemoryDatas _memoryData;

	/// <summary>
	/// Picks the stat label and unit that CreateAllMemberParameterMsg uses for its lines.
	/// </summary>
	public enum Parameter
	{
		Power,
		Life,
		AddDamage,
		Slip
	}

	/// <summary>
	/// 特殊アイテムを獲得して効果がどのくらい上がったかを表示するウィンドウを生成
	/// </summary>
	public static DialogBase MakeSpecialItemParamaeter()
	{
		SpecialItemDataBase sp_data = GameManager.getInstance().specialItemDataBase;

		// Copies the per-character additional damage values into a seven-slot float array so they
		// fit the float[] parameter of the text builder.
		float[] addDamage = new float[7];
		for (int i = 0; i < addDamage.Length;i++ ){
			addDamage [i] = sp_data.GetAddDamage () [i];
		}
	
		// Passes current totals with offMsg true, so when no bonus at all is active the text
		// becomes the prompt to collect items rather than the no-growth message.
		return MakeSpecialItemParamaeter("どうぐ効果一覧",
						  sp_data.GetAllAddPower(),
						  sp_data.GetAllAddHP(),
						  sp_data.GetAllAddDamage(),
						  sp_data.GetAllSlip(),
						  true,
                          sp_data.GetAddPower(),
		                  sp_data.GetAddHp(),
		                  addDamage,
		                  sp_data.GetSlips());	
	}

	/// <summary>
	/// Builds the text with MakePowerUpText, shows it in a medium OK dialog titled with title, and
	/// returns that dialog.
	/// </summary>
	public static DialogBase MakeSpecialItemParamaeter(string title,
											   float allPower,float allLife,long allAddDamage,float allSlip,bool offMsg = false,
											   float[] AddPowers = null,float[] AddHPs = null,float[] AddDamages = null, float[] Slips = null)
	{
		string makeText = MakePowerUpText(allPower,allLife,allAddDamage,allSlip,offMsg,AddPowers,AddHPs,AddDamages,Slips);

		DialogBase powerupDialog = DialogManager.GetInstance().createDialog(null, title, makeText,DialogBase.DIALOG_TYPE.OK,DialogBase.SCREEN_SIZE.M);
		powerupDialog.OnScroll();//文字が多くなる可能性があるのでスクロールできるように

		return powerupDialog;
	}

	/// <summary>
	/// どれほど戦闘力が上がったかを表示するテキストを生成
	/// </summary>
	public static string MakePowerUpText(float allPower,float allLife,long allAddDamage,float allSlip, bool offMsg = false,
	                                     float[] AddPowers = null,float[] AddHPs = null,float[] AddDamages = null, float[] AddSlips = null)
	{
		// Each stat adds a party-wide line only when its total is positive, then always tries the
		// per-character lines, so a stat that rose only for some characters still gets lines; e.g.
		// allPower 2.5 gives a line ending in 2.50%.
		string returnText = string.Empty;
		SpecialItemDataBase sp_data = GameManager.getInstance().specialItemDataBase;

		//ここに生成するたびに設定する必要があるので、関数でメッセ―ジを作る
		if (allPower > 0.0f)
		{
			returnText += "[0909ff]全員の攻撃アップ " + allPower.ToString ("F2") + "%[-]\n";
		}
		returnText += CreateAllMemberParameterMsg(Parameter.Power,AddPowers,allPower);

		if (allLife > 0.0f)
		{
			returnText += "[0909ff]全員のHPアップ " + allLife.ToString ("F2") + "[-]\n";
		}
		returnText += CreateAllMemberParameterMsg (Parameter.Life,AddHPs,allLife);

		if (allAddDamage > 0L)
		{
			// Additional damage is shown as a range from zero up to the total.
			returnText += "[0909ff]全員の追加ダメージアップ 0〜" + allAddDamage + "[-]\n";
		}
		// The long total converts implicitly to the float baseParam here.
		returnText += CreateAllMemberParameterMsg (Parameter.AddDamage,AddDamages,allAddDamage);
		if (allSlip > 0.0f)
		{	
			returnText += "[0909ff]全員のｽﾘｯﾌﾟﾀﾞﾒｰｼﾞアップ " + allSlip + "%[-]\n";
		}
		returnText += CreateAllMemberParameterMsg (Parameter.Slip,AddSlips,allSlip);
		// Skill lines come from whatever _memoryData has recorded, whichever entry point built the
		// text, and are empty when no snapshot exists.
		returnText += MakeSkillMsg();

        //なにかあるか
        if (returnText.Length == 0)
        {
			// Reached only when no stat line and no skill line was added; offMsg chooses between
			// the prompt to collect items and the message that nothing grew.
			if(offMsg) returnText += "なんの効果も発動してねぇ！どうぐをあつめるのだ！";
			else 	   returnText += "今回のほうしゅうでははまるで成長していない";
        }

		return returnText;
	}

	#region power up window用の関数

	/// <summary>
	/// 変更前のステータスをキャッシュしておく
	/// </summary>
	public static void MemoryBeforeItemData()
	{
		// Replaces any earlier snapshot with the current totals and the first seven per-character
		// values, and starts an empty skill list, so skill events recorded for an earlier snapshot
		// are dropped.
		SpecialItemDataBase sp_data = GameManager.getInstance().specialItemDataBase;
		_memoryData= new MemoryDatas ();


		_memoryData.MemoryAllPower = sp_data.GetAllAddPower();
		_memoryData.MemoryAllHP = sp_data.GetAllAddHP();
		_memoryData.MemoryAllAddDamage = sp_data.GetAllAddDamage();
		_memoryData.MemoryAllSlip = sp_data.GetAllSlip();

		for (int i = 0; i < 7; i++) 
		{
			_memoryData.MemoryPower [i] = sp_data.GetAddPower (i);
			_memoryData.MemoryHP [i] = sp_data.GetAddHp (i);
			_memoryData.MemoryAddDamage [i] = sp_data.GetAddDamage (i);
			_memoryData.MemorySlip [i] = sp_data.GetSlip (i);
		}

		_memoryData.skillDatas = new List<MemoryDatas.SkillDatas> ();
	}

	/// <summary>
	/// 特殊アイテムを取得して何も変化がなければfalseを返す
	/// </summary>
	public static bool IsDifferenceSpecialItem()
	{
		// Reads _memoryData without a null check, so MemoryBeforeItemData must have run first;
		// returns true at the first changed total or per-character value, using exact comparison,
		// so any float change counts.
		SpecialItemDataBase sp_data = GameManager.getInstance().specialItemDataBase;

		if (sp_data.GetAllAddPower () != _memoryData.MemoryAllPower)     return true;
		if (sp_data.GetAllAddHP () != _memoryData.MemoryAllHP)           return true;
		if (sp_data.GetAllAddDamage () != _memoryData.MemoryAllAddDamage)return true;
		if (sp_data.GetAllSlip () != _memoryData.MemoryAllSlip)          return true;

		for (int i = 0; i < sp_data.GetAddPower ().Length; i++)
		{
			if (sp_data.GetAddPower ()[i] != _memoryData.MemoryPower [i])return true;
		}
		for (int i = 0; i < sp_data.GetAddHp ().Length; i++)
		{
			if (sp_data.GetAddHp ()[i] != _memoryData.MemoryHP [i]) return true;
		}
		for (int i = 0; i < 7; i++)
		{
			if (sp_data.GetAddDamage (i) != _memoryData.MemoryAddDamage [i] || sp_data.GetSlip (i) != _memoryData.MemorySlip [i]) return true;
		}
		// A learned or awakened skill counts as a change even when no stat moved.
		if (_memoryData.skillDatas.Count >= 1)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// スキル習得・覚醒の情報を追加
	/// </summary>
	public static void AddSkillData(SkillStatusFixingManager.CHARA_KIND charaKind,int skillIndex,bool isAwakening,bool isLearning)
	{
		// Skill events arriving before any snapshot are discarded, so only events after
		// MemoryBeforeItemData are reported.
		if (_memoryData == null)// キャッシュがない場合は何もしない
		{
			return;
		}

		MemoryDatas.SkillDatas skillData = new MemoryDatas.SkillDatas (charaKind,skillIndex,isAwakening,isLearning);

		_memoryData.skillDatas.Add (skillData);      
	}
	/// <summary>
	/// 特殊アイテム獲得でどのくらいステータスが上昇したか
	/// </summary>
	public static string MakeDifferenceItemPowerUpMsg()
	{
		// Needs a prior MemoryBeforeItemData call; each array holds per-character gains since the
		// snapshot, e.g. power 7.5 now and 5.0 before gives 2.5 for that character.
		SpecialItemDataBase sp_data = GameManager.getInstance().specialItemDataBase;

		//個人の追加攻撃力を変化値で表示させたいので、配列作る
		float[] addPowers = new float[7];
		for (int i = 0; i < addPowers.Length; i++)
		{
			addPowers[i] = sp_data.GetAddPower(i) - _memoryData.MemoryPower [i];
		}

		//個人HPアップで変化値を表示させたいので、配列作る
		float[] addHps = new float[7];
		for (int i = 0; i < addHps.Length; i++)
		{
			addHps[i] = sp_data.GetAddHp(i) - _memoryData.MemoryHP [i];
		}

		//追加ダメージで変化値を表示したいので配列を作る
		float[] addDamages = new float[7];
		for (int i = 0; i < addDamages.Length; i++)
		{
			addDamages[i] = sp_data.GetAddDamage(i) - _memoryData.MemoryAddDamage [i];
		}

		//個人スリップダメージで変化値を表示させたいので配列を作る
		float[] slips = new float[7];
		for (int i = 0; i < slips.Length; i++)
		{
			slips[i] = sp_data.GetSlip(i) - _memoryData.MemorySlip [i];
		}

		// Totals are passed as differences too, with offMsg false so an unchanged state gives the
		// no-growth message; each character's gain is later reduced by the party-wide gain, so
		// only gains beyond it are listed.
		return MakePowerUpText(sp_data.GetAllAddPower() - _memoryData.MemoryAllPower,sp_data.GetAllAddHP() - _memoryData.MemoryAllHP,sp_data.GetAllAddDamage() - _memoryData.MemoryAllAddDamage,sp_data.GetAllSlip() - _memoryData.MemoryAllSlip,false,
                               addPowers,addHps,addDamages,slips);
	}

	#endregion


	#region テキスト作成用関数

	/// <summary>
	/// 仲間になっているかどうかで色分けしたキャラクター名
	/// </summary>
	private static string MakeCharacterNameMsg(int kind)
	{
		// Returns an opening color tag plus the name for kinds 0 to 6, leaving the caller to close
		// the tag; any other kind yields only the tag.
		string returnStr = string.Empty;

		// 仲間になっているかどうか
		bool isMyMember = false;
		// Checks the three party slots; members get the blue tag, everyone else black.
		for (int i = 0; i < 3; i++)
		{
			if (SaveLoad.Get_Party_List(i) == kind)
			{
				isMyMember = true;
				break;
			}
		}

		if (isMyMember) 	returnStr += "[0909ff]";
		else 				returnStr += "[000000]";

		switch(kind)
		{
            //仲間になっていたら文字を[0909ff]色に
        case 0:returnStr += "ゆうしゃ";break;
		case 1:returnStr += "まほうつかい";	break;
		case 2:returnStr += "せんし";				break;
		case 3:returnStr += "ぶどうか";			break;
		case 4:returnStr += "さむらい";			break;
		case 5:returnStr += "ひめ";					break;
		case 6:returnStr += "ぴーちゃん";			break;
		}

        return returnStr;
	}

	/// <summary>
    /// ステータスアップの説明文作成
	/// </summary>
	private static string CreateAllMemberParameterMsg (Parameter param, float[] valList, float baseParam)
    {
        SpecialItemDataBase sp_data = GameManager.getInstance().specialItemDataBase;

		string returnText = string.Empty;
		// With no per-character array only the party-wide line from MakePowerUpText appears.
		if (valList == null) return returnText;// 個人の値がなければ全員分のみ

        for(int i=0;i<7;++i)
        {
            string player_name = MakeCharacterNameMsg(i);

			// Each character's value is reduced by the party-wide value, e.g. valList[2] 8.0 with
			// baseParam 5.0 shows 3.00 for kind 2.
			float paramaterVal = valList [i] - baseParam;
			string ParameterName = string.Empty;
			string unitText = string.Empty;
			switch (param)
			{
			case Parameter.Power: 		ParameterName = "攻撃力"; unitText = "%"; break;
			case Parameter.Life: 		ParameterName = "HP";	break;
			case Parameter.AddDamage: 	ParameterName = "追加ダメージ";break;
			case Parameter.Slip: 		ParameterName = "ｽﾘｯﾌﾟﾀﾞﾒｰｼﾞ"; unitText = "%"; break;
			}

			// Differences at or below 0.01, negative ones included, produce no line.
			if(paramaterVal > 0.01f)
			{
				//追加ダメージ
				string setParameter = paramaterVal.ToString ("F2");
				if(param == Parameter.AddDamage)
				{
					// Additional damage is shown as a range from zero rounded to a whole number,
					// e.g. 12.6 becomes 13.
					setParameter = "0～" + paramaterVal.ToString ("F0");
				}
				// The [-] closes the color tag opened by MakeCharacterNameMsg.
				returnText += player_name + "の" + ParameterName + "アップ " + setParameter + unitText  + "[-]\n";
            }
        }
		return returnText;
    }

    /// <summary>
    /// スキル習得・覚醒のメッセージ作成
    /// </summary>
    private static string MakeSkillMsg()
    {
        string retText = string.Empty;

        if (_memoryData == null)
        {
            return string.Empty;
        }
        
        foreach(var data in _memoryData.skillDatas)
        {
			string characterName = MakeCharacterNameMsg((int)data.SkillUpCharaKind);
            string skillName = SkillStatusFixingManager.getInstance().getSkillData(data.SkillUpCharaKind).GetSkillData(data.SkillIndex).Name;
            // Awakening takes precedence over learning, and the level shown is read from save data
            // when the message is built; an event with both flags false adds nothing.
            if (data.IsSkillAwakening)
            {
                int skillAwakening = SaveLoad.GetSkillAwakening((int)data.SkillUpCharaKind,data.SkillIndex);
                retText += characterName + "の" + skillName + "の覚醒Lvが" + skillAwakening + "になった!\n";
            }
            else if(data.IsLearning){
                retText += characterName + "は" + skillName + "をおぼえた！\n";
            }
        }
        return retText;
    }
	#endregion

	//変更前のステータスをキャッシュしておく用のクラス
	public class MemoryDatas
	{
		/// <summary>
		/// Party-wide totals as read at snapshot time.
		/// </summary>
		public float MemoryAllPower;
		public float MemoryAllHP;
		public long MemoryAllAddDamage;
		public float MemoryAllSlip;
		/// <summary>
		/// Per-character values, one slot for each character kind 0 to 6.
		/// </summary>
		public float[] MemoryPower = new float[7];
		public float[] MemoryHP = new float[7];
		public long[]  MemoryAddDamage = new long[7];
		public float[] MemorySlip = new float[7];

		/// <summary>
		/// Created empty by MemoryBeforeItemData and filled by AddSkillData.
		/// </summary>
		public List<SkillDatas> skillDatas;

		/// <summary>
		/// One skill event: the character, the skill index, and whether it was an awakening or a
		/// learning.
		/// </summary>
		public class SkillDatas
		{
			public SkillStatusFixingManager.CHARA_KIND SkillUpCharaKind;
			public int SkillIndex;
            public bool IsSkillAwakening;
            public bool IsLearning;
            public SkillDatas(SkillStatusFixingManager.CHARA_KIND kind, int index,bool awakening,bool learning)
            {
				SkillUpCharaKind = kind;
				SkillIndex = index;
                IsSkillAwakening = awakening;
                IsLearning = learning;
			}
		}
	}
}
