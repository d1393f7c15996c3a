/*
 * Builds a main menu whose textures are sized as fractions of the screen width, then fades, scales
 * and moves the title and buttons in over the first few seconds. Update calls MovementControl on
 * every frame a press is held, so the same point is tested repeatedly. MovementControl checks each
 * button independently; play stores its target scene name before loading the loading scene, and
 * settings and the rate-us texture load their scenes directly.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{

    GUITexture menuBg;
    GUITexture title;
    GUITexture playBtn;
    GUITexture settingsBtn;
    GUITexture mGamesBtn;
    GUITexture lBoard;
    GUITexture achivements;
    GUITexture google;
    GUITexture noAds;
    GUITexture rateUs;
    GUITexture promoAd;
    GUITexture promoClose;
    GUITexture buyPro;
    GUITexture notSignedIn;
    public Texture2D GsignedIn;
    Vector3 _playPos = new Vector3(0.1775422f, 0.27f, 1.0f);
    Vector3 _titlePos = new Vector3(0.09f, 0.58f, 1.0f);
    Vector3 _settingsPos = new Vector3(0.28f, 0.12f, 0);
    Vector3 _mGamesPos = new Vector3(0.095f, 0.12f, 0);
    Vector3 _achivementsPos = new Vector3(0.78f, 0.12f, 1f);
    Vector3 _lBoardsPos = new Vector3(0.88f, 0.12f, 1f);
    Vector3 _googlePos = new Vector3(0.76f, 0.28f, 1f);
    bool promoClosed = false;

    public Color selectedOverColor;

    public string Url;

    // Use this for initialization
    void Start()
    {
        menuBg = GameObject.Find("MenuBg").guiTexture;
        menuBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        playBtn = GameObject.Find("PlayBtn").guiTexture;
        // Screen.width / 6 is integer division, so a 1000-pixel-wide screen gives
        // 166, not 166.67.
        playBtn.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 12);

        settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
        settingsBtn.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 19);

        mGamesBtn = GameObject.Find("MGames").guiTexture;
        mGamesBtn.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 19);

        title = GameObject.Find("Title").guiTexture;
        // Title sizes use float division, so they keep fractions that the integer-divided button
        // sizes drop.
        title.pixelInset = new Rect(0f, 0f, Screen.width / 3f, Screen.width / 5f);

        lBoard = GameObject.Find("LBoard").guiTexture;
        lBoard.pixelInset = new Rect(0f, 0f, Screen.width / 13, Screen.width / 15);

        achivements = GameObject.Find("Achivements").guiTexture;
        achivements.pixelInset = new Rect(0f, 0f, Screen.width / 13, Screen.width / 15);

        google = GameObject.Find("Google").guiTexture;
        google.pixelInset = new Rect(0f, 0f, Screen.width / 5, Screen.width / 22);

        noAds = GameObject.Find("store").guiTexture;
        // The store texture is a square of side Screen.width / 6.5 in the top-right corner: on a
        // 1300 by 800 screen the side is 200, so x is 1100 and y is 600.
        noAds.pixelInset = new Rect(Screen.width - Screen.width / 6.5f, Screen.height - Screen.width / 6.5f, Screen.width / 6.5f, Screen.width / 6.5f);

        rateUs = GameObject.Find("Rateus").guiTexture;
        rateUs.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 19);

        buyPro = GameObject.Find("buyPro").guiTexture;
        buyPro.pixelInset = new Rect(0f, 0f, Screen.width / 7, Screen.width / 9);

        notSignedIn = GameObject.Find("NotSignedIn").guiTexture;
        notSignedIn.pixelInset = new Rect(0f, 0f, Screen.width / 35, Screen.width / 15);

        promoAd = GameObject.Find("promo").guiTexture;
        promoAd.pixelInset = new Rect(0f, 0f, Screen.width / 1.5f, Screen.width / 3);

        promoClose = GameObject.Find("promoClose").guiTexture;
        promoClose.pixelInset = new Rect(0f, 0f, Screen.width / 20, Screen.width / 20);
        // The close button starts inactive and is not drawn.
        promoClose.gameObject.SetActive(false);
        iTween.FadeTo(menuBg.gameObject, iTween.Hash("alpha", 1, "time", 0.5f,
          "delay", 0, "easetype", "easeincubic"));

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1f,
         "delay", 0.2, "easetype", "easeincubic"));

        // The title's scale, move and fade start together; only y is moved, so it keeps its scene
        // x.
        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1f,
            "y", 0.1f, "time", 1, "delay", 0, "easetype", "easeOutElastic"));

        iTween.MoveTo(title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1,

            "delay", 0, "easetype", "easeOutElastic"));

        // Play, settings and more games move only in y after a one-second delay, keeping their
        // scene x values.
        iTween.MoveTo(playBtn.gameObject, iTween.Hash("y", _playPos.y,
           "time", 0.5,
            "delay", 1, "easetype", "easeOutQuint"));

        iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("y", _settingsPos.y,
            "time", 0.5, "delay", 1, "easetype", "EaseInOutElastic"));

        iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash("y", _mGamesPos.y,
            "time", 0.8, "delay", 1, "easetype", "EaseInOutElastic"));

        iTween.MoveTo(lBoard.gameObject, iTween.Hash("x", _lBoardsPos.x,
            "y", _lBoardsPos.y, "time", 1, "delay", 1.8, "easetype", "EaseInOutElastic"));

        iTween.MoveTo(achivements.gameObject, iTween.Hash("x", _achivementsPos.x,
           "y", _achivementsPos.y, "time", 1.2, "delay", 1.8, "easetype", "EaseInOutElastic"));

        iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlePos.x,
           "y", _googlePos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutBack"));

        // Two fades are queued on notSignedIn, in from 1.8 to 2.8 seconds and out from 5 to 6, so
        // it is fully visible for about two seconds.
        iTween.FadeTo(notSignedIn.gameObject, iTween.Hash("alpha", 1, "time", 1,
            "delay", 1.8, "easetype", "easeInOutCirc"));

        iTween.FadeTo(notSignedIn.gameObject, iTween.Hash("alpha", 0, "time", 1,
            "delay", 5, "easetype", "easeInOutCirc"));


        iTween.FadeTo(google.gameObject, iTween.Hash("alpha", 1, "time", 0.5,
           "delay", 1.5, "easetype", "easeInOutCirc"));

        iTween.FadeTo(rateUs.gameObject, iTween.Hash("alpha", 1,
           "time", 0.5, "delay", 1.5, "easetype", "easeInOutCirc"));

        iTween.FadeTo(noAds.gameObject, iTween.Hash("alpha", 1,
           "time", 0.5, "delay", 2.3, "easetype", "easeincubic"));

        iTween.FadeTo(buyPro.gameObject, iTween.Hash("alpha", 1,
           "time", 0.5, "delay", 2.3, "easetype", "easeincubic"));
    }

    // Update is called once per frame
    void Update()
    {
     
        // GetMouseButton is true on every frame of a held press, so the hit tests repeat each
        // frame until a scene load takes over.
        if (Input.GetMouseButton(0))
        {

            MovementControl(Input.mousePosition);

        }

    }

    void MovementControl(Vector2 position)
    {
        // Each check is a separate if, so a point inside overlapping rectangles runs every
        // matching branch in turn.
        if (playBtn.GetScreenRect().Contains(position))
        {
            playBtn.color = selectedOverColor;
            // levelName is a static field, so the value set here outlives the change to
            // LoadingScene; it has to be set before LoadLevel.
            Loading.levelName = "bikeselection";
            Application.LoadLevel("LoadingScene");

        }
        if (settingsBtn.GetScreenRect().Contains(position))
        {
            // The pressed button is tinted with selectedOverColor before the scene changes.
            settingsBtn.color = selectedOverColor;
            Application.LoadLevel("settings");

        }
        if (mGamesBtn.GetScreenRect().Contains(position))
        {
        }
        if (google.GetScreenRect().Contains(position))
        {
        }
        if (rateUs.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Store");
        }
        if (achivements.GetScreenRect().Contains(position))
        {
        }
        if (lBoard.GetScreenRect().Contains(position))
        {
        }
        if (noAds.GetScreenRect().Contains(position))
        {
        }
        if (buyPro.GetScreenRect().Contains(position))
        {
        }
    }
    
}
