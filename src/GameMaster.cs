/*
 * Drives one scene's level flow. Start reads the level number held in MenuManager, finds the
 * scene's targets, passengers, spawn points and UI panels by name, shows only the current level's
 * pair and places the car. Update then runs every frame as a flag-driven state machine: it shows
 * the panel that matches the pause, settings, game-over and complete flags, counts remaining
 * civilians and unlocks the next level. The public button methods only flip those flags or the
 * SoundOn and MusicOn preference strings, so their effect appears on the next Update. Restart and
 * NextLevel reload this same scene and rely on the static level number surviving the reload.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Passengers and Targets are rebuilt in Start from scene objects named Passengers1 to
    /// Passengers12 and Target1 to Target12, which replaces any Inspector assignment. Entry i
    /// belongs to level i + 1.
    /// </summary>
    public GameObject[] Passengers;
    public GameObject[] Targets;
    /// <summary>
    /// Rebuilt in Start from objects named Spawn1 to Spawn7. Start only ever uses entries 0 and 3
    /// as car start poses.
    /// </summary>
    public GameObject[] SpawnPoints;
    /// <summary>
    /// Static, so all instances share one value. Start resets it to 1, and SteerChange cycles it
    /// through 1, 2 and 3.
    /// </summary>
    public static int steerInput;
    public int Totaldino;
    /// <summary>
    /// Level countdown in seconds. It is decremented only while the gameplay branch of Update runs.
    /// </summary>
    public float TotlalTime;
    public UILabel SoundsLabel;
    public UILabel MusicLabel;
    /// <summary>
    /// These five flags pick which branch of Update runs. iSEscaped is never set here, but while it
    /// is true no branch runs at all.
    /// </summary>
    public bool isPaused;
    public bool iSEscaped;
    public bool isGamOver;
    public bool isComplet;
    public bool issetting;
    public GameObject CFPP;
    public GameObject PlayGame;
    public GameObject PauseGame;
    public GameObject GamOver;
    public GameObject Complet;
    public GameObject Setting;
    public GameObject Player;
    public float health;
    GameObject[] totalDinLeft;
    public UILabel dinoLabel;
    int togle;
    /// <summary>
    /// Limits the interstitial call from the game-over and complete branches to one per scene load,
    /// since those branches repeat every frame. Start resets it to 0.
    /// </summary>
    int adShownCount;

    public bool Remianed = false;
    public RCCCarControllerV2 Steering;
    public int index = 1;

    // Use this for initialization
    void Start()
    {
        adShownCount = 0;
        // Needs an AudioSource on this same GameObject. Update later mutes or unmutes this one
        // source to follow the music setting.
        this.gameObject.GetComponent<AudioSource>().Play();
        steerInput = 1;

        // Normalizes the stored value: anything other than exactly "False", including a key never
        // written, becomes "True". Update and SoundOnOff compare only against these two strings,
        // so any third value would leave both the label and the toggle doing nothing.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();

        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();


        }
        // Same normalization for the music setting, which the mute logic in Update also depends
        // on.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {

            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();




        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }


        togle = 1;

        // GameObject.Find only sees active objects, so every panel named here must be active when
        // the scene starts. Update then switches them on and off.
        PlayGame = GameObject.Find("GamePlay");
        PauseGame = GameObject.Find("Pause");
        GamOver = GameObject.Find("GameOver");
        Complet = GameObject.Find("LevelComplet");
        Setting = GameObject.Find("Setting");
        CFPP = GameObject.Find("RCCCanvas");


        isPaused = false;
        isGamOver = false;
        isComplet = false;
        issetting = false;

        Remianed = false;

        // The car is found by tag. Start may move it to a spawn point, and Update hides it
        // whenever a menu panel is shown.
        Player = GameObject.FindGameObjectWithTag("LimoCar");


        //set Targets

        Targets = new GameObject[12];       // create array

        // Each Target must exist and be active at load, or Find returns null and SetActive throws.
        // Deactivating right after the lookup keeps the reference while hiding every level's
        // target.
        for (int i = 0; i < 12; i++)
        {            // loop set all Target where id is "Target1" to "Target12"
            Targets[i] = GameObject.Find("Target" + (i + 1));
            Targets[i].gameObject.SetActive(false);
        }

        //set Passengers

        Passengers = new GameObject[12];    // create array

        for (int i = 0; i < 12; i++)
        {            // loop set all Passengers where id is "Passengers1" to "Passengers12"
            Passengers[i] = GameObject.Find("Passengers" + (i + 1));
            Passengers[i].gameObject.SetActive(false);
        }

        //set Spawn Points

        SpawnPoints = new GameObject[7];       // create array
        
        for (int i = 0; i < 7; i++)
        {            // loop set all Spawn Points where id is "Spawn1" to "Spawn7"
            // Spawn points are only looked up here, not hidden.
            SpawnPoints[i] = GameObject.Find("Spawn" + (i + 1));
        }

        // set level

       
        if (MenuManager.LevelNo == 1)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
        }

        else if (MenuManager.LevelNo == 2)
        {

            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
        }

        else if (MenuManager.LevelNo == 3)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
        }

        else if (MenuManager.LevelNo == 4)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
            // Levels 4 to 7 copy only the position of Spawn1, so the car keeps its rotation from
            // the scene.
            Player.transform.position = SpawnPoints[0].transform.position;
        }

        else if (MenuManager.LevelNo == 5)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
            Player.transform.position = SpawnPoints[0].transform.position;
        }

        else if (MenuManager.LevelNo == 6)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
            Player.transform.position = SpawnPoints[0].transform.position;
        }

        else if (MenuManager.LevelNo == 7)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
            Player.transform.position = SpawnPoints[0].transform.position;
        }
        else if (MenuManager.LevelNo == 8)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);

        }
        else if (MenuManager.LevelNo == 9)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);



            // Levels 9 and 10 copy both the position and the rotation of Spawn1.
            Player.transform.position = SpawnPoints[0].transform.position;
            Player.transform.rotation = SpawnPoints[0].transform.rotation;
        }

        else if (MenuManager.LevelNo == 10)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
            Player.transform.position = SpawnPoints[0].transform.position;
            Player.transform.rotation = SpawnPoints[0].transform.rotation;
        }

        else if (MenuManager.LevelNo == 11)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
            Player.transform.position = SpawnPoints[3].transform.position;
            Player.transform.rotation = SpawnPoints[3].transform.rotation;
        }

       else if (MenuManager.LevelNo == 12)
        {
            int i = MenuManager.LevelNo - 1;
            Passengers[i].gameObject.SetActive(true);
            Targets[i].gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Counted every frame. FindGameObjectsWithTag returns only active objects tagged Civilian,
        // so the label shows how many remain in the scene.
        totalDinLeft =GameObject.FindGameObjectsWithTag("Civilian");
        int currentDinLeft = totalDinLeft.Length;
     
        dinoLabel.text = string.Format("{0}", currentDinLeft);

        // The sound setting only changes this label, while the music setting below also mutes the
        // AudioSource. The label is rewritten every frame, so it follows SoundOnOff with no
        // further call.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundsLabel.text = "打开声音";
            SoundsLabel.color = Color.green;




        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundsLabel.color = Color.red;
            SoundsLabel.text = "关闭声音";
            // The font size is set only on the red states and never reset on the green ones, so
            // after its first red frame each label keeps size 33.
            SoundsLabel.fontSize = 33;

        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicLabel.color = Color.green;
            MusicLabel.text = "打开音乐";
            this.gameObject.GetComponent<AudioSource>().mute =false;
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicLabel.color = Color.red;
            MusicLabel.text = "关闭音乐";
            MusicLabel.fontSize = 33;
            this.gameObject.GetComponent<AudioSource>().mute = true;
        }
        // Unlocking needs both zero civilians and the complete flag. Completing level N writes key
        // L(N + 1) = 1; for example, level 3 sets L4. The key is written again on every frame this
        // holds.
        if (currentDinLeft == 0 && isComplet == true)
        {
            if(MenuManager.LevelNo==1)
            {
                PlayerPrefs.SetInt("L2", 1);
            }
                else if (MenuManager.LevelNo == 2)
            {
                PlayerPrefs.SetInt("L3", 1);

            }
            else if (MenuManager.LevelNo == 3)
            {
                PlayerPrefs.SetInt("L4", 1);

            }
            else if (MenuManager.LevelNo == 4)
            {
                PlayerPrefs.SetInt("L5", 1);

            }
            else if (MenuManager.LevelNo == 5)
            {
                PlayerPrefs.SetInt("L6", 1);

            }
            else if (MenuManager.LevelNo == 6)
            {
                PlayerPrefs.SetInt("L7", 1);

            }
            else if (MenuManager.LevelNo == 7)
            {
                PlayerPrefs.SetInt("L8", 1);

            }
            else if (MenuManager.LevelNo == 8)
            {
                PlayerPrefs.SetInt("L9", 1);

            }
            else if (MenuManager.LevelNo == 9)
            {
                PlayerPrefs.SetInt("L10", 1);

            }
            else if (MenuManager.LevelNo == 10)
            {
                PlayerPrefs.SetInt("L11", 1);

            }

            else if (MenuManager.LevelNo == 11)
            {
                PlayerPrefs.SetInt("L12", 1);

            }
            else if (MenuManager.LevelNo == 12)
            {
                PlayerPrefs.SetInt("L13", 1);

            }

        }



        //----------------
        //   PauseGame
        //----------------
        if (isPaused == false && isGamOver == false && isComplet == false && iSEscaped == false && issetting == false)
        {
        
            // The gameplay branch runs only when all five flags are false. Branches are tested in
            // order and the first match wins, so settings overrides pause. If two of pause, game
            // over and complete are true at once, no branch matches and the panels stay as last
            // set.
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {
                this.gameObject.GetComponent<AudioSource>().mute = false;
            }
            else if (PlayerPrefs.GetString("MusicOn") == "False")
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }
            // Time.deltaTime is the last frame's length, so at 60 frames per second each frame
            // subtracts about 0.0167 seconds.
            TotlalTime = TotlalTime - Time.deltaTime;   // count down the level time
                                  
            Player.gameObject.SetActive(true);
            PlayGame.gameObject.SetActive(true);
            PauseGame.gameObject.SetActive(false);
            Setting.gameObject.SetActive(false);
            GamOver.gameObject.SetActive(false);
            Complet.gameObject.SetActive(false);
            CFPP.gameObject.SetActive(true);
           

        }
        else if (issetting == true && isGamOver == false && isComplet == false && iSEscaped == false)
        {
         
            // The settings branch hides the car but leaves PauseGame and the music mute as they
            // were.
            Player.gameObject.SetActive(false);
           
            PlayGame.gameObject.SetActive(false);
            Setting.gameObject.SetActive(true);
            
            GamOver.gameObject.SetActive(false);
            Complet.gameObject.SetActive(false);
            CFPP.gameObject.SetActive(false);
           
        }

        else if (isPaused == true && isGamOver == false && isComplet == false && iSEscaped == false)
        {
            // Music is muted whichever setting is stored. Returning to the gameplay branch
            // restores the stored choice.
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }
            else if (PlayerPrefs.GetString("MusicOn") == "False")
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }
            Player.gameObject.SetActive(false);
            PlayGame.gameObject.SetActive(false);
            PauseGame.gameObject.SetActive(true);
            Setting.gameObject.SetActive(false);
            GamOver.gameObject.SetActive(false);
            Complet.gameObject.SetActive(false);
            CFPP.gameObject.SetActive(false);
           
        }
        else if (isPaused == false && isGamOver == true && isComplet == false && iSEscaped == false)
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }
            else if (PlayerPrefs.GetString("MusicOn") == "False")
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }
            
            Player.gameObject.SetActive(false);
            PlayGame.gameObject.SetActive(false);
            PauseGame.gameObject.SetActive(false);
            GamOver.gameObject.SetActive(true);
            // Shows the interstitial once per scene load, even though this branch repeats every
            // frame.
            if (adShownCount == 0)
            {
                ADManager._instance.showInsert();
                adShownCount++;
            }
            Complet.gameObject.SetActive(false);
            CFPP.gameObject.SetActive(false);

        }

        else if (isPaused == false && isGamOver == false && isComplet == true && iSEscaped == false)
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }
            else if (PlayerPrefs.GetString("MusicOn") == "False")
            {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }
            Player.gameObject.SetActive(false);
            PlayGame.gameObject.SetActive(false);
            PauseGame.gameObject.SetActive(false);
            GamOver.gameObject.SetActive(false);
            Complet.gameObject.SetActive(true);
            if(adShownCount == 0)
            {
                ADManager._instance.showInsert();
                adShownCount++;
            }
            CFPP.gameObject.SetActive(false);
          
        }
    }


    //----------------
    //   BUTTONS
    //----------------
    public void Pause()
    {
        // Sets the flag only; Update swaps the panels on its next frame.
        isPaused = true;
        ADManager._instance.showInsertB();
    }

    public void SettingFun()
    {
        issetting = true;
        ADManager._instance.showInsertB();
    }

    public void SettingBAck()
    {
        issetting = false;
        ADManager._instance.showInsertB();
    }
    public void Resume()
    {
        // Clearing isPaused lets the gameplay branch run again if no other flag is set, which also
        // restores the mute state from MusicOn.
        isPaused = false;
        togle = 1;
        ADManager._instance.showInsert();
    }

    public void Restart()
    {
        isGamOver = false;
        isComplet = false;
        // Reloads the current scene. MenuManager.LevelNo is static, so Start sets up the same
        // level again.
        Application.LoadLevel(Application.loadedLevel);
        ADManager._instance.showInsert();
    }
    public void Menu()
    {
        isGamOver = false;
        isComplet = false;
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
        ADManager._instance.showInsert();
    }

    public void RateUs()
    {

    }


    public void NextLevel()
    {
        ADManager._instance.showInsert();
        // For levels 1 to 11, advances LevelNo by one and reloads this scene, whose Start then
        // sets up the new level; for example, 4 becomes 5. At level 12, or any other value, no
        // scene is loaded.
        if (MenuManager.LevelNo == 1)
        {

            MenuManager.LevelNo = 2;
            Application.LoadLevel(Application.loadedLevel);

        }

        else if (MenuManager.LevelNo == 2)
        {

            MenuManager.LevelNo = 3;
            Application.LoadLevel(Application.loadedLevel);


        }

        else if (MenuManager.LevelNo == 3)
        {

            MenuManager.LevelNo = 4;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (MenuManager.LevelNo == 4)
        {

            MenuManager.LevelNo = 5;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (MenuManager.LevelNo == 5)
        {

            MenuManager.LevelNo = 6;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (MenuManager.LevelNo == 6)
        {

            MenuManager.LevelNo = 7;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (MenuManager.LevelNo == 7)
        {

            MenuManager.LevelNo = 8;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (MenuManager.LevelNo == 8)
        {

            MenuManager.LevelNo = 9;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (MenuManager.LevelNo == 9)
        {

            MenuManager.LevelNo = 10;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (MenuManager.LevelNo == 10)
        {

            MenuManager.LevelNo = 11;
            Application.LoadLevel(Application.loadedLevel);
        }

        else if (MenuManager.LevelNo == 11)
        {

            MenuManager.LevelNo = 12;
            Application.LoadLevel(Application.loadedLevel);
        }


    }


    public void SteerChange()
    {
        

        // Cycles 1, 2, 3, then back to 1. From 3 the increment gives 4, which is over 3 and
        // resets.
        steerInput++;

        if (steerInput > 3)
        {
            steerInput = 1;
        }
    }

    public void SoundOnOff()
    {
        ADManager._instance.showInsert();
        // Flips only an exact "True" or "False" value, which Start guarantees. Update picks up the
        // new string on the next frame.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        
        }
    }

    public void MusicOnOff()
    {
        ADManager._instance.showInsert();
        // Same toggle for music. The branches of Update apply the matching mute state from the
        // next frame on.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
           
        }
    }
    public void OurOtherGames()
    {
        
    }
    public void Yes()
    {

    }
    public void No() {

    }

}
