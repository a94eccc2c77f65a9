/*
 * Plays sound effects through one shared source created in Awake for one-shot clips, and through
 * one source per resource path, made on first use. A sound started by path can later be stopped by
 * the same path.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : LMMonoSingleton<SoundManager>
{
	private AudioSource mEffectSource;

	// One source per path, so cbp can stop the sound that PlaySoundPath started for that path.
	private Dictionary<string, AudioSource> mPathSources = new Dictionary<string, AudioSource>();

	protected override void Awake()
	{
		base.Awake();
		mEffectSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySound(AudioClip clip)
	{
		mEffectSource.PlayOneShot(clip);
	}

	public void PlaySoundPath(string path)
	{
		AudioSource source;
		// The first play of a path adds a source and loads its clip, and later plays reuse that
		// source and restart the clip.
		if (!mPathSources.TryGetValue(path, out source))
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load<AudioClip>(path);
			mPathSources[path] = source;
		}
		source.Play();
	}

	public void cbp(string path)
	{
		AudioSource source;
		// A path that was never played has no source, so stopping it does nothing.
		if (mPathSources.TryGetValue(path, out source))
		{
			source.Stop();
		}
	}
}
