/*
 * On enable, plays clip through AudioManager. If no clip is assigned, it first loads one from
 * curMusic with a new AssetLoader. Awake seeds curMusic from musicResource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicOnAwake : MonoBehaviour
{
	public string musicResource = string.Empty;
	public AudioClip clip;
	
	protected AssetLoader loader;
	protected string curMusic = string.Empty;
	
	public virtual void Awake()
	{
		curMusic = musicResource;
	}

	public virtual void OnEnable()
	{
		if (audio != null)
		{
			if (clip == null) 
			{
				loader = gameObject.AddComponent<AssetLoader>();
				clip = loader.LoadAudioClip(curMusic);
			}
			audio.clip = clip;
			AudioManager.PlayMusic(audio, audio.clip, 1, audio.loop);
		}
	}
}
