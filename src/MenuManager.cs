/*
 * Drives a main-menu scene by showing one of four panels (main menu, settings, quit prompt, level
 * select), chosen from three flags. It keeps the sound and music labels in step with stored
 * preferences, and shows each level button or its lock from saved unlock flags. Start must run
 * first: it caches every panel and button by scene name and normalises the two preference strings
 * to "True" or "False". Button handlers only set or clear flags, flip a preference or pick a
 * level. Update reads all that state each frame and applies it, and picking a level stores its
 * number in a static field before loading scene index 1.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{

		/// <summary>
		/// Panels are looked up by name in Start rather than assigned in the Inspector, so each
		/// stays null if no active object with that name exists.
		/// </summary>
		private GameObject Menu;
		private GameObject Setting;
		private GameObject Escape;
		private GameObject LevelS;
		public UILabel SoundsLabel;
		public UILabel MusicLabel;

		/// <summary>
		/// One button per level. L1 has no matching lock and Update never toggles it, so level one
		/// stays as the scene left it.
		/// </summary>
		private GameObject L1,L2,L3,L4,L5,L6,L7,L8,L9,L10,L11,L12;
		private GameObject Lock2,Lock3,Lock4,Lock5,Lock6,Lock7,Lock8,Lock9,Lock10,Lock11,Lock12;

		/// <summary>
		/// Update's if-chain gives isSetting priority, then isEscape, then isLevelS, so only one
		/// panel shows even when several flags are set.
		/// </summary>
		private bool isSetting=false;
		private bool isEscape=false;
		private bool isLevelS=false;

		/// <summary>
		/// Static, so a scene load does not reset it. The level handlers set it to a value from 1
		/// to 12 just before loading scene 1.
		/// </summary>
		public static int LevelNo;



		// Use this for initialization
		void Start ()
		{
			// The method is invoked by its name string, so renaming ShowStartAd() stops this call without
			// any compile error. It runs once, 3 seconds after Start.
			Invoke("ShowStartAd",3f);
		
				gameObject.GetComponent<AudioSource> ().Play ();
				// Any stored value other than "False", a missing key included, is rewritten as
				// "True". So on first run sound and music are on, and the toggles later always
				// meet one of the two strings they test.
				if (PlayerPrefs.GetString ("SoundOn") == "False") {
						PlayerPrefs.SetString ("SoundOn", "False");
		
				} else {
						PlayerPrefs.SetString ("SoundOn", "True");
		
				}
				if (PlayerPrefs.GetString ("MusicOn") == "False") {
						PlayerPrefs.SetString ("MusicOn", "False");
		
				} else {
						PlayerPrefs.SetString ("MusicOn", "True");
				}
		
				// GameObject.Find returns only active objects, so every panel, button and lock
				// must be active when the scene starts. Update then hides the unwanted ones from
				// the first frame on.
				Menu = GameObject.Find ("Menu");
				Setting = GameObject.Find ("Setting");
				Escape = GameObject.Find ("Escape");
				LevelS = GameObject.Find ("LevelS");

		L1 = GameObject.Find ("L1");
		L2 = GameObject.Find ("L2");
		L3 = GameObject.Find ("L3");
		L4 = GameObject.Find ("L4");
		L5 = GameObject.Find ("L5");
		L6 = GameObject.Find ("L6");
		L7 = GameObject.Find ("L7");
		L8 = GameObject.Find ("L8");
		L9 = GameObject.Find ("L9");
		L10 = GameObject.Find ("L10");
		L11 = GameObject.Find ("L11");
		L12 = GameObject.Find ("L12");											 

		Lock2 = GameObject.Find ("Lock2");
		Lock3 = GameObject.Find ("Lock3");
		Lock4 = GameObject.Find ("Lock4");
		Lock5 = GameObject.Find ("Lock5");
		Lock6 = GameObject.Find ("Lock6");
		Lock7 = GameObject.Find ("Lock7");
		Lock8 = GameObject.Find ("Lock8");
		Lock9 = GameObject.Find ("Lock9");
		Lock10 = GameObject.Find ("Lock10");
		Lock11 = GameObject.Find ("Lock11");
		Lock12 = GameObject.Find ("Lock12");
		}



	public void ShowStartAd()
	{
		ADManager._instance.showInsertB();
	}

		// Update is called once per frame
		void Update ()
		{
				// The labels and the music follow the stored preferences every frame, as in
				// GameMaster; the Escape check below may mute the music again.
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
						SoundsLabel.text = "打开声音";
						SoundsLabel.color = Color.green;
				} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
						SoundsLabel.color = Color.red;
						SoundsLabel.text = "关闭声音";
						SoundsLabel.fontSize = 33;
				}
				if (PlayerPrefs.GetString ("MusicOn") == "True") {
						MusicLabel.color = Color.green;
						MusicLabel.text = "打开音乐";
						gameObject.GetComponent<AudioSource> ().mute = false;
				} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
						MusicLabel.color = Color.red;
						MusicLabel.text = "关闭音乐";
						MusicLabel.fontSize = 33;
						gameObject.GetComponent<AudioSource> ().mute = true;
				}

				// GetKey is true on every frame the key is held, not only the first. Only No
				// clears the flag once it is set.
				if (Input.GetKey (KeyCode.Escape)) {

			
						isEscape = true;
				
			

						// With either MusicOn value, the music ends each held frame muted. After
						// the key is released, the preference check at the top of Update unmutes
						// it again when MusicOn is "True".
						if (PlayerPrefs.GetString ("MusicOn") == "True") {
								gameObject.GetComponent<AudioSource> ().mute = true;
						} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
			
								gameObject.GetComponent<AudioSource> ().mute = true;
			
						}
				}

				// Example: in level select (isLevelS true) the player presses Escape. isSetting is
				// false and isEscape is true, so the quit prompt shows. No then clears isEscape,
				// and the next frame falls through to level select again.
				if (isSetting==false && isEscape==false && isLevelS == false) {
						Menu.gameObject.SetActive (true);

						LevelS.gameObject.SetActive (false);
						Setting.gameObject.SetActive (false);
						Escape.gameObject.SetActive (false);		
		
				} else if (isSetting==true) {
						Menu.gameObject.SetActive (false);

						LevelS.gameObject.SetActive (false);
						Setting.gameObject.SetActive (true);
						Escape.gameObject.SetActive (false);	
		
				}else if (isEscape==true) {
						Menu.gameObject.SetActive (false);

						LevelS.gameObject.SetActive (false);
						Setting.gameObject.SetActive (false);
						Escape.gameObject.SetActive (true);	
			
				}else if (isLevelS==true) {
			Menu.gameObject.SetActive (false);
			
			LevelS.gameObject.SetActive (true);
			Setting.gameObject.SetActive (false);
			Escape.gameObject.SetActive (false);	
			
		}
		// GetInt gives 0 for a missing key, so any level whose key was never set to 1 shows its
		// lock, and exactly one of each button-and-lock pair is active. This class reads the
		// unlock keys but never writes them.
		if (PlayerPrefs.GetInt ("L2") == 1) {
			L2.gameObject.SetActive(true);
			Lock2.gameObject.SetActive(false);
		}
		else
		{
			L2.gameObject.SetActive(false);
			Lock2.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("L3") == 1) {
			L3.gameObject.SetActive(true);
			Lock3.gameObject.SetActive(false);
		}
		else
		{
			Lock3.gameObject.SetActive(true);
			L3.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L4") == 1) {
			L4.gameObject.SetActive(true);
			Lock4.gameObject.SetActive(false);
		}
		else
		{
			Lock4.gameObject.SetActive(true);
			L4.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L5") == 1) {
			L5.gameObject.SetActive(true);
			Lock5.gameObject.SetActive(false);
		}
		else
		{
			Lock5.gameObject.SetActive(true);
			L5.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L6") == 1) {
			L6.gameObject.SetActive(true);
			Lock6.gameObject.SetActive(false);
		}
		else
		{
			Lock6.gameObject.SetActive(true);
			L6.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L7") == 1) {
			L7.gameObject.SetActive(true);
			Lock7.gameObject.SetActive(false);
		}
		else
		{
			L7.gameObject.SetActive(false);
			Lock7.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("L8") == 1) {
			L8.gameObject.SetActive(true);
			Lock8.gameObject.SetActive(false);
		}
		else
		{
			Lock8.gameObject.SetActive(true);
			L8.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L9") == 1) {
			L9.gameObject.SetActive(true);
			Lock9.gameObject.SetActive(false);
		}
		else
		{
			Lock9.gameObject.SetActive(true);
			L9.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L10") == 1) {
			L10.gameObject.SetActive(true);
			Lock10.gameObject.SetActive(false);
		}
		else
		{
			Lock10.gameObject.SetActive(true);
			L10.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L11") == 1) {
			L11.gameObject.SetActive(true);
			Lock11.gameObject.SetActive(false);
		}
		else
		{
			Lock11.gameObject.SetActive(true);
			L11.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("L12") == 1) {
			L12.gameObject.SetActive(true);
			Lock12.gameObject.SetActive(false);
		}
		else
		{
			Lock12.gameObject.SetActive(true);
			L12.gameObject.SetActive(false);
		}

	
				}

		public void Play ()
		{
				// Only the flag changes here; the panel switch happens on the next Update.
				isLevelS = true;
			ADManager._instance.showInsert();
		}

		public void Settings ()
		{
				isSetting = true;

		}

		public void Back ()
		{
			// The ad call runs even when no flag ends up cleared.
			ADManager._instance.showInsert();

		// isSetting is cleared first and isLevelS only otherwise, so one press steps back one
		// panel. isEscape is left for No to clear.
		if (isSetting==true) {
			
			isSetting=false;
			}
			else if (isLevelS==true) {
			isLevelS=false;
		
		}


		
		}
		public void SoundOnOff ()
		{
				// Flips and saves the stored string, as GameMaster's toggle does; Update recolours
				// the label on the next frame.
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
						PlayerPrefs.SetString ("SoundOn", "False");
						PlayerPrefs.Save ();
				} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
						PlayerPrefs.SetString ("SoundOn", "True");
						PlayerPrefs.Save ();
				}
		}
		/// <summary>
		/// If the stored value were neither string, neither branch would run; Start's normalisation
		/// keeps it to one of the two.
		/// </summary>
		public void MusicOnOff ()
		{
				if (PlayerPrefs.GetString ("MusicOn") == "True") {
						PlayerPrefs.SetString ("MusicOn", "False");
						PlayerPrefs.Save ();
				} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
						PlayerPrefs.SetString ("MusicOn", "True");
						PlayerPrefs.Save ();
				}
		}

		public void Store ()
		{

		}

		public void Yes ()
		{
				// Application.Quit closes a built player; in the editor it does nothing.
				Application.Quit ();
		}

		public void No ()
		{
				isEscape = false;
		}



	
	/// <summary>
	/// Every level handler loads the same scene index 1 and differs only in the LevelNo it stores.
	/// </summary>
	public void LevelOne()
	{
		// Assigned before the load call so the field already holds the chosen number when the next
		// scene starts.
		LevelNo = 1;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelTwo()
	{
		LevelNo = 2;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelThree()
	{
		LevelNo = 3;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelFour()
	{
		LevelNo = 4;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	
	
	public void LevelFive()
	{
		LevelNo = 5;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelSix()
	{
		LevelNo = 6;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelSeven()
	{
		LevelNo = 7;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelEight()
	{
		LevelNo = 8;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	
	
	public void LevelNine()
	{
		LevelNo = 9;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelTen()
	{
		LevelNo = 10;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelEleven()
	{
		LevelNo = 11;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
	public void LevelTwenlve()
	{
		// 12 is the highest value LevelNo takes, matching the twelve buttons found in Start.
		LevelNo = 12;
		Application.LoadLevel (1);
		ADManager._instance.showInsert();
	}
}
