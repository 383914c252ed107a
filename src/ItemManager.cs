/*
 * Creates pickups as children of the manager. Each is named after its type, such as GOLD, and
 * placed at pos in the manager's local space. It returns the ItemMove that holds the type and the
 * value.
 */
using UnityEngine;

/// <summary>
/// 拾うアイテムを自分の下に出す
/// </summary>
public class ItemManager : MonoBehaviour
{
	private static ItemManager instance;

	public static ItemManager getInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	public ItemMove createItem(Vector3 pos, int value, ItemMove.ITEM_TYPE itemType)
	{
		GameObject item = new GameObject(itemType.ToString());
		item.transform.parent = transform;
		item.transform.localPosition = pos;
		ItemMove move = item.AddComponent<ItemMove>();
		move.itemType = itemType;
		move.value = value;
		return move;
	}
}
