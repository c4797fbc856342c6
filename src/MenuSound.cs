/*
 * Shows a sound on/off toggle button, keeps its state in the static is_Sound_On and saves it to
 * the PlayerPrefs key "sound" as 1 or 0. Start seeds that key on the first run and picks the
 * button texture. Update toggles the sound on a touch that begins over the GUITexture, and
 * OnMouseUp toggles it on non-mobile platforms. The mouse enter and exit handlers only refresh the
 * texture. Because the flag is static, all instances and any script reading it share one value.
 */
using UnityEngine;

[System.Serializable]
public class MenuSound : MonoBehaviour {
    public GUITexture menuSound;
    public Texture2D[] Sound_tex_on;
    public Texture2D[] Sound_tex_off;
    [System.NonSerialized]
    public static bool is_Sound_On;
    public AudioClip click;
    [System.NonSerialized]
    public static bool is_touch_on_btn;
    // Use this for initialization
    public virtual void Start () {
        // first start: sound setting defaults to on
        if (PlayerPrefs.GetInt("is_first_sound") == 0)
        {
            // GetInt returns 0 for a missing key, which is how a first run is detected; setting
            // is_first_sound to 1 makes this block run only once.
            PlayerPrefs.SetInt("is_first_sound", 1);
            PlayerPrefs.SetInt("sound", 1);
            is_Sound_On = true;
        }

        // The stored value decides the flag, so a 0 saved by an earlier toggle overrides the
        // first-run default; any value other than 1 counts as off.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            is_Sound_On = true;
        }
        else
        {
            is_Sound_On = false;
        }
        if (is_Sound_On)
        {
            Debug.Log("sound on");
            // Only element 0 of each texture array is used in every handler, so each array needs
            // at least one entry.
            menuSound.texture = Sound_tex_on[0];

        }
        else
        {
            Debug.Log("sound on");
            menuSound.texture = Sound_tex_off[0];

        }

    }

    // Update is called once per frame
    public virtual void Update () {
        // Each touch in the Began phase that hits the button toggles once, so two such touches in
        // one frame would toggle twice.
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (menuSound.HitTest(touch.position))
                    {
                        if (is_Sound_On)
                        {
                            // The flag was just cleared, so the check below takes the off branch
                            // and no click plays when turning sound off by touch.
                            is_Sound_On = false;
                           
						    if (is_Sound_On)
                            {
                                Debug.Log("sound on selector");
                                menuSound.texture = Sound_tex_on[0];
							
						    }
						    else  
                            {
                                Debug.Log("sound off selector");
                                menuSound.texture = Sound_tex_off[0];
							
						    }
                            if (is_Sound_On) this.audio.PlayOneShot(click);
						    PlayerPrefs.SetInt("sound",0);
                        }
                        else
                        {
                            // Setting the flag first means the on texture is chosen; no click is
                            // played on this path.
                            is_Sound_On = true;
						    if (is_Sound_On)
                            {
                                menuSound.texture = Sound_tex_on[0];
							 
						    }
						    else
                            {
                                menuSound.texture = Sound_tex_off[0];
							
						    }
                            PlayerPrefs.SetInt("sound",1);
                        }                      
                    }

                }


            }

        }

    }
    public virtual void OnMouseEnter() {
		if (is_Sound_On)
        {
            Debug.Log("sound on selector");
            menuSound.texture = Sound_tex_on[0];
			
		}
		else  
        {
            Debug.Log("sound off selector");
            menuSound.texture = Sound_tex_off[0];
			
		}
        // Hovering plays the click only while sound is on, after re-applying the texture that
        // matches the current flag.
        if (is_Sound_On) this.audio.PlayOneShot(click);
	}
	
public virtual void OnMouseExit() {
		if (is_Sound_On)
        {
            Debug.Log("sound on selector");
            menuSound.texture = Sound_tex_on[0];
			
		}
		else  
        {
            Debug.Log("sound off selector");
            menuSound.texture = Sound_tex_off[0];
			
		}		
	}
	
public virtual void OnMouseUp() {
		
        // The else belongs to the inner if, so on mobile a mouse-up does nothing and the touch path
        // in Update toggles instead.
        if(!IsMobile())
    		if(is_Sound_On) {				
			
			is_Sound_On = false;
            menuSound.texture = Sound_tex_off[0];
			
    		// On this path the click plays after switching off, through the object's AudioSource.
    		this.audio.PlayOneShot(click);
    		PlayerPrefs.SetInt("sound",0);
		}
		else {
            is_Sound_On = true;
            menuSound.texture = Sound_tex_on[0];
			
			PlayerPrefs.SetInt("sound",1);
		}
		
	}
	
public virtual bool IsMobile() {
		
		// Only iOS and Android players count as mobile; other platforms return false, so OnMouseUp
		// handles toggling there.
		bool isMobile = Application.platform == RuntimePlatform.IPhonePlayer;
		if(!isMobile)
			isMobile = Application.platform == RuntimePlatform.Android;
		return isMobile;
		
	}
}
