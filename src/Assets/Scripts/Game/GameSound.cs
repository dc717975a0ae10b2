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
				this.soundVolume = 1f;
				this.playBgm("Sound/into_hole", this.into_hole, this.soundVolume);
				break;
			case SoundType.Trigger_Ball:
				this.soundVolume = Formula.lineSpeed(base.gameObject.transform.parent.GetComponent<Ball>().ballModel.lineDirection) / 1.5f;
				this.playBgm("Sound/trigger_ball", this.trigger_ball, this.soundVolume);
				break;
			case SoundType.Trigger_Cue:
				this.soundVolume = 1f;
				this.playBgm("Sound/trigger_cue", this.trigger_cue, this.soundVolume);
				break;
			case SoundType.Trigger_Edge:
				this.soundVolume = 1f;
				this.playBgm("Sound/trigger_edge", this.trigger_edge, this.soundVolume);
				break;
			}
		}
	}

	public void playBgm(string path, AudioClip audioClip, float volume)
	{
		if (audioClip == null)
		{
			audioClip = (Resources.Load(path) as AudioClip);
		}
		base.GetComponent<AudioSource>().volume = volume;
		base.GetComponent<AudioSource>().clip = audioClip;
		base.GetComponent<AudioSource>().Play();
	}

	public void stopBgm()
	{
		if (base.GetComponent<AudioSource>().isPlaying)
		{
			base.GetComponent<AudioSource>().Stop();
		}
	}
}
