/*
 * Treats each child object as an enemy, reached through the static instance that Awake sets;
 * EnemyClear destroys them, first child first.
 */
using UnityEngine;

/// <summary>
/// フィールドの敵(自分の下のオブジェクト)
/// </summary>
public class EnemyManager : MonoBehaviour
{
	private static EnemyManager instance;

	public static EnemyManager getInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	public void EnemyClear()
	{
		while (transform.childCount > 0)
		{
			Destroy(transform.GetChild(0).gameObject);
		}
	}
}
