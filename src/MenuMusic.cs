/*
 * Shows a music on/off button whose state is stored as 1 (on) or 0 (off). Start seeds the key on
 * first launch, then applies the stored state by sending a volume message to the shared sound
 * controller and picking the matching texture. Touches toggle in Update on any platform, while
 * OnMouseUp toggles only when IsMobile is false, leaving touch devices to Update.
 */
using UnityEngine;

/// <summary>
/// Menu music toggle; the choice is saved in the "IsMusicBtn" key, which the race reads, so it survives restarts.
/// </summary>
public class MenuMusic : MonoBehaviour {

	public GUITexture menuSound;
	public Texture2D[] Sound_tex_on;
	public Texture2D[] Sound_tex_off;
	public 	static bool is_Music_On;
	public AudioClip click;
	public static bool is_touch_on_btn;
	public StartUpSoundController_Script startUpSoundController;

	public virtual void Start () 
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		// GetInt returns 0 for a missing key, so this branch runs only on the first launch and
		// turns music on by default.
		if(PlayerPrefs.GetInt("is_first_music")==0)
		{

			PlayerPrefs.SetInt("is_first_music",1);
			PlayerPrefs.SetInt("IsMusicBtn",1);
			is_Music_On = true;
		}
		// Every start applies the stored choice: 1 raises the controller's volume, any other value
		// lowers it.
		if(PlayerPrefs.GetInt("IsMusicBtn")==1){
			is_Music_On=true;
			startUpSoundController.SendMessage ("soundVolumeInc");
		}
		else {
			is_Music_On=false;
			startUpSoundController.SendMessage ("soundVolumeDec");
		}
		if(is_Music_On)
		{
			Debug.Log("music on");	

			menuSound.texture=Sound_tex_on[0];
		}
		else {
			Debug.Log("music off");	

			menuSound.texture=Sound_tex_off[0];
		}
	}
	
	public virtual void Update () 
	{
		if (Input.touchCount > 0) 
		{
			foreach (Touch touch in Input.touches) 
			{
				// Only the Began phase toggles, so a held finger flips the state once rather than
				// every frame.
				if (touch.phase == TouchPhase.Began) 
				{
					if (menuSound.HitTest (touch.position)) 
					{
						if (is_Music_On) 
						{
							is_Music_On = false;
							startUpSoundController.SendMessage ("soundVolumeDec");
												
							if (is_Music_On) 
							{
								Debug.Log ("sound on selector");
								menuSound.texture = Sound_tex_on [0];
							} 
							else 
							{
								Debug.Log ("sound off selector");
								menuSound.texture = Sound_tex_off [0];
							}
							if (is_Music_On)
								audio.PlayOneShot (click);
                            
							PlayerPrefs.SetInt ("IsMusicBtn", 0);
						} 
						else 
						{
							// Both branches save the new state at once, so the race sees it when
							// it checks the key.
							is_Music_On = true;
							if (is_Music_On) 
								menuSound.texture = Sound_tex_on [0];
							else 
								menuSound.texture = Sound_tex_off [0];
							PlayerPrefs.SetInt ("IsMusicBtn", 1);
							startUpSoundController.SendMessage ("soundVolumeInc");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hover and press only refresh the texture to match the current state; they never toggle it.
	/// </summary>
	public virtual void OnMouseEnter () 
	{
		if(is_Music_On)	
		{
			Debug.Log("sound on selector");

			menuSound.texture=Sound_tex_on[0];
		}
		else {

			Debug.Log("sound off selector");

			menuSound.texture=Sound_tex_off[0];
		}

	}
	public virtual void OnMouseDown () {
		if(is_Music_On)	
		{
			Debug.Log("sound on selector");
			
			menuSound.texture=Sound_tex_on[0];
		}
		else {
			
			Debug.Log("sound off selector");
			
			menuSound.texture=Sound_tex_off[0];
		}
	}
	
	public virtual void OnMouseUp () 
	{
		if(!IsMobile())
		{

			// On desktop the release is the toggle: off lowers volume, shows the off texture and
			// plays the click; on reverses each step without a click.
			if(is_Music_On)
			{
				is_Music_On=false;
				startUpSoundController.SendMessage ("soundVolumeDec");
				menuSound.texture=Sound_tex_off[0];
				audio.PlayOneShot(click);

			PlayerPrefs.SetInt("IsMusicBtn",0);
			}
			else 
			{
				is_Music_On=true;

				menuSound.texture=Sound_tex_on[0];
				PlayerPrefs.SetInt("IsMusicBtn",1);
				startUpSoundController.SendMessage ("soundVolumeInc");
			}
		}
	}

	/// <summary>
	/// Android and iPhone players count as mobile; every other platform, the editor included, takes
	/// the OnMouseUp path.
	/// </summary>
	public virtual bool IsMobile()	//check For Mobile Build To Execute OnMouseUp Function
	{
		bool flag=Application.platform == RuntimePlatform.Android; //Check for android
		if(!flag)
		{
			flag = Application.platform == RuntimePlatform.IPhonePlayer; // Check for IPhone
		}
		return flag;
	}
	
	
	public virtual void Main () {
		
	}
}
