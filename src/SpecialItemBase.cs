/// <summary>
/// どうぐ一つのデータと、どうぐが見つかる場所
/// </summary>
public class SpecialItemBase
{
	public enum SPECIAL_ITEM_PLACE
	{
		HAJIMARI, SOUGEN, MORI, DOUKUTSU, MINATO, SABAKU, PYRAMID, YUKIYAMA, KAZAN, NUMA,
		TOU, SHIRO, MACHI, KAITEI, SORA, TENKU, MAKAI, YAMI, KAMI
	}

	/// <summary>
	/// One display name per place, in SPECIAL_ITEM_PLACE order, so ItemPlaceNameText[(int)MORI] is
	/// もり.
	/// </summary>
	public static readonly string[] ItemPlaceNameText =
	{
		"はじまりの村", "そうげん", "もり", "どうくつ", "みなと", "さばく", "ピラミッド", "ゆきやま", "かざん", "ぬま",
		"とう", "しろ", "まち", "かいてい", "そら", "てんくう", "まかい", "やみ", "かみのくに"
	};

	/// <summary>
	/// Sprite names come from the enum names, lowercased: MORI gives "place_mori".
	/// </summary>
	public static readonly string[] ItemPlaceNamePict = System.Array.ConvertAll(
		System.Enum.GetNames(typeof(SPECIAL_ITEM_PLACE)), placeName => "place_" + placeName.ToLower());

	/// <summary>
	/// The charaKind value that means every member; real kinds are 0 to 6.
	/// </summary>
	public const int ALL_MEMBER = -1;

	public int id;
	public string name;
	public string itemIcon;
	public string details;		//×に強さが入る
	public SPECIAL_ITEM_PLACE place;
	public MakeSpecialItemParameterWindow.Parameter parameter;
	public int charaKind;		//ALL_MEMBERなら全員
	public float value;			//itemPar 100の時の効果

	public SpecialItemBase(int id, string name, SPECIAL_ITEM_PLACE place, MakeSpecialItemParameterWindow.Parameter parameter, int charaKind, float value, string details)
	{
		this.id = id;
		this.name = name;
		// Icon names follow the id, so id 4 uses "item_4".
		itemIcon = "item_" + id;
		this.place = place;
		this.parameter = parameter;
		this.charaKind = charaKind;
		this.value = value;
		this.details = details;
	}
}
