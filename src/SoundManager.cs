/*
 * Plays a sound by using its SOUND_TYPE value as an index into audioSources, so the array needs
 * one source per type in enum order; allStop halts each source.
 */
using UnityEngine;

/// <summary>
/// 効果音を鳴らす。種類ごとにAudioSourceを持つ
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager main;
	public enum SOUND_TYPE { select, warning, ori_gameover }
	[SerializeField]
	private AudioSource[] audioSources;		//SOUND_TYPE順

	private void Awake()
	{
		main = this;
	}

	public void Play(SOUND_TYPE soundType)
	{
		audioSources[(int)soundType].Play();
	}

	public void allStop()
	{
		foreach (AudioSource source in audioSources)
		{
			source.Stop();
		}
	}
}
