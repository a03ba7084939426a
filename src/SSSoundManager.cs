/*
 * Stores the music and sound-effect switches in PlayerPrefs under "musicOn" and "soundOn". Music
 * on or off is kept only as the volume of the music AudioSource, 1 or 0. Sound effects are a plain
 * flag. setMusicSource must be called before init or any music method, because they all read
 * musicSource.volume.
 */
using UnityEngine;
public class SSSoundManager{
    static SSSoundManager _instance;

    public static SSSoundManager instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new SSSoundManager();
            }
            return _instance;
        }
    }

    AudioSource musicSource;
    bool soundOn;
	
	public void init()
	{
		// A missing key defaults to on, so a first launch plays both music and sound.
		if(!PlayerPrefs.HasKey("soundOn")) 
		{
			PlayerPrefs.SetInt("soundOn", 1);
		}
		
		if(!PlayerPrefs.HasKey("musicOn")) 
		{
			PlayerPrefs.SetInt("musicOn", 1);
		}

		this.soundOn = PlayerPrefs.GetInt("soundOn") == 1;

		if(PlayerPrefs.GetInt("musicOn") == 1) 
		{
			this.musicSource.volume = 1;
		}
		else 
		{
			this.musicSource.volume = 0;
		}

	}

	public void setMusicSource(AudioSource music)
	{
		this.musicSource = music;
	}

	public void toggleMusic()
	{
		// Only an exact volume of 1 counts as on. Any other volume is treated as off, so toggling
		// it sets the volume to 1.
		if (this.musicSource.volume == 1) 
		{
			this.musicSource.volume = 0;
		}
		else 
		{
			this.musicSource.volume = 1;
		}

		PlayerPrefs.SetInt("musicOn", this.musicSource.volume == 1 ? 1 : 0);
	}
	
	public bool isMusicOn()
	{
		return this.musicSource.volume == 1;
	}

	public void toggleSound()
	{
		this.soundOn = !this.soundOn;
		PlayerPrefs.SetInt("soundOn", this.soundOn ? 1 : 0);
	}
	
	public bool isSoundOn()
	{
		return this.soundOn;
	}
}
