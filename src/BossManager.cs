/*
 * Holds the field's single boss object, which the scene fills in, and InitBoss destroys it through
 * the static instance that Awake records.
 */
using UnityEngine;

/// <summary>
/// フィールドのボス
/// </summary>
public class BossManager : MonoBehaviour
{
	private static BossManager instance;
	[SerializeField]
	private GameObject boss;

	public static BossManager getInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	public void InitBoss()
	{
		if (boss != null) Destroy(boss);
		boss = null;
	}
}
