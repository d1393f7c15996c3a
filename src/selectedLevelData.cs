/*
 * Level selection screen. checkLevelStatus runs in Start and again every frame, reading the
 * LevelsUnlocked count from PlayerPrefs. It shows the lock on each level from 2 to 10 whose number
 * is above that count. On a new click, Update casts a ray from the main camera. When the ray hits
 * a level object whose lock is found and hidden, Update sets Loading.levelName to that level's
 * scene and loads the loading scene.
 */
using UnityEngine;

public class selectedLevelData : MonoBehaviour {

	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();

	public static string selectedlevel;

	private GameObject lockTex2;
	private GameObject lockTex3;
	private GameObject lockTex4;
	private GameObject lockTex5;
	private GameObject lockTex6;
	private GameObject lockTex7;
	private GameObject lockTex8;
	private GameObject lockTex9;
	private GameObject lockTex10;
	
	void Start () {
		
		checkLevelStatus();

	}
	
	void Update () {
		
		// Rerun each frame so a change to the saved count takes effect without reloading the
		// screen.
		checkLevelStatus();
		
		if(Input.GetMouseButtonDown(0)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray, out hit, 100))
			{
				// Level 1 has no lock and is always playable.
				if(hit.transform.name == "level1"){
					Loading.levelName="MR3DLevel-1";
					Application.LoadLevel("LoadingScene");
				}
				
				// The implicit GameObject bool is false for a missing lock, so a level whose lock
				// was never found cannot be started.
				if(hit.transform.name == "level2" && (lockTex2 && !lockTex2.activeInHierarchy)){
					Loading.levelName="MR3DLevel-2";
					Application.LoadLevel("LoadingScene");
				}
				
				if(hit.transform.name == "level3" && (lockTex3 && !lockTex3.activeInHierarchy)){
					Loading.levelName="MR3DLevel-3";
					Application.LoadLevel("LoadingScene");
				}
				
				if(hit.transform.name == "level4" && (lockTex4 && !lockTex4.activeInHierarchy)){
					Loading.levelName="MR3DLevel-4";
					Application.LoadLevel("LoadingScene");
				}
				
				if(hit.transform.name == "level5" &&(lockTex5 && !lockTex5.activeInHierarchy)){
					Loading.levelName="MR3DLevel-5";
					Application.LoadLevel("LoadingScene");
				}
				
				if(hit.transform.name == "level6" && (lockTex6 && !lockTex6.activeInHierarchy)){
					Loading.levelName="MR3DLevel-6";
					Application.LoadLevel("LoadingScene");
				}
				
				if(hit.transform.name == "level7" && (lockTex7 && !lockTex7.activeInHierarchy)){
					Loading.levelName="MR3DLevel-7";
					Application.LoadLevel("LoadingScene");
				}
				
				if(hit.transform.name == "level8" && (lockTex8 && !lockTex8.activeInHierarchy)){
					Loading.levelName="MR3DLevel-8";
					Application.LoadLevel("LoadingScene");
				}
				
				if(hit.transform.name == "level9" && (lockTex9 && !lockTex9.activeInHierarchy)){
					Loading.levelName="MR3DLevel-9";
					Application.LoadLevel("LoadingScene");
				}
				if(hit.transform.name == "level10" && (lockTex10 && !lockTex10.activeInHierarchy)){
					Loading.levelName="MR3DLevel-10";
					Application.LoadLevel("LoadingScene");
				}
			}
		}

	}

	void checkLevelStatus(){

		// GetInt returns 0 when the key is absent, which leaves every lock shown. With a count of
		// 4, locks 2 to 4 are hidden and 5 to 10 stay shown.
		int levelsUnlocked = PlayerPrefs.GetInt(GameEnums.LevelsUnlocked);

		// Each lock is looked up only while its field is null. GameObject.Find skips inactive
		// objects, so the reference has to be cached while the lock is still active. Later frames
		// reuse the cached reference to show or hide the lock.
		if(lockTex2 == null) lockTex2 = GameObject.Find("lock2");
		if(levelsUnlocked>=2){
			lockTex2.SetActive(false);
		}else{
			lockTex2.SetActive(true);
		}
		
		if(lockTex3 == null) lockTex3 = GameObject.Find("lock3");
		if(levelsUnlocked>=3){
			lockTex3.SetActive(false);
		}else{
			lockTex3.SetActive(true);
		}

		if(lockTex4 == null) lockTex4 = GameObject.Find("lock4");
		if(levelsUnlocked>=4){
			lockTex4.SetActive(false);
		}else{
			lockTex4.SetActive(true);
		}

		if(lockTex5 == null) lockTex5 = GameObject.Find("lock5");
		if(levelsUnlocked>=5){
			lockTex5.SetActive(false);
		}else{
			lockTex5.SetActive(true);
		}

		if(lockTex6 == null) lockTex6 = GameObject.Find("lock6");
		if(levelsUnlocked>=6){
			lockTex6.SetActive(false);
		}else{
			lockTex6.SetActive(true);
		}

		if(lockTex7 == null) lockTex7 = GameObject.Find("lock7");
		if(levelsUnlocked>=7){
			lockTex7.SetActive(false);
		}else{
			lockTex7.SetActive(true);
		}

		if(lockTex8 == null) lockTex8 = GameObject.Find("lock8");
		if(levelsUnlocked>=8){
			lockTex8.SetActive(false);
		}else{
			lockTex8.SetActive(true);
		}

		if(lockTex9 == null) lockTex9 = GameObject.Find("lock9");
		if(levelsUnlocked>=9){
			lockTex9.SetActive(false);
		}else{
			lockTex9.SetActive(true);
		}

		if(lockTex10 == null) lockTex10 = GameObject.Find("lock10");
		if(levelsUnlocked>=10){
			lockTex10.SetActive(false);
		}else{
			lockTex10.SetActive(true);
		}
	}
	
}// End Of Script
