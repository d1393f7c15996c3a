/*
 * Sets up the main menu scene: Start writes default save values for any missing PlayerPrefs keys,
 * looks up each menu GUITexture by scene object name, resizes it from the screen width, and queues
 * iTween slides, fades and scales on staggered delays before requesting a menu ad. Update passes
 * each new press to loadonclick, which hit-tests the point against the button rectangles in a
 * fixed order and either loads a scene or calls the ad manager. The texture fields filled in Start
 * are shared by the tweens, shake and loadonclick, so Start has to run before any of them.
 */
using UnityEngine;
using GooglePlayGames;

public class MSMenu : MonoBehaviour
{

    /// <summary>
    /// Each texture is found by name in Start; GameObject.Find returns null for a missing name, so
    /// every named object must exist in the scene.
    /// </summary>
    GUITexture menuBg;
    GUITexture title1;
    GUITexture title2;
    GUITexture title3;
    GUITexture playBtn;
    GUITexture settingsBtn;
    GUITexture mGamesBtn;
    GUITexture storebtn;
    GUITexture google;
    GUITexture lBoard;
    GUITexture achivements;
    GUITexture rateUs;
    GUITexture dummymenu;
    GUITexture vehicle;
    GUITexture fire;
    GUITexture smoke;
 
    /// <summary>
    /// GUITexture positions give x and y as fractions of the screen from the bottom-left, so 0.5 is
    /// the middle, and z sets drawing order.
    /// </summary>
    Vector3 _playPos = new Vector3(0.120f, 0.33f, 1.0f);

    Vector3 _titlePos = new Vector3(0.09f, 0.695f, 2.0f);
   

    Vector3 _titlePos1 = new Vector3(0.040f, 0.470f, 2.0f);
    Vector3 _titlePos2 = new Vector3(0.010f, 0.61f, 2.0f);


    Vector3 _settingsPos = new Vector3(0.065f, 0.145f, 5.0f);
    Vector3 _mGamesPos = new Vector3(0.23f, 0.145f, 5.0f);
    Vector3 _Storepos = new Vector3(0.150f, 0.24f, 4.0f);
    Vector3 _lBoardpos = new Vector3(0.91f, 0.90f, 4.0f);
    Vector3 _achivementspos = new Vector3(0.78f, 0.90f, 4.0f);
    Vector3 _googlepos = new Vector3(0.80f, 0.885f, 4.0f);

    Vector3 _intitlePos = new Vector3(0.08f, 0.79f, 2.0f);
    Vector3 _intitlePos1 = new Vector3(0.040f, 0.470f,2.0f);
    Vector3 _intitlePos2 = new Vector3(0.010f, 0.470f, 1.15f);

    Vector3 _inmenupos = new Vector3(0.0f, 0.0f, 1.0f);
   
 
    /// <summary>
    /// x values such as 1.91 or -2.0 fall outside the 0 to 1 screen range, off the visible screen
    /// to the right or left.
    /// </summary>
    Vector3 _inlBoardpos = new Vector3(1.91f, 0.790f, 4.0f);
    Vector3 _inachivementspos = new Vector3(1.83f, 0.790f, 4.0f);
    Vector3 _inplayPos = new Vector3(-2.0f, 0.33f, 1.0f);
    Vector3 _inStorepos = new Vector3(-2.5f,0.24f, 4.0f);
    Vector3 _insettingsPos = new Vector3(-3f, 0.145f, 5.0f);
    Vector3 _inmGamesPos = new Vector3(-3.5f, 0.145f, 5.0f);

    // Use this for initialization
    void Start()
    {

        // Each default is written only when its key is absent, so saved progress survives; on
        // first launch the score is 0, the vehicle is truck1 and one level is unlocked.
        if (!PlayerPrefs.HasKey(GameEnums.TotalSCore))
        {
            PlayerPrefs.SetInt(GameEnums.TotalSCore, 0);
        }
        if (!PlayerPrefs.HasKey(GameEnums.SelctedC_VehName))
        {
            PlayerPrefs.SetString(GameEnums.SelctedC_VehName, "truck1");
        }
         if(!PlayerPrefs.HasKey(GameEnums.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 1);
        }
          if(!PlayerPrefs.HasKey(GameEnums.Bike2UnLocked))
        {
           // Bike unlock states are saved as the text "false", not as ints or bools, so they are
           // read back with GetString.
           PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "false");
        }
          if (!PlayerPrefs.HasKey(GameEnums.Bike3UnLocked))
          {
              PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "false");
          }
          if (!PlayerPrefs.HasKey(GameEnums.Bike4UnLocked))
          {
              PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "false");
        }
          if (!PlayerPrefs.HasKey(GameEnums.Bike5UnLocked))
          {
              PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "false");
          }


        menuBg = GameObject.Find("MenuBg").guiTexture;
        menuBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        dummymenu = GameObject.Find("dummymenu").guiTexture;
        dummymenu.transform.position = _inmenupos;
        // buttoncalculations gets the texture's inset size from the scene plus 1280 and 480, and
        // the next line rebuilds the inset from guiControl.ydashval and zval; the call must stay
        // ahead of that read for each texture. Both new dimensions divide Screen.width, so height
        // also follows width.
        guiControl.buttoncalculations(dummymenu.pixelInset.width, dummymenu.pixelInset.height, 1280f, 480f);
        dummymenu.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        
        vehicle = GameObject.Find("vehicle").guiTexture;
        guiControl.buttoncalculations(vehicle.pixelInset.width, vehicle.pixelInset.height, 1280f, 480f);
        vehicle.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

       fire = GameObject.Find("fire").guiTexture;
        guiControl.buttoncalculations(fire.pixelInset.width, fire.pixelInset.height, 1280f, 480f);
        fire.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        smoke = GameObject.Find("smoke").guiTexture;
        guiControl.buttoncalculations(smoke.pixelInset.width, smoke.pixelInset.height, 1280f, 480f);
        smoke.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        title1 = GameObject.Find("Title_1").guiTexture;
        guiControl.buttoncalculations(title1.pixelInset.width, title1.pixelInset.height, 1280f, 480f);
        title1.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        title2 = GameObject.Find("Title_2").guiTexture;
        // _intitlePos1 holds the same values as _titlePos1, so title2's later MoveTo leaves it in
        // place and its entrance comes from the fade and the elastic scale.
        title2.transform.position = _intitlePos1;
        guiControl.buttoncalculations(title2.pixelInset.width, title2.pixelInset.height, 1280f, 480f);
        title2.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        title3 = GameObject.Find("Title_3").guiTexture;
        guiControl.buttoncalculations(title3.pixelInset.width, title3.pixelInset.height, 1280f, 480f);
        title3.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        playBtn = GameObject.Find("PlayBtn").guiTexture;
        guiControl.buttoncalculations(playBtn.pixelInset.width, playBtn.pixelInset.height, 1280f, 480f);
        playBtn.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
        guiControl.buttoncalculations(settingsBtn.pixelInset.width, settingsBtn.pixelInset.height, 1280f, 480f);
        settingsBtn.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        mGamesBtn = GameObject.Find("MGames").guiTexture;
        guiControl.buttoncalculations(mGamesBtn.pixelInset.width, mGamesBtn.pixelInset.height, 1280f, 480f);
        mGamesBtn.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        storebtn = GameObject.Find("store").guiTexture;
        guiControl.buttoncalculations(storebtn.pixelInset.width, storebtn.pixelInset.height, 1280f, 480f);
        storebtn.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        lBoard = GameObject.Find("LBoard").guiTexture;
        guiControl.buttoncalculations(lBoard.pixelInset.width, lBoard.pixelInset.height, 1280f, 480f);
        lBoard.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        achivements = GameObject.Find("Achivements").guiTexture;
        guiControl.buttoncalculations(achivements.pixelInset.width, achivements.pixelInset.height, 1280f, 480f);
        achivements.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);


        // MoveFrom jumps the vehicle to 0.32, 0.05, 0 and tweens it back to its scene position
        // over 0.5 seconds, while smoke and fire fade up from transparent just after.
        iTween.MoveFrom(vehicle.gameObject, iTween.Hash("x", 0.32, "y", 0.05, "z",0, "time", 0.5, "delay", 0.1f));
        iTween.FadeFrom(smoke.gameObject, iTween.Hash("alpha",  0, "time", 0.5, "delay", 0.15f));
        iTween.FadeFrom(fire.gameObject, iTween.Hash("alpha",  0, "time", 0.5, "delay", 0.15f));

        iTween.FadeTo(title2.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.2));
        iTween.ScaleTo(title2.gameObject, iTween.Hash("x",0,
           "y", 0, "z", 0, "time", 0.5, "delay", 0.2, "easetype", "EaseInOutElastic"));

        iTween.MoveTo(title2.gameObject, iTween.Hash("x", _titlePos1.x,
            "y", _titlePos1.y, "z", _titlePos1.z, "time", 0.5, "delay", 0.2));

        // title1 waits 1.5 seconds and moves for 0.2, so it arrives after title2 and title3 finish
        // at 0.7 seconds.
        iTween.MoveTo(title1.gameObject, iTween.Hash("x", _titlePos.x,
            "y", _titlePos.y, "z", _titlePos.z, "time", 0.2, "delay", 1.5));

        iTween.MoveTo(title3.gameObject, iTween.Hash("x", _titlePos2.x, "y", _titlePos2.y, "time", 0.5, "delay", 0.2));

        
        // The four lower buttons rise from y -0.69, below the screen, starting 0.2 seconds apart
        // (0.5, 0.7, 0.9, 1.1), so play, store, settings and more games land in that order.
        iTween.MoveFrom(playBtn.gameObject, iTween.Hash("x", 0.036f, "y", -0.69f,
          "time", 0.5 , "delay", 0.5, "easetype", "easeOutback", "islocal", true));

       
        iTween.MoveFrom(storebtn.gameObject, iTween.Hash("x", 0.287f, "y", -0.69f,
       "time", 0.5, "delay", 0.7, "easetype", "easeOutback", "islocal", true));

        iTween.MoveFrom(settingsBtn.gameObject, iTween.Hash("x", 0.53f, "y", -0.69f,
      "time", 0.5 , "delay", 0.9, "easetype", "easeOutback", "islocal", true));
        iTween.MoveFrom(mGamesBtn.gameObject, iTween.Hash("x", 0.765f, "y", -0.69f,
          "time", 0.5, "delay", 1.1, "easetype", "easeOutback", "islocal", true));

        // Leaderboard and achievements start at 2.8 seconds, after the last button finishes at
        // 1.6.
        iTween.MoveTo(lBoard.gameObject, iTween.Hash( "x", _lBoardpos.x,
            "y", _lBoardpos.y, "z", _lBoardpos.z, "time", 0.5 , "delay", 2.8));
        iTween.MoveTo(achivements.gameObject, iTween.Hash("x", _achivementspos.x,
            "y", _achivementspos.y, "z", _achivementspos.z, "time", 0.5, "delay", 2.8));

        PromiseAdsManager.Instance.ShowAd(GameState.MENU);
    }

    /// <summary>
    /// pingPong repeats without end, so one call keeps the vehicle bouncing between its current y
    /// and 0.117 every 0.3 seconds.
    /// </summary>
    void shake()
    {
        iTween.MoveTo(vehicle.gameObject, iTween.Hash("y", 0.117, "time", 0.3, "delay", 0.3f,
        "looptype", iTween.LoopType.pingPong,"easetype","Spring")); 
    }

    // Update is called once per frame
    void Update()
    {

        // GetMouseButtonDown is true only on the frame the touch begins, so a held touch acts once.
        if (Input.GetMouseButtonDown(0))
        {

            // mousePosition is a Vector3; passing it as a Vector2 drops z, leaving pixels from the
            // bottom-left, the same space GetScreenRect uses.
            loadonclick(Input.mousePosition);

        }
    }

    /// <summary>
    /// The else-if chain means a point inside overlapping rectangles triggers only the first match,
    /// in the order settings, play, store, more games; a point outside all four does nothing.
    /// Rectangles are read at press time, so a button still sliding in is hit where it currently
    /// is.
    /// </summary>
    void loadonclick(Vector2 position)
    {
        if (settingsBtn.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("setting");
        }
        else if (playBtn.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("SelectLevel");
        }
        else if (storebtn.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("store");
        }
        else if (mGamesBtn.GetScreenRect().Contains(position))
        {
            PromiseAdsManager.Instance.ShowMoreGamesNew();
        }
    }
}
