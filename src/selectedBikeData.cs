/*
 * Bike selection screen. Start stores the instance, finds the share button and runs
 * checkBikesLockStatus, which hides every play button and then sets the lock or play state of
 * bikes 2 to 5 from PlayerPrefs flags. On each new click, Update casts a ray from the main camera.
 * When the ray hits an unlocked bike by its object name, Update stores the matching player bike
 * name in the static selectedbike and loads the next scene.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour {

	public static string selectedbike;

	private static GameObject fbShareButton;

	private GameObject fiveUnlock;
	private GameObject sevenUnlock;
	private GameObject eightUnlock;
	private GameObject nineUnlock;
	private int bikesUnlocked;
	public static bool cameFromLevelCompeter;

	public static selectedBikeData mee;

	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();

	private GameObject lockTex2;
	private GameObject lockTex3;
	private GameObject lockTex4;
	private GameObject lockTex5;
	private GameObject lockTex6;

	/// <summary>
	/// Static so the static unlockShareBike can show it. It is only set after checkBikesLockStatus
	/// has run.
	/// </summary>
	private static GameObject playBtn2;
	private GameObject playBtn3;
	private GameObject playBtn4;
	private GameObject playBtn5;
	private GameObject playBtn6;
	
	void Start () {
		mee = this;

		fbShareButton = GameObject.Find("FbSharetoUnlock");

		checkBikesLockStatus();
	}

	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100))
			{
				if(hit.transform.name == "bike1"){
					selectedbike="Playerbike1";
					goToOtherLevel();
				}
				if(hit.transform.name == "bike2"){
					// GameObject.Find skips inactive objects, so a lock2 that was already hidden
					// is not found, and the null case counts as unlocked.
					if(lockTex2 == null || (lockTex2 && !lockTex2.activeInHierarchy)){
						selectedbike="Playerbike2";
						goToOtherLevel();

					}
				}
				if(hit.transform.name == "bike3" && !lockTex3.activeInHierarchy){
					selectedbike="Playerbike3";
					goToOtherLevel();
				}
				if(hit.transform.name == "bike4" && !lockTex4.activeInHierarchy){
					selectedbike="Playerbike4";
					goToOtherLevel();
				}
				if(hit.transform.name == "bike5" && !lockTex5.activeInHierarchy){
					selectedbike="Playerbike5";
					goToOtherLevel();
				}
				if(hit.transform.name == "bike6" && !lockTex6.activeInHierarchy){
					selectedbike="Playerbike6";
					goToOtherLevel();
				}

				if(hit.transform.name == "FbSharetoUnlock"){
				}
			}
		}
	}
	
	private void goToOtherLevel()
	{
		// The flag is static and outlives scene loads, so it is cleared here to send the next pick
		// back to level selection.
		if(cameFromLevelCompeter)
		{
			Application.LoadLevel(textureAllign1.nextLevel);
			cameFromLevelCompeter = false;
		}
		else
			Application.LoadLevel("StuntLevelselection");
	}

	public void checkBikesLockStatus()
	{
		fiveUnlock = GameObject.Find("5Unlock");
		sevenUnlock = GameObject.Find("7Unlock");
		eightUnlock = GameObject.Find("8Unlock");
		nineUnlock = GameObject.Find("9Unlock");


		lockTex2 = GameObject.Find("lock2");
		playBtn2 = GameObject.Find("play2");
		playBtn3 = GameObject.Find("play3");
		playBtn4 = GameObject.Find("play4");
		playBtn5 = GameObject.Find("play5");
		playBtn6 = GameObject.Find("play6");

		// All play buttons start hidden. Each is shown below only when its bike's flag reads
		// exactly "true".
		playBtn2.SetActive(false);
		playBtn3.SetActive(false);
		playBtn4.SetActive(false);
		playBtn5.SetActive(false);
		playBtn6.SetActive(false);

		// Bike 2 also needs the share button to exist in the scene.
		if(PlayerPrefs.GetString(GameEnums.Bike2UnLocked) == "true" && lockTex2 && fbShareButton){
			lockTex2.SetActive(false);
			playBtn2.SetActive(true);
		}

		lockTex3 = GameObject.Find("lock3");
		if(PlayerPrefs.GetString(GameEnums.Bike3UnLocked) == "true" && lockTex3){
			lockTex3.SetActive(false);
			playBtn3.SetActive(true);
			// Unlocking bikes 3, 4 and 5 also hides the 5Unlock, 7Unlock and 8Unlock objects
			// respectively.
			fiveUnlock.SetActive(false);
		}

		lockTex4 = GameObject.Find("lock4");
		if(PlayerPrefs.GetString(GameEnums.Bike4UnLocked) == "true" && lockTex4){
			lockTex4.SetActive(false);
			playBtn4.SetActive(true);
			sevenUnlock.SetActive(false);
		}

		lockTex5 = GameObject.Find("lock5");
		if(PlayerPrefs.GetString(GameEnums.Bike5UnLocked) == "true" && lockTex5){
			lockTex5.SetActive(false);
			playBtn5.SetActive(true);
			eightUnlock.SetActive(false);
		}

		// No flag is checked for bike 6, so it is selectable only if lock6 is already inactive.
		lockTex6 = GameObject.Find("lock6");

	}

	public static void unlockShareBike(){

		// Looks lock2 up by name again, which finds it only while it is still active.
		GameObject.Find("lock2").SetActive(false);
		playBtn2.SetActive(true);
	}
	
}// End Of Script
