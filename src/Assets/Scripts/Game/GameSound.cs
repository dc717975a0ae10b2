/*
 * Plays effect sounds on this object's AudioSource when the game's sound setting is 1, picking a
 * Resources clip by sound type. Ball hits are louder at higher speed; the other sounds play at
 * full volume.
 */
using UnityEngine;

public class GameSound : MonoBehaviour
{
	private AudioClip into_hole;

	private AudioClip trigger_ball;

	private AudioClip trigger_cue;

	private AudioClip trigger_edge;

	private float soundVolume = 1f;

	public void StartBgm(SoundType type)
	{
		if (GameStatus.getSound() == 1)
		{
			switch (type)
			{
			case SoundType.Into_Hole:
				soundVolume = 1f;
				playBgm("Sound/into_hole", into_hole, soundVolume);
				break;
			case SoundType.Trigger_Ball:
				// Needs a Ball component on the parent object; a line speed of 0.75 gives volume
				// 0.5.
				soundVolume = Formula.lineSpeed(gameObject.transform.parent.GetComponent<Ball>().ballModel.lineDirection) / 1.5f;
				playBgm("Sound/trigger_ball", trigger_ball, soundVolume);
				break;
			case SoundType.Trigger_Cue:
				soundVolume = 1f;
				playBgm("Sound/trigger_cue", trigger_cue, soundVolume);
				break;
			case SoundType.Trigger_Edge:
				soundVolume = 1f;
				playBgm("Sound/trigger_edge", trigger_edge, soundVolume);
				break;
			}
		}
	}

	public void playBgm(string path, AudioClip audioClip, float volume)
	{
		if (audioClip == null)
		{
			// When no clip is passed, it is loaded from the Resources path.
			audioClip = Resources.Load(path) as AudioClip;
		}
		GetComponent<AudioSource>().volume = volume;
		// Setting a new clip and calling Play cuts off whatever this source was already playing.
		GetComponent<AudioSource>().clip = audioClip;
		GetComponent<AudioSource>().Play();
	}

	public void stopBgm()
	{
		if (GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Stop();
		}
	}
}
