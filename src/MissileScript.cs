using UnityEngine;

/// <summary>
/// A missile that flies forward at a set speed, turns toward an optional target, and drops that
/// target once it falls behind. It removes itself after an explosion delay or after its lifetime
/// ends.
/// </summary>
public class MissileScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// GetChild throws when the index is out of range instead of returning null. So the prefab
		// must have at least two children: the first is the back arrow and the second is the
		// locator.
		if(transform.GetChild(0) != null){
			backArrow = transform.GetChild(0);
		}
		if(transform.GetChild(1) != null){
			locator = transform.GetChild(1);
		}		
		startTime = Time.time;
		
		// Both audio sources are added at run time, so the prefab needs no AudioSource of its own.
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSound;
		explosionSoundSource.playOnAwake = false;
		explosionSoundSource.loop = false;
		explosionSoundSource.pitch = explosionPitch;
		explosionSoundSource.volume = 0.8f;
		
		missileLaunchSoundSource = gameObject.AddComponent<AudioSource>();
		missileLaunchSoundSource.clip = missileLaunchSound;
		missileLaunchSoundSource.loop = false;
		missileLaunchSoundSource.volume = 0.1f;
		missileLaunchSoundSource.playOnAwake = false;
		missileLaunchSoundSource.Play();
		
		// Adds 5 to the speed set in the inspector. For example, 20 becomes 25.
		speed = speed + 5f;
	}
	
	void Update ()
	{
		// The lifetime check ends the missile whether or not it has hit anything.
		if (Time.time > startTime + destroyAfterSeconds) {
			Destroy(gameObject);
		}	
	}
	
	public bool smooth = true;
	public Transform target;
	public float damping;
	private float startTime;
	public GameObject explosion;
	private float transAmount;
	
	void LateUpdate() {
	
		transAmount = speed * Time.deltaTime;
		transform.Translate(0, 0, transAmount);
	
		if(target){		
			if (smooth){
				
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// Turns toward the target a fraction of the way each frame. Larger damping values
				// give faster turns.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else if(target != null){
				transform.LookAt(target);
			}
		}
		// Waits 2.3 seconds after impact so the explosion sound can play before the object is
		// destroyed.
		if(missileHit && explosionTime+2.3f < Time.time){
			missileHit = false;
			Destroy(gameObject);
		}
		if(target != null && locator !=null){
			locator.LookAt(target);
		
			// When the bearing to the target is within 90 degrees of the back arrow's heading, the
			// target is behind the missile, so homing stops for good. The bearing is taken within 180
			// degrees of the back arrow's heading, so headings near 0 compare across the wrap.
			float bearing = backArrow.eulerAngles.y + Mathf.DeltaAngle(backArrow.eulerAngles.y, locator.eulerAngles.y);
			if( bearing > (backArrow.eulerAngles.y-90f) ){
				if( bearing < (backArrow.eulerAngles.y+90f) ){
					target = null;
				}
			}
		}
	}	
	
	public float speed;
	public float destroyAfterSeconds = 5f; //Time after which this gameObject is destroyed.
	private float explosionTime;
	private bool missileHit;
	public AudioClip explosionSound;
	private AudioSource explosionSoundSource;
	public AudioClip missileLaunchSound;
	private AudioSource missileLaunchSoundSource;
	public float explosionPitch = 1f;
	public Transform locator;
	public Transform backArrow;
	public float missileMaxSpeed = 65f;
	public float speedPickTime = 0.5f;
	/// <summary>
	/// These tags are triggers or friendly objects, and the missile passes through them without
	/// exploding.
	/// </summary>
	void OnCollisionEnter (Collision other)
	{	
		if(missileHit){
			return;
		}
		else if(other.collider.tag == "Turret_Trigger"){
			return;
		}
		else if(other.collider.tag == "BorderTrigger"){
			return;
		}
		else if(other.collider.tag == "Void"){
			return;
		}		
		else if(other.collider.tag == "DropZone"){
			return;
		} 
		else if(other.collider.tag == "Plane_Missile"){
			return;
		}
		if(gameObject != null && explosion != null){
			// Replaces the prefab reference with the spawned instance. A hit missile ignores later
			// collisions, so only one explosion is spawned.
			explosion = (GameObject)Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
		}
		GameObject planeObject;
		planeObject = GameObject.FindGameObjectWithTag("PlayerPlane");
		if(planeObject != null && explosion != null){
			// The explosion must carry SmoothLookAt, or this line throws whenever the player's
			// plane exists.
			explosion.GetComponent<SmoothLookAt>().target = planeObject.transform;
		}		
		
		// The missile is hidden and stopped rather than destroyed, so its explosion sound keeps
		// playing.
		speed = 0;
		gameObject.renderer.enabled = false;
		gameObject.GetComponent<ParticleRenderer>().enabled = false;
		missileHit = true;
		explosionTime = Time.time;
		missileLaunchSoundSource.Stop ();
        explosionSoundSource.Play ();
    }
}
