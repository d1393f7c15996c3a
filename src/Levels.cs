/*
 * Runs a level-select screen that shows ten level objects two at a time, plus a separate loading
 * screen. Start finds Level1 to Level10, dims the locked entries with checklocks and shows the
 * first page with checklevels. The next and prev buttons in OnGUI change clickCount, which
 * checklevels maps to the pair of levels kept active while the Levels parent slides sideways.
 * Mouse clicks reach MovementControl, which checks the hit object's name against the
 * LevelsUnlocked count in PlayerPrefs before storing levelname and loading vehicleselection.
 * Loading checks each frame whether its static levelName is fully streamed, then loads it.
 */
using UnityEngine;
using System.Collections;

public class Levels : MonoBehaviour{

	float zval;
	public static int currentlevel = 1;
	float xval;
	float xdashval;
	float ydashval;
	float buttonwidth;
	float buttonheight;
	float pageres;
	float minscreen;


	public bool unlock;
	int levelcompletecheck1;
	float currentClickCount = -1;
	bool clickable = true;
	
	
	GUITexture backBtn,bg,innerbg;
	GameObject levels;
	GUITexture homebtn;
	GameObject lvelbg1,lvelbg2;
	/// <summary>
	/// Start fills this so index i holds the object named "Level" + (i+1). checklevels indexes it
	/// directly, so all ten objects must exist in the scene.
	/// </summary>
	GameObject[] golevels = new GameObject[10];
	GameObject[] levelnames1 = new GameObject[10];
	GameObject levelnames,level1,level2,level3,level4,level5,level6,level7,level8,level9,level10;
	public GameObject title;
	GameObject levelname1, levelname2, levelname3, levelname4, levelname5, levelname6, levelname7, levelname8, levelname9, levelname10;
	/// <summary>
	/// Current page, from 0 to 4. Page k shows golevels[2k] and golevels[2k+1].
	/// </summary>
	int clickCount = 0;
	float increase = 20.0f;

	GameObject[] starAchieved = new GameObject[10];

	public string selectedCar;
	public static string levelname;

	RaycastHit hit = new RaycastHit();
	
	Ray ray = new Ray();
	
	bool Clickbuttons;
	public Color selectedOverColor;
	
	int totallevels = 9;

	float[] num = new float[4];
	private int[] numbers = new int[]{1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 12000, 15000, 20000};

	/// <summary>
	/// With the next three methods this gives xval = w/h, ydashval = pageres/w (minscreen cancels
	/// out) and zval = pageres/h. For w=128, h=64, pageres=1280 and minscreen=480: xval=2,
	/// xdashval=48, ydashval=10, zval=20.
	/// </summary>
	void xfun(float buttonwidth,float buttonheight){
		xval = buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval = buttonwidth*minscreen/pageres;	
	}
	void ydashfun(float minscreen,float xdashval){
		ydashval = minscreen/xdashval;
    }
    void zfun()
    {
		zval = xval * ydashval;
	}
	/// <summary>
	/// The order matters: ydashfun reads xdashval and zfun reads xval and ydashval, so each value
	/// must be set by an earlier call.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
    {
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}

    private void Start()
    {  
        // The title slides in from y=35 while input stays off for 0.3 seconds, until enablebuttons
        // runs.
        iTween.MoveFrom(title, iTween.Hash("y", 35f, "time", 0.5f));
        Clickbuttons = false;
        Invoke("enablebuttons", 0.3f);

        homebtn = GameObject.Find("home").guiTexture;
        // Sizes the home button from guiControl's ydashval and zval, which are computed against a
        // 1280 by 480 reference with the button's own inset width and height as inputs. The
        // texture's authored size therefore sets its on-screen size.
        guiControl.buttoncalculations(homebtn.pixelInset.width,homebtn.pixelInset.height,1280,480);
        homebtn.pixelInset = new Rect(0,0, Screen.width / guiControl.ydashval , Screen.width / guiControl.zval);
		levels = GameObject.Find ("Levels");
		
	    for(int i = 1;i < 11; i++) {
	    	golevels[i-1] = GameObject.Find("Level" + i);
	    }
	    // checklocks runs while clickCount is still 0, and its Level 2 check depends on that.
	    checklocks();
	    checklevels();

    }


    #region Movement handling
    void enablebuttons()
    {
        Clickbuttons = true;
    }
    void Update() 
	{

        // GetMouseButton is true on every frame the button is held, so MovementControl can run
        // many times during one press.
        if (Input.GetMouseButton(0) && Clickbuttons)
        {
            MovementControl(Input.mousePosition);
        }
    }
    #endregion

    void loadGame(string levelName) {
    	// This is static so the chosen name survives the scene change for the next scene to read.
    	levelname = levelName;
    	Application.LoadLevel("vehicleselection");
	}

	void MovementControl(Vector2 position)
	{        
		// The ray uses the current mouse position. The home button test below uses the position
		// argument, and Update passes the same value.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
        // Level1 is always selectable, and LevelN needs LevelsUnlocked of at least N. GetInt
        // returns 0 when the key was never saved, so with no saved value only Level1 loads.
        if (Physics.Raycast(ray,out hit))
        {
            if (hit.transform.name == "Level1")
            {
                loadGame("Level1");
            }
            if (hit.transform.name == "Level2" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 2)
            {
                loadGame("Level2");
            }
            if (hit.transform.name == "Level3" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 3)
            {
                loadGame("Level3");
            }
            if (hit.transform.name == "Level4" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 4)
            {
                loadGame("Level4");
            }
            if (hit.transform.name == "Level5" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 5)
            {
                loadGame("Level5");
            }
            if (hit.transform.name == "Level6" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 6)
            {
                loadGame("Level6");
            }
            if (hit.transform.name == "Level7" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 7)
            {
                loadGame("Level7");
            }
            if (hit.transform.name == "Level8" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 8)
            {
                loadGame("Level8");
            }
            if (hit.transform.name == "Level9" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 9)
            {
                loadGame("Level9");
            }
            if (hit.transform.name == "Level10" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 10)
            {
                loadGame("Level10");
            }
        }

    

		
		// This check runs whether or not the ray hit anything, and it works in GUI screen space
		// rather than through physics.
		if (homebtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
		
	}
	
	void checklocks()
	{
		
		// First dims Levels 2 to 10 to 20% alpha, then raises each one back to full opacity once
		// LevelsUnlocked reaches its number. For example, LevelsUnlocked 4 leaves lvl2 to lvl4
		// opaque and lvl5 to lvl10 dimmed.
		iTween.FadeTo(lvl2, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl3, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl4, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl5, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl6, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl7, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl8, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl9, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		iTween.FadeTo(lvl10, iTween.Hash("alpha", 0.2, "time", 0.1 ));
		
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 2 && clickCount == 0)
		{
			iTween.FadeTo(lvl2, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 3)
		{
			iTween.FadeTo(lvl3, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 4)
		{
			
			iTween.FadeTo(lvl4, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 5)
		{
			
			iTween.FadeTo(lvl5, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 6)
		{
			
			iTween.FadeTo(lvl6, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 7)
		{
			
			iTween.FadeTo(lvl7, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 8)
		{
			
			iTween.FadeTo(lvl8, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 9)
		{
			
			iTween.FadeTo(lvl9, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 10)
		{
			
			iTween.FadeTo(lvl10, iTween.Hash("alpha", 1, "time", 0.1 ));
		}
		
	}
	
	void OnGUI()
	{
		
		
		// clickCount only ranges from 0 to 4, so next is shown only on pages 0 to 3.
		if(clickCount < totallevels-1 && clickCount != 4)
		{
			if(GUI.Button(new Rect(Screen.width/1.1f, Screen.height /1.65f,Screen.width/15,Screen.width/19),string.Empty, next) && clickable)
			{
				if(clickCount < 4)
				{
					clickCount++;
					
					checklevels();
					// Shifts the level row 50 units left so the new pair slides into view. prev
					// shifts it 50 units right.
					iTween.MoveTo(levels, iTween.Hash("x", levels.transform.position.x-50, "time", 0.2));
				}
				// Blocks both arrows until makebuttonWork re-enables them 0.5 seconds later. A
				// press therefore cannot start another move while the 0.2-second tween is still
				// running.
				clickable = false;
				
				StartCoroutine("makebuttonWork");
			}
		}
		if(clickCount > 0)
		{
			if(GUI.Button(new Rect(Screen.width/36f, Screen.height /1.65f,Screen.width/15,Screen.width/19),string.Empty, prev) && clickable)
			{
				clickCount--;
				checklevels();
				iTween.MoveTo(levels, iTween.Hash("x", levels.transform.position.x+50, "time", 0.2));
				
				clickable = false;
				StartCoroutine("makebuttonWork");
			}
		}
	}
	
	IEnumerator makebuttonWork()
	{
		yield return new WaitForSeconds(0.5f);
		clickable = true;
	}
	
	void checklevels()
	{
		Debug.Log("unlocked  " + PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		
		// Each branch activates the current pair and deactivates the other eight, so only two
		// level objects are active at a time. For example, clickCount 2 shows Level5 and Level6.
		if(clickCount == 0)
		{
			golevels[0].gameObject.SetActive(true);
			golevels[1].gameObject.SetActive(true);
			
			golevels[2].gameObject.SetActive(false);
			golevels[3].gameObject.SetActive(false);
			golevels[4].gameObject.SetActive(false);
			golevels[5].gameObject.SetActive(false);
			golevels[6].gameObject.SetActive(false);
			golevels[7].gameObject.SetActive(false);
			golevels[8].gameObject.SetActive(false);
			golevels[9].gameObject.SetActive(false);
		}
		
		if(clickCount == 1)
		{
			golevels[2].gameObject.SetActive(true);
			golevels[3].gameObject.SetActive(true);
			
			golevels[0].gameObject.SetActive(false);
			golevels[1].gameObject.SetActive(false);
			
			golevels[5].gameObject.SetActive(false);
			golevels[6].gameObject.SetActive(false);
			golevels[7].gameObject.SetActive(false);
			golevels[8].gameObject.SetActive(false);
			golevels[9].gameObject.SetActive(false);
			golevels[4].gameObject.SetActive(false);
		}
		
		if(clickCount == 2)
		{
			golevels[4].gameObject.SetActive(true);
			golevels[5].gameObject.SetActive(true);
			
			golevels[3].gameObject.SetActive(false);
			golevels[2].gameObject.SetActive(false);
			golevels[1].gameObject.SetActive(false);
			
			
			golevels[6].gameObject.SetActive(false);
			golevels[7].gameObject.SetActive(false);
			golevels[8].gameObject.SetActive(false);
			golevels[9].gameObject.SetActive(false);
			golevels[0].gameObject.SetActive(false);
		}
		
		if(clickCount == 3)
		{
			golevels[6].gameObject.SetActive(true);
			golevels[7].gameObject.SetActive(true);
			
			golevels[3].gameObject.SetActive(false);
			golevels[4].gameObject.SetActive(false);
			golevels[5].gameObject.SetActive(false);
			golevels[8].gameObject.SetActive(false);
			golevels[1].gameObject.SetActive(false);
			
			golevels[2].gameObject.SetActive(false);
			golevels[9].gameObject.SetActive(false);
			golevels[0].gameObject.SetActive(false);
		}
		
		if(clickCount == 4)
		{
			golevels[8].gameObject.SetActive(true);
			golevels[9].gameObject.SetActive(true);
			
			golevels[3].gameObject.SetActive(false);
			golevels[4].gameObject.SetActive(false);
			golevels[5].gameObject.SetActive(false);
			golevels[6].gameObject.SetActive(false);
			golevels[7].gameObject.SetActive(false);
			
			golevels[0].gameObject.SetActive(false);
			golevels[1].gameObject.SetActive(false);
			golevels[2].gameObject.SetActive(false);
		}
		
	}

	/// <summary>
	/// These are the fade targets for checklocks. Level1 has no entry because it is never dimmed.
	/// </summary>
	public GameObject lvl2;
	public GameObject lvl3;
	public GameObject lvl4;
	public GameObject lvl5;
	public GameObject lvl6;
	public GameObject lvl7;
	public GameObject lvl8;
	public GameObject lvl9;
	public GameObject lvl10;

	public GUIStyle prev;
	public GUIStyle next;
	
}

/// <summary>
/// Shows a loading screen: it sizes its art, then polls the streaming progress of levelName.
/// </summary>
public class Loading : MonoBehaviour {
	/// <summary>
	/// This is static, so code that sets it before this scene loads chooses the destination. If it
	/// is never set, the scene goes to Menu.
	/// </summary>
	public static string levelName = "Menu";
	
	GUITexture vehicle,fire,loadTexture;
	
	public GUIText loadtext;
	
	void Start () {
		
		
		// The offset and font size follow the screen size, so the text keeps its proportion across
		// resolutions.
		loadtext.pixelOffset = new Vector2(Screen.width/14, -Screen.height/60f);
		
		loadtext.fontSize = Screen.width/25;
		loadtext.text = "Loading....";
		
		
		vehicle = GameObject.Find("vehicle").guiTexture;
		guiControl.buttoncalculations(vehicle.pixelInset.width,vehicle.pixelInset.height,1280,480);
		vehicle.pixelInset = new Rect(0f,0f, Screen.width / guiControl.ydashval , Screen.width / guiControl.zval);
		
		fire = GameObject.Find("fire").guiTexture;
		guiControl.buttoncalculations(fire.pixelInset.width,fire.pixelInset.height,1280,480);
		fire.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval , Screen.width / guiControl.zval);
		
		loadTexture = GameObject.Find("Loading").guiTexture;
		// Stretched to cover the whole screen as the backdrop.
		loadTexture.pixelInset = new Rect(0f,0f, Screen.width,Screen.height);	
	}
	
	void Update () {

		// Polled every frame. Progress reaches 1 only when the target scene is fully available,
		// and LoadLevel is called then.
		if (Application.GetStreamProgressForLevel(levelName) == 1f)
		{
			Application.LoadLevel(levelName);
			
		}
	}
	
}
