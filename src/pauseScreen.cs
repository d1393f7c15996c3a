/*
 * Pause menu built from named GUITexture objects. Start finds each element, sizes it through
 * guiControl against a 1280x480 reference and positions it by screen width. Update sends each new
 * click or touch to MovementControl, which tests the point against each element's screen
 * rectangle. The matching action resumes play, reloads the level, returns to the menu or opens
 * more games. Resuming means clearing the gamePause flags on JControlledCar and camer and setting
 * Time.timeScale back to 1.
 */
using UnityEngine;

public class pauseScreen : MonoBehaviour {
	
	public static bool comingfromclose=false;
	
	private GUITexture menuBg;
	private GUITexture audioBtn;
	private GUITexture resetBtn;
	private GUITexture homeBtn;
	private GUITexture mGamesBtn;
	private GUITexture closeBtn;
	private GUITexture achivements;
	private GUITexture google;
	private GUITexture noAds;
	
	
	private GUITexture pausetitle;
	
	
	private GUITexture pausetitle1;
	
	public Color selectedOverColor;
	
	public string levelName;
	
	void Start () {
		
		// Cleared whenever Start runs; the close button sets it to true.
		comingfromclose = false;
		
		SmoothFollowCs.savePoint1=false;
		levelName = Application.loadedLevelName;
		resetBtn=GameObject.Find("reset").guiTexture;
		
		
		// buttoncalculations leaves its results in the shared ydashval and zval statics. Each
		// element must therefore be measured right before its own Rect is built, or it takes the
		// previous element's size.
		guiControl.buttoncalculations(resetBtn.pixelInset.width,resetBtn.pixelInset.height,1280f,480f);
		// Both the x and y offsets are fractions of Screen.width, so the layout scales with width
		// only.
		resetBtn.pixelInset = new Rect((Screen.width/6f),(Screen.width/-34f),Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		
		audioBtn=GameObject.Find("mute").guiTexture;
		
		guiControl.buttoncalculations(audioBtn.pixelInset.width,audioBtn.pixelInset.height,1280f,480f);
		// Screen.width/14 is integer division: at 1280 wide it gives 91, not 91.43.
		audioBtn.pixelInset= new Rect((Screen.width/6f),(Screen.width/14),Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		
		
		homeBtn=GameObject.Find("home").guiTexture;
		
		guiControl.buttoncalculations(homeBtn.pixelInset.width,homeBtn.pixelInset.height,1280f,480f);
		homeBtn.pixelInset= new Rect((Screen.width/6f),(Screen.width/6),Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		mGamesBtn=GameObject.Find("Tgame").guiTexture;
		
		guiControl.buttoncalculations(mGamesBtn.pixelInset.width,mGamesBtn.pixelInset.height,1280f,480f);
		mGamesBtn.pixelInset= new Rect((Screen.width/6),(Screen.width/80),Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		closeBtn=GameObject.Find("closebutton").guiTexture;
		guiControl.buttoncalculations(closeBtn.pixelInset.width,closeBtn.pixelInset.height,1280f,480f);
		closeBtn.pixelInset= new Rect((Screen.width/1.45f),(Screen.width/2.8f),Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		pausetitle=GameObject.Find("pausetitle").guiTexture;
		guiControl.buttoncalculations(pausetitle.pixelInset.width,pausetitle.pixelInset.height,1280f,480f);
		pausetitle.pixelInset= new Rect((Screen.width/8),(Screen.width/4),Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		
		pausetitle1=GameObject.Find("pause-1").guiTexture;
		guiControl.buttoncalculations(pausetitle1.pixelInset.width,pausetitle1.pixelInset.height,1280f,480f);
		pausetitle1.pixelInset= new Rect((-Screen.width/45f),(-Screen.width/35f),Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
	}
	
	void Update () {
		// GetMouseButtonDown is true only on the frame the touch begins, so a held touch fires the
		// button action once.
		if(Input.GetMouseButtonDown(0)) {
			MovementControl(Input.mousePosition);
		}
	}
	
	
	
	void MovementControl(Vector2 position) {
		
		// Each test is separate rather than else-if, so a point inside overlapping rectangles runs
		// every matching action.
		if(resetBtn.GetScreenRect().Contains(position)) {
			
			JControlledCar.gamePause = false;
			camer.savePoint1 = false;
			// Reloads the scene name captured in Start, so the level restarts from scratch.
			Application.LoadLevel(levelName);
			camer.gamePause = false;
			Time.timeScale = 1;
		}
		
		if( closeBtn.GetScreenRect().Contains(position)){
			// Deactivating this object stops its Update, so the menu takes no more input until
			// something reactivates it.
			gameObject.SetActive(false);
			JControlledCar.gamePause=false;
			camer.gamePause = false;
			Time.timeScale = 1;
			comingfromclose=true;
		}
		
		if( mGamesBtn.GetScreenRect().Contains(position)){
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		
		if( homeBtn.GetScreenRect().Contains(position)) {
			
			JControlledCar.gamePause = false;
			camer.gamePause = false;
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
		}
		
		
		if(audioBtn.GetScreenRect().Contains(position)) {
			// The audio element only clears the car's pause flag.
			JControlledCar.gamePause=false;
		}
		
	}
	
	
}// End Of Script
