/*
 * Drives the special item collection screen: a row of 19 place buttons with completion
 * percentages, and a grid of up to 15 item slots for the selected place showing name, icon, power
 * bar and tap-to-show details. OnStart wires the buttons and builds both sets of objects from
 * templates once. OpenMove refreshes both, and a place tap redraws the item grid from
 * SpecialItemDataBase and the saved item records. Close always opens UI_YADO before closing, and
 * the screen keeps its own copy of the saved party list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UI_SPECIAL_ITEM : UIBase
{
	public static UI_SPECIAL_ITEM main;

	[SerializeField]
	private UILabel TitleLabel;				//どうぐの収集率を表示するタイトルラベル
	[SerializeField]
	private UIButton CloseButton;
	[SerializeField]
	private UIButton turnButton;
	[SerializeField]
	private ViewLabels itemKindOriginal;	//オリジナルアイテム場所一覧
	[SerializeField]
	private UIScrollView itemKindScroll;
	private List<ViewLabels> itemKindObjList;
	[SerializeField]
	private ViewLabels itemIconOriginal;	//オリジナルアイテムアイコン
	[SerializeField]
	private UIScrollView itemIconScroll;
	private List<ViewLabels> itemIconObjList;

	[SerializeField]
	private UILabel detailLabel;			//アイテム詳細
	[SerializeField]
	private UIButton ParameterButton;
	private List<int> nowPartyList;

	private SpecialItemDataBase specialItemDataBase;

	/// <summary>
	/// Holds the first SPECIAL_ITEM_PLACE value until a place button is tapped.
	/// </summary>
	private SpecialItemBase.SPECIAL_ITEM_PLACE _selectItemPlace;

	/// <summary>
	/// Number of item slots built; a place with more items shows only its first 15.
	/// </summary>
	private const int MAX_VIEW_ITEM = 15;

	public override void OnStart(UIManager manager)
	{
		base.OnStart (manager);
		specialItemDataBase = GameManager.getInstance ().specialItemDataBase;
		main = this;
		type = UIEnum.UI_TYPE.UI_SPECIAL_ITEM;

		turnButton.onClick.Clear();
		turnButton.onClick.Add( new EventDelegate(delegate() 
		{
			SoundManager.main.Play(SoundManager.SOUND_TYPE.select);
			UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_YADO);
			this.Close();
		}));
		CloseButton.onClick.Clear();
		CloseButton.onClick.Add( new EventDelegate(delegate() 
		{
			SoundManager.main.Play(SoundManager.SOUND_TYPE.select);
			Close ();
		}));

		// ステータスアップウインドウを開く
		ParameterButton.onClick.Clear();
		ParameterButton.onClick.Add( new EventDelegate(delegate() 
		{
			SoundManager.main.Play(SoundManager.SOUND_TYPE.select);
			// Opens the dialog listing the current totals of all item effects.
			MakeSpecialItemParameterWindow.MakeSpecialItemParamaeter ();
		}));

		// Building must come before the two updates, which index the lists it fills.
		CreateSpecialItemIcons();
		UpdateSpecialItemIcons();
		UpdateSpecialItemPlaceIcons();

		detailLabel.text = string.Empty;
	}

	public override void OpenMove()
	{
		base.OpenMove();

		UpdateSpecialItemIcons();
		UpdateSpecialItemPlaceIcons();

		// A fresh list each open, so SetNowPartyList changes this copy, not the list in SaveLoad.
		nowPartyList = new List<int>();
		foreach(var p in SaveLoad.MySystemData.party_List)
		{
			nowPartyList.Add(p);
		}
	}

	public override void Close()
	{
		UIManager.getInstance().UI_Open(UIEnum.UI_TYPE.UI_YADO);
		base.Close();
	}

	/// <summary>
	/// 編成画面用
	/// </summary>
	public List<int> GetNowPartyList()
	{
		return nowPartyList;
	}
	public void SetNowPartyList(int index,int id)
	{
		nowPartyList[index] = id;
	}

	/// <summary>
	/// ボタンの生成
	/// </summary>
	private void CreateSpecialItemIcons()
	{
		itemKindObjList = new List<ViewLabels>();
		for (int i = 0; i < 19; i++) 
		{
			ViewLabels itemKindObj = Object.Instantiate(itemKindOriginal)as ViewLabels;
			itemKindObj.transform.parent = itemKindScroll.transform;
			itemKindObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			// Place buttons sit 180 units apart along x, in place order.
			itemKindObj.transform.localPosition = new Vector3(180*i,15.0f,0.0f);
			itemKindObj.labels[0].text = SpecialItemBase.ItemPlaceNameText[i];
			itemKindObj.sprites[0].spriteName = SpecialItemBase.ItemPlaceNamePict[i];
			UIButton kindButton = itemKindObj.buttons[0];
			kindButton.name = i.ToString();
			kindButton.onClick.Clear();
			kindButton.onClick.Add( new EventDelegate(delegate() 
			{
			 	SoundManager.main.Play(SoundManager.SOUND_TYPE.select);
				int index = int.Parse(kindButton.name);//場所の番号をボタンの名前にしておいたので、
				// The parsed index is cast to a place and the item grid is redrawn for it.
				_selectItemPlace = (SpecialItemBase.SPECIAL_ITEM_PLACE)index;
				UpdateSpecialItemIcons();
  			}));
			itemKindObjList.Add (itemKindObj);
		}
		// Templates are destroyed after cloning, so CreateSpecialItemIcons can run only once.
		Destroy (itemKindOriginal.gameObject);
        itemKindScroll.ResetPosition();

		itemIconObjList = new List<ViewLabels>();
		for (int i = 0; i < MAX_VIEW_ITEM; i++) 
		{
			ViewLabels itemIconObj = Object.Instantiate(itemIconOriginal) as ViewLabels;
			itemIconObj.transform.parent = itemIconScroll.transform;
			itemIconObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			// Slots form a three-column grid 180 apart from (-180, 250); e.g. i = 4 lands at x 0,
			// y 70, and the fifth row sits at y -470.
			itemIconObj.transform.localPosition = new Vector3(-180.0f + 180*(i%3),250.0f - 180 * (i/3),0.0f);

			itemIconObjList.Add (itemIconObj);
		}

		//検索に引っかからないように削除
		Destroy (itemIconOriginal.gameObject);
	}

	/// <summary>
	/// 左上の数値の更新
	/// </summary>
	private void UpdateSpecialItemPlaceIcons()
	{
		// Percentages are truncated to integers, e.g. 99.8 shows as 99.
		TitleLabel.text = "どうぐ一覧" + (int)specialItemDataBase.GetAllItemPercent() + "%";
		for(int i=0;i<19;i++)
		{
			int percent = (int)specialItemDataBase.GetItemPlacePercent((SpecialItemBase.SPECIAL_ITEM_PLACE)i);
			itemKindObjList [i].labels [0].text = (SpecialItemBase.ItemPlaceNameText[i] + "\n" + percent + "%");

            // 14番目以降の画像は0%なら黒で表示
            if (i+1 >= 14)
            {
                // Only places with index 13 and above are tinted, black at 0% and white otherwise;
                // earlier places keep the template color.
                if (percent == 0)
                {
                    itemKindObjList[ i ].sprites[ 0 ].color = new Color(0, 0, 0);
                }
                else if (percent == 100)
                {
                    itemKindObjList[ i ].sprites[ 0 ].color = new Color(1, 1, 1);
                }
                else
                {
                    itemKindObjList[ i ].sprites[ 0 ].color = new Color(1, 1, 1);
                }
            }
		}
	}

	/// <summary>
	/// 下の説明画面の更新
	/// </summary>
	private void UpdateSpecialItemIcons()
	{
        //アイテム獲得後にスロール位置をリセットする(スロールしていると位置がずれて、アイテムが選択できなくなるから)
		itemIconScroll.ResetPosition ();

		// Slots beyond this list's count are hidden below.
		List<SpecialItemBase> _itemDatas = specialItemDataBase.GetItemDataToPlace (_selectItemPlace);
		for (int i = 0; i < itemIconObjList.Count; i++) 
		{
			// これ以上、特殊アイテムがないなら、表示を消して何もしない
			if (i >= _itemDatas.Count) 
			{
				itemIconObjList [i].gameObject.SetActive(false);
				continue;
			}
			itemIconObjList [i].gameObject.SetActive(true);

		    // A null record means the item was never obtained; a level of 1 or more counts as
		    // owned.
		    var sp_item = SaveLoad.MySystemData.GetSpecialItemToId(_itemDatas[ i ].id);

			// 手に入ってるか
			bool isHave = false;
			if(sp_item != null)
			{
				if(sp_item.itemLevel >= 1) isHave = true;
			}

			//アイテムパワー
			int itemPower = 0;
			// Power comes from the record even when its level is 0.
			if(sp_item != null) itemPower = sp_item.itemPar;

            //アイテムレベルマイナス１
            int itemLevel = 0;
            // The shown level is one below the stored one, e.g. stored 3 adds +2 to the name and
            // stored 1 shows the plain name.
            if(isHave) itemLevel = sp_item.itemLevel - 1;


            //名前
			if(isHave)
			{
				if (itemLevel >= 1)//強化度合が1から＋を追加
				{
					itemIconObjList [i].labels [0].text = _itemDatas [i].name + "+" + (itemLevel);
                }
                else
                {
					itemIconObjList [i].labels [0].text = _itemDatas [i].name;
				}
			}		
			else 
			{
				itemIconObjList [i].labels [0].text = "????";
			}

			//アイコン
			itemIconObjList [i].sprites [0].spriteName = _itemDatas [i].itemIcon;

			if(isHave)
            {
				itemIconObjList [i].sprites [0].color = new Color (1, 1, 1, 1);
			}
			else 
			{
				// Unowned icons are darkened to a tenth of full brightness.
				itemIconObjList [i].sprites [0].color = new Color (0.1f, 0.1f, 0.1f, 1);
			}
			//パーセンテージ
			itemIconObjList [i].labels [1].text = itemPower + "%"; 
			// The bar's x scale is power over 100, e.g. 50 gives 0.5.
			itemIconObjList [i].sprites [1].transform.localScale = new Vector3 (1.0f * itemPower / 100, 1, 1);
			//ボタン
			UIButton itemButton = itemIconObjList [i].buttons [0];
			// Handlers are cleared and rebound on each update, with the slot index in the button
			// name, so a click reads the item list of the latest update.
			itemButton.name = i.ToString ();
			itemButton.onClick.Clear ();
			itemButton.onClick.Add (new EventDelegate (delegate() {
				SoundManager.main.Play (SoundManager.SOUND_TYPE.select);
				int index = int.Parse (itemButton.name);
				var sp_item_sel = SaveLoad.MySystemData.GetSpecialItemToId (_itemDatas [index].id);
				// Ownership is checked again at click time against the saved record.
				if(sp_item_sel == null || sp_item_sel.itemLevel == 0)
				{
					// まだ手に入れていない
					detailLabel.text = "まだ手に入れてない未知の" + TreasureBoxDataBase.ITEM_SPECIAL_NAME + "\n" + TreasureBoxDataBase.ITEM_SPECIAL_NAME + "は持っているだけで効果があるので\n冒険をして集めよう!";
				}
				else
				{
					// The × placeholder in the details text is replaced by the item's current
					// power.
					detailLabel.text = _itemDatas[index].details.Replace("×",specialItemDataBase.GetSpecialItemPower(_itemDatas[index].id).ToString());
				}
			}));
		}
	}  
}
