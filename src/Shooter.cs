/*
 * Drives a shooter that finds the scene object named "ShooterTarget" and turns to face it on the
 * horizontal plane. When the target first comes within MyRange, it becomes active and starts
 * playing its Shoot animation every 3 seconds. Once per animation cycle, after 1.2 seconds of the
 * clip, it launches a Bullet prefab loaded from Resources toward the target and destroys that
 * bullet one second later.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {
	public Transform SpawnPoint;
	bool Shooted;
	public Transform Target;
	GameObject Bullet;
	public GameObject FireEffect;
	Vector3 Direction;
	Vector3 TargetPosition;
	public bool ImAcctive;
	public bool ShootTrigger;
	Vector3 LookAtMe;
	public float MyRange=20.0f;
	// Use this for initialization
	void Start () {
		ImAcctive=false;
		
	}
	
	// Update is called once per frame
	void Update () {


	if (ShootTrigger) {


			// The animation is scheduled at once and then repeats every 3 seconds. ShootTrigger is
			// cleared and ImAcctive stays true, so the range check below does not schedule it
			// again.
			InvokeRepeating("PlayShootAnim",0,3);
			ShootTrigger=false;
		}

		// The scene is searched only while there is no target; without one there is nothing to aim at.
		if (Target==null && GameObject.Find ("ShooterTarget")) {
			Target=GameObject.Find ("ShooterTarget").transform;
			TargetPosition=Target.position;
			TargetPosition.y=transform.position.y;

		}
		if (Target==null)
			return;
		if (Vector3.Distance(transform.position,Target.position) < MyRange && ImAcctive==false) {
			ImAcctive=true;
			ShootTrigger=true;
		}
		LookAtMe=Target.position;

		// Using the shooter's own height keeps its rotation level, so it turns only around the
		// vertical axis.
		LookAtMe=new Vector3(Target.position.x,transform.position.y,Target.position.z);
		transform.LookAt (LookAtMe);

		if (GetComponent<Animation>().IsPlaying("Shoot")) {

			// The Shooted flag limits firing to one shot per cycle. It is reset once the clip time
			// falls back below 1, that is, when the clip starts again.
			if (GetComponent<Animation>()["Shoot"].time> 1.2 && Shooted==false) {
				ShootNow();
			}
			
			if (GetComponent<Animation>()["Shoot"].time< 1) {
				Shooted=false;
			}
		}

		
		
	}





	void ShootNow(){
        Target = GameObject.Find("ShooterTarget").transform;
        Debug.Log("Distance_" + Vector3.Distance(this.transform.position, Target.position));
		Debug.Log ("Shooted");
		Direction=Target.transform.position-SpawnPoint.transform.position;
		Direction.Normalize();
		Bullet=Instantiate( Resources.Load("Bullet")) as GameObject;
		Bullet.transform.position=SpawnPoint.transform.position;
		Bullet.GetComponent<Rigidbody>().isKinematic=false;
		Shooted=true;
		// Direction is normalized, so the force is always 2000 along the line from the spawn point
		// to the target, whatever the distance.
		Bullet.GetComponent<Rigidbody>().AddForce(Direction*2000f);
		Invoke("DestroyBullet",1.0f);
	}
	void PlayShootAnim(){
		if (ImAcctive) {
			GetComponent<Animation>().Play ();
		}
	}
	void DestroyBullet(){
		Destroy (Bullet);
	}
}
