/*
 * Runs the game-over sequence. Opening stops sound, plays a fade flash and the game-over sound,
 * and drops the message in; 3.5 seconds later end clears enemies and the boss and shows a dialog
 * chosen by the save's lose count. The first four counts give a hint and, on close, a reward
 * before returning to town. Later counts offer a choice of town, retry or quest selection. Close
 * clears effects so the flash does not outlive the window.
 */
using UnityEngine;

public class UI_GAMEOVER : UIBase
{
	public static UI_GAMEOVER main;
	[SerializeField]
	private GameObject msgObj;

	/// <summary>
	/// 最初に一度だけ実行
	/// </summary>
	public override void OnStart (UIManager manager)
	{
		base.OnStart (manager);
        type = UIEnum.UI_TYPE.UI_GAMEOVER;
		main = this;
	}

	/// <summary>
	/// 開く時毎回
	/// </summary>
	public override void OpenMove ()
	{
		base.OpenMove();

        UI_HOME.main.OffLeftUpperButton();
		SoundManager.main.allStop ();

		Flash fade = EffectManager.main.EffectCreate (EffectConst.EFFECT_TYPE.Flash) as Flash;
		fade.FlashSetting (Flash.FLASH_TYPE.Fade);
		fade.SetEffectPattern (4);
		SoundManager.main.Play (SoundManager.SOUND_TYPE.ori_gameover);

		iTween.Stop (msgObj);
		// The message starts at y 450 and eases to 300 over 2 seconds, overshooting through
		// easeInOutBack.
		msgObj.transform.localPosition = new Vector3 (0, 450, 0);
		iTween.MoveTo (msgObj, iTween.Hash ("y", 300, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));

		base.Invoke ("end", 3.5f);//始め爆音があるので時間取る
	}

	/// <summary>
	/// 時間差演出
	/// </summary>
	private void end()
	{
		iTween.Stop (msgObj);
		EnemyManager.getInstance ().EnemyClear ();
		BossManager.getInstance ().InitBoss ();

		DialogCreate();
	}

	/// <summary>
	/// モードによって表示を変える
	/// </summary>
	private void DialogCreate()
	{
		switch(SaveLoad.GetLose())
		{
		case 0:
			DialogBase dialog = DialogManager.GetInstance().createDialog(gameObject,"ゲームオーバー",			"ちゃんとスキルを覚えているか？\nスキルを覚えればバトル中に自動で使うぜ！\nスキル書をやるから\n[ff0000]強化/編成[-]で[ff0000]スキル習得[-]して来い！",DialogBase.DIALOG_TYPE.OK,DialogBase.SCREEN_SIZE.S);
			dialog.SetScreenSize(DialogBase.SCREEN_SIZE.S);
			// Rewards are granted in OnClose, so they are given only once the player dismisses the
			// dialog.
			dialog.OnClose += (delegate(){
				GoHome();
				SaveLoad.MaterialData.AddSkillBock(0,3);
				SaveLoad.MaterialData.AddSkillBock(1,3);
			});
			break;
		case 1:
			DialogBase dialog2 = DialogManager.GetInstance().createDialog(gameObject,"ゲームオーバー",			"スキルLvが足りないんじゃないか？\nスキルLvを上げれば戦闘力アップ！\nお金を恵んでやるから\n[ff0000]強化/編成[-]で[ff0000]スキル強化[-]して来い！",DialogBase.DIALOG_TYPE.OK,DialogBase.SCREEN_SIZE.S);
			dialog2.SetScreenSize(DialogBase.SCREEN_SIZE.S);
			dialog2.OnClose += (delegate(){
				GoHome();
				// The gold is added to save data, and createItem is called with the same amount
				// and the GOLD type.
				SaveLoad.MaterialData.addGold(100000);
				ItemManager.getInstance().createItem(Vector3.zero,100000,ItemMove.ITEM_TYPE.GOLD);
			});
			break;
		case 2:
			DialogBase dialog3 = DialogManager.GetInstance().createDialog(gameObject,"ゲームオーバー",			"育成クエストはやったか？\nスキル習得や経験値稼ぎお金稼ぎで\n戦闘力をアップさせれるぜ！\n挑戦回数は限られるが時間を置けば\n何回も挑戦できるぜ！",DialogBase.DIALOG_TYPE.OK,DialogBase.SCREEN_SIZE.S);
			dialog3.SetScreenSize(DialogBase.SCREEN_SIZE.S);
			dialog3.OnClose += (delegate(){
				GoHome();
			});
			break;
		case 3:
			DialogBase dialog4 = DialogManager.GetInstance().createDialog(gameObject,"ゲームオーバー",			"また負けたか！\nガチャを引くしかないな！\nオーブを使って城ガチャだ！\nキャラクター専用「どうぐ」で\n運が良ければ大幅に戦闘力アップ！",DialogBase.DIALOG_TYPE.OK,DialogBase.SCREEN_SIZE.S);
			dialog4.SetScreenSize(DialogBase.SCREEN_SIZE.S);
			dialog4.OnClose += (delegate(){
                SaveLoad.MaterialData.AddCristal(120);
				ItemManager.getInstance().createItem(Vector3.zero,120,ItemMove.ITEM_TYPE.CRISTAL);
                GoHome();
            });
            break;
		// Any count not matched above, including every value past 3, lands here.
		default:
			DialogBase dialog5 = DialogManager.GetInstance().createDialog(gameObject,"ゲームオーバー",			"無念！ゆうしゃたちは力尽きた！\n※ヒント\u3000お金でキャラのスキルをLvアップ！スキル書でスキルを習得！同じスキルを手に入れてスキルを覚醒！「どうぐ」をあつめて戦闘力底上げ！",DialogBase.DIALOG_TYPE.THREE, DialogBase.SCREEN_SIZE.S);
			dialog5.SetThreeButtonLabel("町に戻る","リトライ","クエスト");
			dialog5.OnOneButton = delegate() {
				GoHome();
			};
			dialog5.OnTwoButton = delegate() {
				Close();
				GameManager.getInstance().GoToStageSetting();
			};
			// Hands control to stage selection and registers a callback there that rebuilds this
			// dialog if no quest is chosen, clearing itself so it fires once.
			dialog5.OnThreeButton = delegate() {
				Close();
                UI_TOPSTAGE_SEL stageSel = UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_TOP_STAGE_SEL) as UI_TOPSTAGE_SEL;
				// クエスト画面で戦闘を終了したら、このクエストダイアログを開くように設定
				stageSel.OnNotSelectQuest = delegate() {
					DialogCreate();
					stageSel.OnNotSelectQuest = null;
				};
			};
			dialog5.SetScreenSize(DialogBase.SCREEN_SIZE.S);
			break;
		}
        // Runs after GetLose was read, so whatever AddLose changes only affects the dialog of a
        // later game over.
        SaveLoad.AddLose();
	}

	private void GoHome()
	{
		// Goes through the overridden Close, so effects are cleared before going home.
		Close();
		GameManager.getInstance().InitMaterialAndGoHome();
	}

	/// <summary>
 	/// UI閉じる時エフェクトを消す
 	/// </summary>
	public override void Close()
	{
		EffectManager.main.EffectClear ();
		base.Close ();
	}
}
