/*
 * Holds a pickup's type and amount, both set by ItemManager.createItem.
 */
using UnityEngine;

/// <summary>
/// 拾うアイテムの種類と量
/// </summary>
public class ItemMove : MonoBehaviour
{
	public enum ITEM_TYPE { GOLD, CRISTAL }
	public ITEM_TYPE itemType;
	public int value;
}
