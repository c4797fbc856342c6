/*
 * Runs a car gallery menu in which several instances, each set by cargallary to act as next,
 * previous, buy, select or back, share the static cur_car index. Start resets that index to 0 only
 * on the next-button instance and marks car 0 as owned in PlayerPrefs. In PlayerPrefs a key
 * "car_N" equal to 1 means car N is unlocked, and "coins" holds the balance. Mouse events swap a
 * pressed texture, and releasing the mouse starts buttonAction. buttonAction moves through
 * car_tex, toggles the lock, price and next widgets, spends coins, or sets Horse_Run level flags
 * and loads a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GallaryCar : MonoBehaviour
{
	public CAR_GALLARY cargallary = CAR_GALLARY.CAR_NEXT;
	public GUITexture car_gallery;
	public Texture2D[] car_tex;
	public Texture2D[] car_tex2d;
	public GUITexture car_texture;
	public GUITexture lock_texture;
	public GUITexture buy_texture;
	public GUITexture next_texture;
	public GUITexture next_texture_dis;
	public GUIText coins;
	public GUITexture car_coins;

	public AudioClip Sound;
	/// <summary>
	/// Static, so every button instance in the scene reads and changes the same selected index; the
	/// bounds checks in buttonAction keep it between 0 and car_tex.Length - 1.
	/// </summary>
	public static int cur_car;
	public static int total_coins;
	public static bool is_car_unlock;
	public StartUpSoundController_Script startUpSoundController;

	public virtual void  Start ()
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType (typeof(StartUpSoundController_Script));
		
		startUpSoundController.SendMessage ("setMenuBGMusic");
		
		if (cargallary == CAR_GALLARY.CAR_NEXT)
		{
			cur_car = 0;
		}
		
		PlayerPrefs.SetInt ("scene", cur_car); 
		PlayerPrefs.SetInt ("coins", 20000);
		PlayerPrefs.SetInt ("car_0", 1);
		
		// Hides the price and lock overlays when the starting car is already owned; since car_0
		// was just set, this always holds when cur_car is 0.
		if (PlayerPrefs.GetInt ("car_" + cur_car) == 1) {
			car_coins.active = false;
			lock_texture.active = false;
		}
	}
	
	public virtual void  Update ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				Application.LoadLevel ("MainMenu_3D_Scene");
			}
		}
		
		// Refreshed each frame so that other scripts reading the static total see the stored
		// balance.
		total_coins = PlayerPrefs.GetInt ("coins");
	}

	public virtual void  OnMouseDown ()
	{
		// Index 1 of car_tex2d is the pressed look and index 0 the normal look, so the array needs
		// at least two entries.
		car_texture.texture = car_tex2d [1];
	}

	public virtual void  OnMouseExit ()
	{
		car_texture.texture = car_tex2d [0];
	}

	public virtual void  OnMouseUp ()
	{
		StartCoroutine (buttonAction ());
		car_texture.texture = car_tex2d [0];
	}

	/// <summary>
	/// Acts by the role of this instance. Next and previous step cur_car by one and stop at the
	/// ends; for example, with five textures, next does nothing at index 4. After each step, the
	/// car's unlocked state decides whether the next button is live or replaced by its disabled
	/// copy.
	/// </summary>
	public virtual IEnumerator  buttonAction ()
	{
		if (cargallary == CAR_GALLARY.CAR_NEXT) {
			startUpSoundController.SendMessage ("playButtonSound");
			
			if (cur_car < (car_tex.Length - 1)) {
				cur_car++;
				Debug.Log ("p2 = " + cur_car);
				car_gallery.texture = car_tex [cur_car];
				
				if (PlayerPrefs.GetInt ("car_" + cur_car) == 1) {
					is_car_unlock = true;
					// Only an unlocked car is stored under "car", so a locked car seen while
					// browsing never becomes the stored choice.
					PlayerPrefs.SetInt ("car", cur_car);
					next_texture.active = true;
					next_texture_dis.active = false;
					lock_texture.active = false;
					car_coins.active = false;
				} else {
					is_car_unlock = false;
					lock_texture.active = true;
					car_coins.active = true;
					next_texture.active = false;
					next_texture_dis.active = true;
				}
			}
		} else if (cargallary == CAR_GALLARY.CAR_PREV) {
			startUpSoundController.SendMessage ("playButtonSound");
			if (cur_car > 0) {
				cur_car--;
				car_gallery.texture = car_tex [cur_car];
				
				Debug.Log ("p2" + cur_car);
				
				if (PlayerPrefs.GetInt ("car_" + cur_car) == 1) {
					is_car_unlock = true;
					next_texture.active = true;
					next_texture_dis.active = false;
					PlayerPrefs.SetInt ("car", cur_car);
					lock_texture.active = false;
					car_coins.active = false;
				} else {
					is_car_unlock = false;
					next_texture.active = false;
					next_texture_dis.active = true;
					lock_texture.active = true;
					car_coins.active = true;
				}
			}
		} else if (cargallary == CAR_GALLARY.CAR_BUY) {
			// Reads the balance fresh rather than using the static value, then charges by index:
			// 10000 for cars 1 and 2, and 30000 for car 3. Car 0 and indexes above 4 match no
			// branch, so nothing happens for them.
			total_coins = PlayerPrefs.GetInt ("coins");
			
			if (cur_car == 1) {
				if (total_coins >= 10000) {
					// Example: buying car 1 with a balance of 20000 leaves 10000, which is saved
					// together with the unlock flag and the new selection.
					total_coins -= 10000;
					PlayerPrefs.SetInt ("car_" + cur_car, 1);
					PlayerPrefs.SetInt ("coins", total_coins);
					PlayerPrefs.SetInt ("car", cur_car);
					next_texture.active = true;
					next_texture_dis.active = false;
					lock_texture.active = false;
					car_coins.active = false;
				} else {
					// With too few coins, the coroutine only waits two seconds and changes
					// nothing.
					yield return new WaitForSeconds(2f);
				}
			} else if (cur_car == 2) {
				if (total_coins >= 10000) {
					total_coins -= 10000;
					PlayerPrefs.SetInt ("car_" + cur_car, 1);
					PlayerPrefs.SetInt ("coins", total_coins);
					PlayerPrefs.SetInt ("car", cur_car);
					next_texture.active = true;
					next_texture_dis.active = false;
					PlayerPrefs.SetInt ("car", cur_car);
					lock_texture.active = false;
					car_coins.active = false;
				} else {
					yield return new WaitForSeconds(2f);
				}
			} else if (cur_car == 3) {
				if (total_coins >= 30000) {
					total_coins -= 30000;
					PlayerPrefs.SetInt ("car_" + cur_car, 1);
					PlayerPrefs.SetInt ("coins", total_coins);
					PlayerPrefs.SetInt ("car", cur_car);
					next_texture.active = true;
					next_texture_dis.active = false;
					lock_texture.active = false;
					car_coins.active = false;
				} else {
					yield return new WaitForSeconds(2f);
				}
			} else if (cur_car == 4) {
				if (total_coins >= 40000) {
					total_coins -= 30000;
					PlayerPrefs.SetInt ("car_" + cur_car, 1);
					PlayerPrefs.SetInt ("coins", total_coins);
					PlayerPrefs.SetInt ("car", cur_car);
					next_texture.active = true;
					next_texture_dis.active = false;
					lock_texture.active = false;
					car_coins.active = false;
				} else {
					yield return new WaitForSeconds(2f);
				}
			}
		} else if (cargallary == CAR_GALLARY.CAR_SELECT) {
			// Maps cur_car 0 to 3 onto exactly one Horse_Run level flag; any higher index leaves
			// the flags as they were before loading.
			if (cur_car == 0) {
				Horse_Run.isLevel1 = true;
				Horse_Run.isLevel2 = false;
				Horse_Run.isLevel3 = false;
				Horse_Run.isLevel4 = false;
			} else if (cur_car == 1) {
				Horse_Run.isLevel1 = false;
				Horse_Run.isLevel2 = true;
				Horse_Run.isLevel3 = false;
				Horse_Run.isLevel4 = false;
			} else if (cur_car == 2) {
				Horse_Run.isLevel1 = false;
				Horse_Run.isLevel2 = false;
				Horse_Run.isLevel3 = true;
				Horse_Run.isLevel4 = false;
			} else if (cur_car == 3) {
				Horse_Run.isLevel1 = false;
				Horse_Run.isLevel2 = false;
				Horse_Run.isLevel3 = false;
				Horse_Run.isLevel4 = true;
			}
			
			startUpSoundController.SendMessage ("playButtonSound");
			// The gameplay scene loads asynchronously, so this method returns before the level is
			// ready.
			Application.LoadLevelAsync ("GamePlayScene");
		} else if (cargallary == CAR_GALLARY.CAR_Back) {
			startUpSoundController.SendMessage ("playButtonSound");
			Application.LoadLevel ("MainMenu_3D_Scene");
		}
	}

	public virtual void  Main ()
	{
	}

	/// <summary>
	/// True only on iPhone and Android players.
	/// </summary>
	public virtual bool  IsMobile ()
	{
		return (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android);
	}

}
