/*
 * Watches for the rider being hit from above. While the level is still running, each frame casts a
 * short upward ray from a point beside the object. On a hit it turns the rider model into a
 * falling physics body, stops the flip effect and starts a two-second countdown that reloads the
 * level.
 */
using UnityEngine;
using System.Collections;

public class playerColDetect : MonoBehaviour {

	private GameObject playerAnim;
	private bool showButons = false;
	private bool levelFailedAlready;
	bool levelnotFailed=true;
	bool tempLevelFailed;
	float count=2;
		public string levelName;

	/// <summary>
	/// Subtracted in world space, so the probe always sits 1 unit toward negative x whatever the
	/// object's rotation.
	/// </summary>
	private Vector3 probeOffset = new Vector3(1f,0,0);


	// Use this for initialization
	void	Start () {

		playerAnim=GameObject.Find("charwithanimray");
		levelName = camer.LevelName;

	}

	void OnTriggerEnter(Collider col){
		
	}

	void OnCollisionEnter(Collision colls){

	}
	
	// Update is called once per frame
	void Update () {

		Vector3 eFront;
		Vector3 eFront1 = transform.position;
		Vector3 eFront2 = transform.position;

		eFront = transform.position - probeOffset;
		eFront1.x += 0.01f;
		eFront2.x -= 1.5f;
		if(levelnotFailed)
		{
			Debug.DrawRay(eFront,transform.up,Color.green);
			RaycastHit hit;
			// The cast reaches 1 unit; the 5 scale changes only the length of the direction
			// vector, not the reach.
			if(Physics.Raycast(eFront,transform.up *5f,out hit,1f)){
				Debug.DrawRay(transform.position,transform.forward,Color.red);
				playerAnim.AddComponent<Rigidbody>();
				playerAnim.animation.Play("CharAnim_Falling");
				playerAnim.rigidbody.AddExplosionForce(10f,transform.position,10f);
				playerAnim.transform.parent = null;
				if(JControlledCar.flipEffect.particleSystem.isPlaying)
				{
					JControlledCar.flipEffect.SetActive(false);
					JControlledCar.flipEffect.particleSystem.Stop();
					JControlledCar.FlipText.text = string.Empty;
				}
				tempLevelFailed=true;
				// Clearing levelnotFailed stops the probes, so the Rigidbody is added and the
				// animation started only once.
				levelnotFailed=false;
				
			}

			Debug.DrawRay(eFront1,transform.up,Color.green);
			if(Physics.Raycast(eFront1,transform.up,out hit,1f)){

			}

			Debug.DrawRay(eFront2,transform.up,Color.green);
			if(Physics.Raycast(eFront2,transform.up,out hit,1f)){
				
			}
		}

		if(tempLevelFailed)
		{
			// Uses scaled time, so a zero Time.timeScale halts the countdown. Starting from 2 at
			// 60 frames a second, it reaches zero after about 120 frames.
			count -= Time.deltaTime;
			if(count <= 0)
			{
				levelFailedAlready=true;
				Application.LoadLevel(levelName);
			}
		}
	}
	private void WaitForLevelFail()
	{
		count -= Time.deltaTime;
		if(count <= 0)
		{
			levelFailedAlready=true;
			Application.LoadLevel(levelName);
		}
	}
	/// <summary>
	/// Coroutine form of the same two-second wait followed by a reload.
	/// </summary>
	IEnumerator MyMethod() {
		yield return new WaitForSeconds(2);
		levelFailedAlready=true;
		Application.LoadLevel(levelName);
	}
	void OnGUI(){
			if(showButons){
		if(GUI.Button(new Rect(Screen.width/2,Screen.height/2,100,50),"Replay")){
				showButons = false;
				Application.LoadLevel(levelName);
				Time.timeScale = 1;
			}
		}
	}
}
