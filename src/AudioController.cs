/*
 * Holds the game's sound clips, an audio prefab and on/off flags, with a static _this set in the
 * constructor so the nested MySound helper can reach them from any script. MySound maps clip names
 * to Clips slots, spawns the prefab at the main camera, and saves flag changes to PlayerPrefs,
 * which Start reads back.
 */
using UnityEngine;


public class AudioController : MonoBehaviour
{
	public AudioClip[] Clips;
	public GameObject AudioPref;
	public static AudioController _this;
       
	public bool SoundEffects = true;
	public bool Music = true;
       
	public class MySound
	{
		public AudioClip GetAudio(string clip)
		{
			AudioClip AC = null;
			// Names map to Clips 0 to 4 in order; any other name returns null.
			switch (clip)
			{
			    case "fon":
					AC = AudioController._this.Clips[0];
                       break;
 
                   case "shot":
					AC = AudioController._this.Clips[1];
                       break;
 
                   case "boom":
					AC = AudioController._this.Clips[2];
                       break;
				case "slice":
					AC = AudioController._this.Clips[3];
                       break;				 
                   case "click":
					AC = AudioController._this.Clips[4];
                       break;
			}
			return AC;
		}
		
		
		public AudioSource GetAudioPref()
		{
			GameObject goSoundPref = (GameObject)Instantiate(
			AudioController._this.AudioPref,
			Camera.mainCamera.transform.position,
			Quaternion.identity);
			return goSoundPref.GetComponent<AudioSource>();	 							
		}
		
		
		 
		public bool SoundEffectsStatus
		{
			get { return AudioController._this.SoundEffects; }
			set
			{
				AudioController._this.SoundEffects = value;
				// Stored inverted: 0 means on and 1 means off.
				if (value)
					PlayerPrefs.SetInt("SoundEf",0);
				else
					PlayerPrefs.SetInt("SoundEf",1);
			}
		}

		public bool MusicStatus
		{
			get { return AudioController._this.Music; }
			set
			{
				AudioController._this.Music = value;
				if (value)
					PlayerPrefs.SetInt("Music",0);
				else
					PlayerPrefs.SetInt("Music",1);
			}
		}

	}
	
	 public AudioController() { _this = this; }
	// Use this for initialization
	void Start () {
		// Only a stored 1 turns a flag off; a missing key or any other value keeps the inspector
		// value.
		if (PlayerPrefs.HasKey("SoundEf"))
			if (PlayerPrefs.GetInt("SoundEf") == 1)
				SoundEffects = false;
		
		if (PlayerPrefs.HasKey("Music"))
			if (PlayerPrefs.GetInt("Music") == 1)
				Music = false;
	}
	
       
   }
