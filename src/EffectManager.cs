/*
 * Creates effects as children named after their type, each carrying a Flash that the caller
 * configures. EffectClear destroys the children, taking the first child on each pass.
 */
using UnityEngine;

/// <summary>
/// エフェクトを自分の下に作り、まとめて消す
/// </summary>
public class EffectManager : MonoBehaviour
{
	public static EffectManager main;

	private void Awake()
	{
		main = this;
	}

	public MonoBehaviour EffectCreate(EffectConst.EFFECT_TYPE effectType)
	{
		GameObject effect = new GameObject(effectType.ToString());
		effect.transform.parent = transform;
		return effect.AddComponent<Flash>();
	}

	public void EffectClear()
	{
		while (transform.childCount > 0)
		{
			Destroy(transform.GetChild(0).gameObject);
		}
	}
}
