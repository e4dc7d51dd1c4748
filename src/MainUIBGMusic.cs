/*
 * Main UI background music that exposes a static Instance while it is alive. Until UserManager
 * reports the green-hand stage finished, it plays the green-hand track in place of the configured
 * one. Play swaps clips and unloads the previous one, and TurnDown lowers the volume for a while.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MainUIBGMusic : MusicOnAwake
{
	public const string GreenMusic = "Sound/BGM/BGM_GreenPart";
	
	public string greenMusic = string.Empty;
	private int downIndex = 0;
	
	public static MainUIBGMusic Instance{ get; private set; }

    public override void Awake()
    {
        base.Awake();	
		Instance = this;
		greenMusic = GreenMusic;
		if (!UserManager.isGreenHandFinished)
		{
			curMusic = GreenMusic;
		}
    }

    public override void OnEnable()
    {
        Play(curMusic);
    }

	public void OnDisable()
	{
		curMusic = string.Empty;
	}
	
	public void OnDestroy()
	{
		Instance = null;
	}
	
	public void Play(string path)
	{
		if (path.Equals(curMusic) && audio.isPlaying) return;
		curMusic = path;
		if (loader == null) loader = gameObject.AddComponent<AssetLoader>();
		AudioClip audioClip = loader.LoadAudioClip(path);
		if (audioClip != null)
		{
			if (clip != null) Resources.UnloadAsset(clip);
			audio.clip = clip = audioClip;
			AudioManager.PlayMusic(audio, audio.clip, 1, audio.loop);
		}
	}
	
	public void TurnDown(float time)
	{
		StartCoroutine(DownTask(time));
	}
	
	IEnumerator DownTask(float time)
	{
		// Each call takes a new ticket, and only the latest one restores the volume. For example,
		// TurnDown(2) followed by TurnDown(3) one second later: ticket 1 sees downIndex 2 and
		// skips, while ticket 2 restores the volume at second 4.
		int index = ++downIndex;
		audio.volume = GlobalConfigs.Music*0.1f;
		yield return new WaitForSeconds(time);
		if (index == downIndex)
		{
			audio.volume = GlobalConfigs.Music;
		}
	}
}
