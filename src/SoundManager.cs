/*
 * Plays music and sound effects through two AudioSources that Awake adds to this object. The
 * looping one carries the BGM, and the other plays effects one shot at a time, so an effect never
 * replaces the music. Clips load from Resources/Sound on each call.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public enum se { SE_BATTLE_BOSS_DIE, SE_BATTLE_EXPLOSION, SE_BATTLE_BARRIRE, SE_BATTLE_SHATTER, SE_BATTLE_STAR, SE_BATTLE_HIT };

	public static SoundManager Instance;
	AudioSource bgmSource;
	AudioSource seSource;

	void Awake()
	{
		Instance = this;
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayBGM(int index)
	{
		bgmSource.clip = Resources.Load<AudioClip>("Sound/bgm" + index);
		bgmSource.Play();
	}
	public void StopBGM()
	{
		bgmSource.Stop();
	}
	// The scenario's {u} tag and the attacks name their effect by number.
	public void PlaySE(int index)
	{
		seSource.PlayOneShot(Resources.Load<AudioClip>("Sound/se" + index));
	}
	public void PlaySE(se name)
	{
		// The enum member's name is the file name; for example, se.SE_BATTLE_HIT loads
		// "Sound/SE_BATTLE_HIT".
		seSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
	}
	public void StopSE()
	{
		seSource.Stop();
	}
}
