/*
 * Drives the settings popup: the same component sits on several buttons, and BtnOnClick branches
 * on the GameObject name to toggle sound, music or recording, or to close. Start finds the sound
 * and music buttons by tag and gets a ReferenceScript, so sprites can be swapped by name. The
 * "btn_Cancel" instance also enables the background and sets both button sprites from the saved
 * UserPrefs flags when the popup opens. Each toggle flips its UserPrefs flag, updates the sprite
 * and SoundManager, and then saves.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class LevelSettingsListener :MonoBehaviour
{
	
	GameObject btnMusic = null;
	GameObject btnSound = null;
	ReferenceScript references;
	
	void Start() 
	{
		btnMusic=GameObject.FindWithTag("btnMusic");
		btnSound=GameObject.FindWithTag("btnSound");
		
		// An existing tagged Referrer is reused; the prefab is loaded from Resources only when the
		// tag search returns null.
		if(GameObject.FindWithTag("Referrer")==null)
		{
			GameObject referrer=(GameObject)Instantiate(Resources.Load("Referrer"));
			references=referrer.GetComponent<ReferenceScript>();
		}
		else
		{
			references=GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}

		if (this.gameObject.name.Equals("btn_Cancel"))
		{
			SubMenuManager.Instance.EnableBackground();
			if(UserPrefs.isSound==false)
			{
				btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound_off");
			}
			else
			{
				btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound_on");
			}
			
			if(UserPrefs.isMusic==false)
			{
				btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
			}
			else
			{
				btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
			}
		}
		
		
	}
	
	public void BtnOnClick()
	{
		if (this.name.Equals("SoundToggle"))
		{
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetSound();
		}
		else if (this.name.Equals("MusicToggle"))
		{
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetMusic();
		}
		else if (this.name.Equals("RecordingToggle"))
		{
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetRecording();
		}
		else if (this.name.Equals("btn_Cancel"))
		{
			Close();
		}
	}
	
	
	
	/// <summary>
	/// The sprite and the mute call follow the new flag value, so the button always shows the state
	/// that was just saved.
	/// </summary>
	public void SetSound()
	{
		if (UserPrefs.isSound==true)
		{
			UserPrefs.isSound=false;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound_off");
			SoundManager.Instance.MuteSound();
		}
		else
		{
			UserPrefs.isSound=true;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound_on");
			SoundManager.Instance.UnMuteSound();
		}
		UserPrefs.Save();
	}
	
	public void SetMusic()
	{
		if (UserPrefs.isMusic==true)
		{
			UserPrefs.isMusic=false;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
			SoundManager.Instance.MuteMusic();
		}
		else
		{
			UserPrefs.isMusic=true;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
			SoundManager.Instance.UnMuteMusic();
		}
		UserPrefs.Save();
	}
	
	
	/// <summary>
	/// Recording has no button sprite here; only the flag flips and is saved.
	/// </summary>
	public void SetRecording()
	{
		if (UserPrefs.recordEnabled)
		{ 
			UserPrefs.recordEnabled=false;
		}
		else 
		{
			UserPrefs.recordEnabled=true;
		}    
		UserPrefs.Save();
	}
	
	/// <summary>
	/// Destroys the whole popup by tag, then requests the click sound and the main menu state as
	/// two separate state changes.
	/// </summary>
	public void Close()
	{
		Destroy (GameObject.FindWithTag("LevelSettings"));
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
	}

}
