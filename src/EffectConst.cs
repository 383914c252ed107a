/// <summary>
/// エフェクトの種類
/// </summary>
public class EffectConst
{
	public enum EFFECT_TYPE { Flash }
}
