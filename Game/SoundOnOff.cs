/*
 * Keeps the global audio volume and this object's Image sprite in step with a saved Sound
 * preference. Awake seeds the preference to On on first run, then applies it; SwitchSound flips
 * and saves it.
 */
using UnityEngine ;

using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour
{
	
	public Sprite onTexture;
	public Sprite OffTexture;

	
	
	// Use this for initialization
	void Awake ()
	{

		this.FirstTimeSoundOn ();
		this.CheckSound();
	}
	
	void FirstTimeSoundOn()
	{
		// GetInt returns 0 for a missing key, so this runs only until the flag is saved as 1.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
		{
			
			PlayerPrefs.SetString("Sound","On");
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
			AudioListener.volume = 1;
		}
	}

	private void CheckSound()
	{
		// Any stored value other than On counts as muted.
		if(PlayerPrefs.GetString("Sound" )!= "On")
		{
			AudioListener.volume = 0;
			this.gameObject.transform.GetComponent<Image> ().sprite = OffTexture;
		}
		else
		{
			AudioListener.volume = 1;
			this.gameObject.transform.GetComponent<Image> ().sprite = onTexture;
		}
	}
	
	public void	SwitchSound()
	{
		if(PlayerPrefs.GetString("Sound" )!= "On")
		{
			this.gameObject.transform.GetComponent<Image>().sprite = onTexture;
			PlayerPrefs.SetString("Sound","On");
			AudioListener.volume = 1;
		}
		
		else
		{
			AudioListener.volume = 0;
			this.gameObject.transform.GetComponent<Image>().sprite = OffTexture;
			PlayerPrefs.SetString("Sound","Off");
		}
	}
	
}
