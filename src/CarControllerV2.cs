/*
 * Drives a four-wheeled vehicle through the WheelColliders on the wheels transforms, taking pedal
 * and gear input from sprites named Gas, Break and gear that are hit by raycasts from the hcamera
 * view. Each Update first turns input into the apply_gas and apply_brakes flags: mouse clicks in
 * the editor, per-touch phases on devices. It then turns those flags into motor or brake torque on
 * all four wheels, steers colliders 0 and 1 and spins the visible tyres from wheel rpm. The
 * looping engine clip rises in pitch while Gas is held and falls back when it is released. Start
 * must have found hcamera, the pedal objects and the sprites before Update runs.
 */
using UnityEngine;


/// <summary>
/// Controls the truck.
/// </summary>
public class CarControllerV2 : MonoBehaviour {

	
	/// <summary>
	/// Needs at least four entries whose objects carry a WheelCollider; indices 0 and 1 are the
	/// steered wheels, and GetCollider reads them by index on every call.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Turned about Y to match the steer angle of colliders 0 and 1.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Four meshes spun about X from the rpm of the collider with the same index.
	/// </summary>
	public Transform[] tyre;
	public Transform[] TrailerTyre;
	
	GameObject trailer;
	public bool isTrailer = false;
	
	private GameObject car;

	/// <summary>
	/// Written to the rigidbody at the start of every Update.
	/// </summary>
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public float power;
	public float brake;
	public float steer;
	// Steering input from -1 (full left) to 1 (full right).
	public float steerInput;
	/// <summary>
	/// True drives forward; each press on the gear sprite flips it and swaps the gear sprite to
	/// match.
	/// </summary>
	public bool isForwardGear;
	
	int keypressed;
	
	public GameObject gas;
	public GameObject breakpad;
	public GameObject gear;
	public GameObject gear_base;
	
	public Camera hcamera;
		
	public float enginePower = 30;
	public float maxSteer = 30;
	public float divider = 30;
	
	bool apply_gas;
	bool apply_brakes;
	bool isPaused ;
	bool animat;
	string gearstring = "Forward";
	CarControllerV2 carscript;
	Vector3 v3StartRot;
	Vector2 v2Axis ;
	float fStartAngle;
	bool flag = false;
	Vector2 lastMousePosition;
	public float totalRotation;
	bool reachedMaxRotation;
	bool isMouseUp;
	int platform;
	public int i;
	private RaycastHit hit,hit2;
	private Ray ray;
	bool isGameOver;
	public bool isFourWheelDrive;
	bool isGameStart ;
	bool isCollisionEnable = true;
	string previousCollider = System.String.Empty;
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;
	private Sprite BreakPressed;
	private Sprite RacePressed;
	private Sprite GearChanged;
	private Sprite BreakImage;
	private Sprite RaceImage;
	private Sprite GearImage;
	private float timeToCollide;
	private Texture2D handleTexture;
	bool touchDown;

	
	// Use this for initialization
	void Start () {
		sound_carIdle = Resources.Load<AudioClip>("Sounds/carSound");
		trailer = GameObject.Find("Trailer");

		BreakPressed = (Sprite)Resources.Load("GearAndBreak/Brake-2",typeof(Sprite));
		BreakImage = (Sprite)Resources.Load("GearAndBreak/Brake-1",typeof(Sprite));
		RacePressed = (Sprite)Resources.Load("GearAndBreak/Race-2",typeof(Sprite));
		RaceImage = (Sprite)Resources.Load("GearAndBreak/Race-1",typeof(Sprite));
		GearChanged = (Sprite)Resources.Load("GearAndBreak/reverse",typeof(Sprite));
		GearImage = (Sprite)Resources.Load("GearAndBreak/drive-1",typeof(Sprite));
		
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		platform = (int)Application.platform;

		carscript  = (CarControllerV2)transform.GetComponent("CarControllerV2");

		flag = false;
		isGameStart = false;
		
		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear = GameObject.Find("gear");

		foreach(Camera c in Camera.allCameras){
			if(c.name == "hcamera"){
				hcamera = c;
			}
		}
		
		// PlayerPrefs.GetInt returns 10 when the key is missing, so the divider defaults to 100 /
		// 10 = 10.
		divider = 100f / PlayerPrefs.GetInt("steer",10);
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive")==1 ?  true : false;
		
		handleTexture = (Texture2D)Resources.Load("handle",typeof(Texture2D)) ;

		// The engine source is created at runtime, loops at 0.6 volume, and its pitch also decides
		// whether touch gas stays on further down.
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6f;
		carIdle_audio.loop = true;
		carIdle_audio.Play();
	}
	
	public void isGameStarted(bool str){
		this.isGameStart = str;
	}
	
	// Update is called once per frame
	void Update () {
		// The ray starts at the mouse and is replaced by the first touch's position whenever a
		// touch exists.
		ray = hcamera.ScreenPointToRay(Input.mousePosition);
		if(Input.touchCount > 0){
			ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
		}

		// power and brake are cleared every frame, so they hold a value only when the input flags
		// set one below.
		rigidbody.centerOfMass = Center_of_Mass;
		power = 0f;
		brake = 0f;
		
		int j;
		Touch eachtouch;
		int tCount = Input.touchCount;
		// On a device, lifting every finger releases both pedals.
		if(tCount == 0){
			if(platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer){
				power = 0f;
				brake = 0f;
				apply_brakes = false;
				apply_gas = false;
			}
		}
		touchDown = false;
		// In the editor, Gas acts while the button is held over it, while brake and gear react
		// only on the press frame. Releasing the button over either pedal clears both flags.
		if(platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor){
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast (ray ,out hit)){

				if(Input.GetMouseButton(0) && hit.collider.gameObject.name =="Gas"){
					apply_gas = true;
					apply_brakes = false;
					touchDown = true;
					gas.GetComponent<SpriteRenderer>().sprite = RacePressed;
				}
				if(Input.GetMouseButtonDown(0)){
					if(hit.collider.gameObject.name =="Break"){
						breakpad.GetComponent<SpriteRenderer>().sprite = BreakPressed;
						apply_brakes = true;
						apply_gas = false;
					}
					if(hit.collider.gameObject.name =="gear"){
						if(isForwardGear){
							gear.GetComponent<SpriteRenderer>().sprite = GearChanged;
						}else{
							gear.GetComponent<SpriteRenderer>().sprite = GearImage;
						}
						isForwardGear = !isForwardGear; 
					}

				}
				
				if(Input.GetMouseButtonUp(0) && Physics.Raycast(ray,out hit)){
					if(hit.collider.gameObject.name =="Gas"){
						gas.GetComponent<SpriteRenderer>().sprite = RaceImage;
						power = 0f ;
						brake = 0f;
						apply_brakes = false;
						apply_gas = false;
					}
					
					if(hit.collider.gameObject.name =="Break"){
						breakpad.GetComponent<SpriteRenderer>().sprite = BreakImage;
						brake = 0f;
						apply_brakes = false;
						apply_gas = false;
					}                                             
				}
			}
			
			// Pitch climbs 0.01 per frame to about 1.41 while Gas is held and otherwise drops 0.02
			// per frame toward 1; from 1.4 it takes 20 released frames to get back to 1.
			if(touchDown){
				if(carIdle_audio.pitch <= 1.4f){
					carIdle_audio.pitch = carIdle_audio.pitch + 0.01f;
				}
			}
			else if(!touchDown){
				if(carIdle_audio.pitch > 1f){
					carIdle_audio.pitch  = carIdle_audio.pitch -0.02f;
				}else if(carIdle_audio.pitch < 0){
					carIdle_audio.pitch = 0f;
				}
			}
		}else{
			// A touch that begins on a pedal sets its flag, and a touch that ends on one clears
			// both flags; no touch is read once isGameOver is set.
			for (j = 0; j < tCount && !isGameOver; j++) {
				eachtouch =  Input.GetTouch (j);
				ray = hcamera.ScreenPointToRay(eachtouch.position);
				if(Physics.Raycast (ray,out hit)){
					if (eachtouch.phase == TouchPhase.Began){
						if(hit.collider.gameObject.name =="Gas"){
							gas.GetComponent<SpriteRenderer>().sprite = RacePressed;
							apply_gas = true;
							apply_brakes = false;
						}
						if(hit.collider.gameObject.name =="Break"){
							breakpad.GetComponent<SpriteRenderer>().sprite = BreakPressed;
							apply_brakes = true;
							apply_gas = false;
						}
						if(hit.collider.gameObject.name =="gear"){
							if(isForwardGear){
								gear.GetComponent<SpriteRenderer>().sprite = GearChanged;
							}else{
								gear.GetComponent<SpriteRenderer>().sprite = GearImage;
							}
							isForwardGear = !isForwardGear; 
						}
						
					}
					if (eachtouch.phase == TouchPhase.Ended){
						if(hit.collider.gameObject.name =="Gas"){
							gas.GetComponent<SpriteRenderer>().sprite = RaceImage;
							power = 0f ;
							brake = 0f;
							apply_brakes = false;
							apply_gas = false;
						}
						if(hit.collider.gameObject.name =="Break"){
							breakpad.GetComponent<SpriteRenderer>().sprite = BreakImage;
							power = 0f ;
							brake = 0f;
							apply_brakes = false;
							apply_gas = false;
						}
					}
					
				}
			}//touchcount ends
			
			// A second pass looks for any current touch over Gas, whatever its phase, so a finger
			// held still keeps the gas on.
			touchDown = false;
			for(j = 0; j < tCount && !isGameOver; j++){
				eachtouch =  Input.GetTouch (j);
				ray = hcamera.ScreenPointToRay(eachtouch.position);
				if(Physics.Raycast (ray,out hit)){
					if(hit.collider.gameObject.name =="Gas"){
						touchDown = true;
						break;
					}
				}
			}
			// Gas is forced on here only while pitch is at most 1.4; above that, apply_gas keeps
			// the value the first pass gave it.
			if(carIdle_audio.isPlaying && touchDown){
				if(carIdle_audio.pitch <= 1.4f){
					carIdle_audio.pitch = carIdle_audio.pitch + 0.01f;
					apply_gas = true;
					apply_brakes = false;
				}
			}
			else if(carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >= 1f){
				carIdle_audio.pitch  = carIdle_audio.pitch -0.02f;
				power = 0f ;
				brake = 0f;
				apply_gas = false;
			}
		}
		
		// Gas wins when both flags are set. Example: in reverse, power is -0.6 × enginePower,
		// which is -18 at the default 30. Brake torque is 5.5% of the rigidbody mass, so a mass of
		// 2000 gives 110.
		if(apply_gas){
			if(isForwardGear){
				power = 0.6f;
			}else{
				power = -0.6f;
			}

		}else{
				if(apply_brakes){
					brake = rigidbody.mass * 0.055f;
				}
		}
		
				
		power = power * enginePower;
		
		// Only colliders 0 and 1 steer, using the public steer value as it stands.
		GetCollider(0).steerAngle = steer;
		GetCollider(1).steerAngle = steer;
		
		// Braking takes the motor torque off the wheels.
		if(brake > 0)
		{
			GetCollider(0).brakeTorque = brake;
			GetCollider(1).brakeTorque = brake;
			GetCollider(2).brakeTorque = brake;
			GetCollider(3).brakeTorque = brake;
			GetCollider(0).motorTorque = 0;
			GetCollider(1).motorTorque = 0;
			GetCollider(2).motorTorque = 0;
			GetCollider(3).motorTorque = 0;
		}
		else
		{
			GetCollider(0).brakeTorque = 0;
			GetCollider(1).brakeTorque = 0;
			GetCollider(2).brakeTorque = 0;
			GetCollider(3).brakeTorque = 0;
			
			GetCollider(0).motorTorque = power;
			GetCollider(1).motorTorque = power;
			GetCollider(2).motorTorque = power;
			GetCollider(3).motorTorque = power;
		}	
			
		frdisks[0].localRotation = Quaternion.Euler(0,GetCollider(0).steerAngle,0);
		frdisks[1].localRotation = Quaternion.Euler(0,GetCollider(1).steerAngle,0);
		
		// rpm × 6 turns revolutions per minute into degrees per second (360 / 60); multiplied by
		// frame time it gives this frame's turn.
		tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
		tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
		tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
		tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
		
		
		// All three trailer tyres follow collider 0's rpm.
		if(isTrailer){
			TrailerTyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
			TrailerTyre[1].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
			TrailerTyre[2].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
		}
		
		// isCollisionEnable returns to true once more than 0.9 s has passed since timeToCollide.
		if(Time.timeSinceLevelLoad - timeToCollide > 0.9f && !isCollisionEnable){
			isCollisionEnable = true;
		}
	}
	
	public void stopAllSounds(){
		carIdle_audio.Stop();

	}
	
	/// <summary>
	/// n must index an entry of wheels whose object has a WheelCollider.
	/// </summary>
	WheelCollider GetCollider(int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}

	
	/// <summary>
	/// Holds the vehicle with brake torque of 2.8% of its mass, half the pedal brake's 5.5%, and
	/// zeroes motor torque on colliders 2 and 3 only.
	/// </summary>
	public void Pause(bool val){
		isPaused = val;
		power = 0f;
		brake = 0f;
		apply_brakes = false;
		apply_gas = false;
		
		GetCollider(0).brakeTorque =  rigidbody.mass*0.028f;
		GetCollider(1).brakeTorque =  rigidbody.mass*0.028f;
		GetCollider(2).brakeTorque =  rigidbody.mass*0.028f;
		GetCollider(3).brakeTorque =  rigidbody.mass*0.028f;
		GetCollider(2).motorTorque =  0;
		GetCollider(3).motorTorque =  0;
		
	}
	
	/// <summary>
	/// Stops the vehicle where it stands: pedals released, no steering, no speed and no motor torque.
	/// </summary>
	public void Reset(){
		apply_gas = false;
		apply_brakes = false;
		power = 0f;
		brake = 0f;
		steerInput = 0f;
		// Brake torque left from the last Update is not touched here.
		rigidbody.velocity = Vector3.zero;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
	}
	
	/// <summary>
	/// Once true, both touch loops in Update skip every touch, so the pedals stop responding on
	/// devices.
	/// </summary>
	void SetGameOverWithCrash(bool val){
		isGameOver = val;
 	}
	
	/// <summary>
	/// Reads only the first touch and is true only on the frame that touch begins; isTouchMoved and
	/// isTouchEnded do the same for their phases.
	/// </summary>
	bool isTouchDown(){
		if(Input.touchCount >0){
			if(Input.GetTouch(0).phase ==TouchPhase.Began){
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
	
	bool isTouchMoved(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase ==TouchPhase.Moved){
				return true;
			}else{
				return false;
			}
		}
		return false;
	}
	
	bool isTouchEnded(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase ==TouchPhase.Ended){
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
	
}
