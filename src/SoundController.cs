using UnityEngine;

/// <summary>
/// Background music on one source and effects on another; effects play only while sound is on
/// and the music only while music is on.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource ref_AudioSourceBG;
	public AudioSource ref_AudioSourceFX;

	public AudioClip btn_Clip, whistle_Clip, gameComplete_Clip, alert_Clip, cage_hit_Clip, death_Clip;

	void Awake ()
	{
		Game_Controller.Instance.ref_soundController = this;
	}

	void play_Effect (AudioClip clip)
	{
		if (Game_Controller.Instance.ref_Constants._Get_Sound_Status ())
		{
			ref_AudioSourceFX.PlayOneShot (clip);
		}
	}

	public void _BtnSound ()
	{
		play_Effect (btn_Clip);
	}

	public void play_whistle_fishes ()
	{
		play_Effect (whistle_Clip);
	}

	public void playGameComplete ()
	{
		play_Effect (gameComplete_Clip);
	}

	public void play_alert_Voices ()
	{
		play_Effect (alert_Clip);
	}

	public void cage_HITSound ()
	{
		play_Effect (cage_hit_Clip);
	}

	public void playDeathVoice ()
	{
		play_Effect (death_Clip);
	}

	public void Play_backGroundMusic ()
	{
		if (Game_Controller.Instance.ref_Constants._Get_Music_Status ())
		{
			ref_AudioSourceBG.Play ();
		}
	}
}
