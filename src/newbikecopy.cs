/*
 * Drives a two-wheeled vehicle with Unity wheel colliders. Update picks a gear, then sets motor
 * and brake torque on both wheels from the vertical input axis, and the Accelarate and Brake flags
 * set by OnGUI override that axis. FixedUpdate adds rotation torque from the keys while either
 * wheel is off the ground. It also places and spins each wheel mesh from a downward raycast and
 * the collider's rpm, and sets the static isair flag that other scripts can read.
 */
using UnityEngine;

public class newbikecopy : MonoBehaviour {

	public Transform CoM;

	float MaxSpeed=50.0f;
	float CurSpeed;
	float MinSpeed;
	int CurGear;

	public WheelCollider WheelF;
	public WheelCollider WheelR;
	public Transform WFmesh, WRmesh;

	/// <summary>
	/// Gear ratios indexed by currentgear. Motor torque is engtorque divided by the ratio, so index
	/// 0 (2.70) gives 15/2.70 ≈ 5.56 at full input and index 6 (0.63) gives about 23.8.
	/// </summary>
	float[] Gears = {2.70f,1.88f,2.20f,1.44f,1.11f,0.93f,0.63f};
	float Torque=30.0f;
	float MaxTorque=30.0f;
	float Freno=-20.0f;
	float SteerAngle=0.0f;
	float RotVal1=0.0f;
	float RotVal2=0.0f;
	public float engrpm;
	float engtorque=15.0f;
	
	bool accelarate = false;
	bool brake = false;
	
	float mass=1600f;



	public static bool isair;

	void Start () {
		// centerOfMass is in the rigidbody's local space, so CoM's localPosition only matches it
		// when CoM is a direct child of this object.
		rigidbody.centerOfMass=CoM.localPosition;
	}

	int appropriategear=0;
	public int currentgear=0;
	
	void Update () {

		// Adds an extra downward force of 1600 times gravity once per rendered frame. The amount
		// comes from the mass field, not from the rigidbody's own mass.
		rigidbody.AddForce(mass*Physics.gravity);
		shiftgears();
		// Axis torque is written first so the button branches below can overwrite it in the same
		// frame.
		WheelR.motorTorque=((engtorque/Gears[currentgear]) * Input.GetAxis("Vertical"));
		WheelF.motorTorque=((engtorque/Gears[currentgear]) * Input.GetAxis("Vertical"));

		// One tap of Accelarate keeps full forward torque on until Brake clears it.
		if(accelarate && !brake){
			
			WheelF.motorTorque=((engtorque/Gears[currentgear]) * 1);
			WheelR.motorTorque=((engtorque/Gears[currentgear]) * 1);
			WheelR.brakeTorque=0;
		}
		if(brake){
			
			WheelF.motorTorque=(0);
			WheelR.motorTorque=(0);
			// Only the rear wheel brakes, with 1600/2 = 800.
			WheelR.brakeTorque=(mass/2);
			// The brake flag is cleared straight away, but the brake torque stays on until
			// Accelarate is tapped again.
			brake = false;
			accelarate = false;
		}

		if(Torque<MaxTorque){
		}
	}
	
	void FixedUpdate () {
		if(CurSpeed>MaxSpeed && WheelF.isGrounded){
		}else if(CurSpeed>MaxSpeed && !WheelF.isGrounded){
		}
		if(WheelF.isGrounded && WheelR.isGrounded){
		}else{
			// Reached when at least one wheel is airborne. Vector3.left*(-100) equals
			// Vector3.right*100, so W and S apply the same torque and the sign of the vertical
			// axis alone sets the pitch direction. D and A likewise both resolve to
			// Vector3.back*550 times the horizontal axis.
			if(Input.GetKey (KeyCode.W)){
				rigidbody.AddRelativeTorque (Vector3.right*100 * Input.GetAxis("Vertical"));
			}
			if(Input.GetKey (KeyCode.S)){
				rigidbody.AddRelativeTorque (Vector3.left*(-100) * Input.GetAxis("Vertical"));
			}
			if(Input.GetKey (KeyCode.D)){
				rigidbody.AddRelativeTorque (Vector3.back*550 * Input.GetAxis("Horizontal"));
				
			}
			if(Input.GetKey (KeyCode.A)){
				rigidbody.AddRelativeTorque (Vector3.forward*(-550) * Input.GetAxis("Horizontal"));
				
			}


		}


		WheelHit hit;

			
		RaycastHit Whit;
		// The ray reaches suspensionDistance+radius below the wheel centre. On a hit the mesh sits
		// one radius above the contact point; otherwise it hangs at full suspension travel.
		Vector3 wheelPos = WheelF.transform.TransformPoint(WheelF.center);
		if(Physics.Raycast(wheelPos,-WheelF.transform.up,out Whit,WheelF.suspensionDistance+WheelF.radius)){
			WFmesh.position = Whit.point+(WheelF.transform.up*WheelF.radius);
		}else{
			WFmesh.position = wheelPos-(WheelF.transform.up*WheelF.suspensionDistance);
		}
		WFmesh.rotation = WheelF.transform.rotation * Quaternion.Euler(0, WheelF.steerAngle-90, -RotVal1);
		// rpm*6 is degrees per second (360/60), so 100 rpm over a 0.02 s step adds 12 degrees of
		// spin.
		RotVal1+=WheelF.rpm*6*Time.deltaTime;



		RaycastHit Whit2;
		Vector3 wheelPos2 = WheelR.transform.TransformPoint(WheelR.center);
		if(Physics.Raycast(wheelPos2,-WheelR.transform.up,out Whit2,WheelR.suspensionDistance+WheelR.radius)){
			WRmesh.position = Whit2.point+(WheelR.transform.up*WheelR.radius);
		}else{
			WRmesh.position = wheelPos2-(WheelR.transform.up*WheelR.suspensionDistance);
		}
		WRmesh.rotation = WheelR.transform.rotation * Quaternion.Euler(0, WheelR.steerAngle-90, -RotVal2);
		RotVal2+=WheelR.rpm*6*Time.deltaTime;


		
		// isair is false only when both wheels report ground contact; the hit data itself is not
		// read.
		if(WheelF.GetGroundHit(out hit) && WheelR.GetGroundHit(out hit)){
			isair=false;
		}
		else
			isair=true;






	}

	void shiftgears() {
		// When engrpm reaches MaxTorque, the scan goes up from the lowest index and takes the
		// first gear where front wheel rpm times the ratio falls below MaxTorque. If no gear
		// qualifies, the current gear stays.
		if ( engrpm >= MaxTorque ) {
			
			int AppropriateGear=currentgear;
			
			for ( int i = 0; i < Gears.Length; i ++ ) {
				if (WheelF.rpm * Gears[i] < MaxTorque ) {
					AppropriateGear = i;
					break;
				}
			}
			
			currentgear = AppropriateGear;
		}
		
		// When engrpm is at or below Torque, the scan runs from the highest index down and takes
		// the first gear where rear wheel rpm times the ratio exceeds Torque. With both limits at
		// 30, an engrpm of exactly 30 runs both scans and this one decides the gear.
		if ( engrpm <= Torque ) {
			appropriategear=currentgear;
			
			for ( int j = Gears.Length -1; j >= 0; j -- ) {
				if (WheelR.rpm * Gears[j] > Torque ) {
					appropriategear = j;
					break;
				}
			}
			
			currentgear = appropriategear;
		}
	}
	void OnGUI() {
		// Both buttons sit in the bottom-right area, each a tenth of the screen wide and tall. A
		// press only sets a flag that Update acts on.
		if(GUI.Button(new Rect(Screen.width - Screen.width/3,Screen.height - Screen.height/6,Screen.width/10,Screen.height/10),"Accelarate")){
			accelarate = true;
		}
		if(GUI.Button(new Rect(Screen.width - Screen.width/5,Screen.height - Screen.height/6,Screen.width/10,Screen.height/10),"Brake")){
			brake = true;
		}
	}
}
