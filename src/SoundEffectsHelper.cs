/*
 * Registers itself as Instance on Awake and plays each assigned clip once through the AudioSource
 * that its RequireComponent attribute guarantees. Every method looks that source up again on each
 * call.
 */
using UnityEngine;

/// <summary>Plays the game's sound effects through the AudioSource beside it.</summary>
[RequireComponent(typeof(AudioSource))]
public class SoundEffectsHelper : MonoBehaviour
{
	public static SoundEffectsHelper Instance;
	public AudioClip ButtonClick, RPGBlast, EnemyDogBite, DogBark, GoGo;

	void Awake()
	{
		Instance = this;
	}

	public void ButtonClickSoundEffect()
	{
		// PlayOneShot lets clips overlap instead of cutting off the one already playing.
		GetComponent<AudioSource>().PlayOneShot(ButtonClick);
	}

	public void RPGBlastEffect()
	{
		GetComponent<AudioSource>().PlayOneShot(RPGBlast);
	}

	public void EnemyDogBiteSoundEffect()
	{
		GetComponent<AudioSource>().PlayOneShot(EnemyDogBite);
	}

	public void DogBarkSoundEffect()
	{
		GetComponent<AudioSource>().PlayOneShot(DogBark);
	}

	public void GoGoSoundEffect()
	{
		GetComponent<AudioSource>().PlayOneShot(GoGo);
	}
}
