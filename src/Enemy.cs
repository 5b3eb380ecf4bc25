/*
 * Handles what happens when the player touches a target. The target plays sounds, stops its own
 * movement, is parented to the player's mouth and counts as a kill. After 1.5 s it is destroyed
 * and points are added to the saved level score. OnTriggerEnter starts the sequence and schedules
 * BloodParticle at 0.5 s and DestroyMe at 1.5 s with Invoke. DestroyMe undoes the player freeze
 * that OnTriggerEnter sets. Controller.instance and GameManager.TargetsFinished are the state
 * shared with other scripts.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public ParticleSystem EnemyBlood1;
	public ParticleSystem EnemyBlood2;
	GUIText ScorePop;
	/// <summary>
	/// When true, and the tag is not Animal, the target is placed at its own offset in the mouth
	/// and turned 90° about x.
	/// </summary>
	public bool SleepingMan;

	// Use this for initialization
	void Start () {
		// Replaces any particle system assigned in the Inspector with the one on the object named
		// BloodParticle; BloodParticle() plays this one.
		EnemyBlood1=GameObject.Find("BloodParticle").GetComponent<ParticleSystem>();
		ScorePop=GameObject.Find("ScorePop").GetComponent<GUIText>();
	}
	
	// Update is called once per frame
	void Update () {
		// eulerAngles.z is in 0–360, so this range means tilted more than 20° either way: z = 30
		// is reset, z = 350 (−10°) is kept. The reset clears x and y rotation as well.
		if(transform.eulerAngles.z >=20f && transform.eulerAngles.z <=340f)
		{
			transform.localRotation=Quaternion.Euler(0f,0f,0f);
		}
	}

	void OnTriggerEnter(Collider ColObj)
	{
		if(ColObj.gameObject.tag=="Player")
		{		
			if(this.gameObject.tag=="EnemyMale")
			{
				AudioSource.PlayClipAtPoint(Resources.Load("CROCODILE EAT HUMAN") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("PEOPLE SCREAM") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				GetComponent<Animator>().SetBool("CanRun",false);
				GetComponent<Animator>().SetTrigger("Alert");
				// Turning off the collider stops later trigger contacts from running this block
				// again and counting the same target twice.
				GetComponent<BoxCollider>().enabled=false;	
			}
			else if(this.gameObject.tag=="EnemyFeMale")
			{			
				GetComponent<Animator>().SetBool("CanRun",false);
				GetComponent<Animator>().SetTrigger("Alert");
				AudioSource.PlayClipAtPoint(Resources.Load("CROCODILE EAT HUMAN") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("PEOPLE SCREAM") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				GetComponent<BoxCollider>().enabled=false;	
			}
			else if(this.gameObject.tag=="Animal")
			{
				AudioSource.PlayClipAtPoint(Resources.Load("CROCODILE EAT HUMAN") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("PEOPLE SCREAM") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				GetComponent<Animator>().SetBool("CanRun",false);
				GetComponent<Animator>().SetTrigger("Alert");
				GetComponent<Animator>().SetTrigger("Dead");
				GetComponent<BoxCollider>().enabled=false;	

			}
			// The player stays frozen until DestroyMe sets CanMove back to true.
			Controller.instance.CanMove=false;


			if(this.gameObject.tag=="Animal")
			{
				// Parenting makes the target move with the mouth. The local offset differs per
				// case: an Animal sits one unit up, an awake human at the origin, a sleeping one
				// up and slightly back.
				transform.parent=Controller.instance.MouthRef.transform;
				transform.localPosition=new Vector3(0f,1f,0f);	
				transform.rotation=Controller.instance.MouthRef.transform.rotation;
			}
			else if(SleepingMan==false)
			{
				transform.parent=Controller.instance.MouthRef.transform;
				transform.localPosition=new Vector3(0f,0f,0f);	
				transform.rotation=Controller.instance.MouthRef.transform.rotation;
			}
			else
			{
				transform.parent=Controller.instance.MouthRef.transform;
				transform.localPosition = new Vector3(0f,1f,-0.3f);	
				transform.rotation=Controller.instance.MouthRef.transform.rotation;
				// Setting localRotation replaces the alignment from the previous line, leaving the
				// target turned 90° about x relative to the mouth.
				transform.localRotation=Quaternion.Euler(90f,0f,0f);
			}


			// Both delays use scaled time, so they do not advance while timeScale is 0.
			Invoke("DestroyMe",1.5f);
			Invoke("BloodParticle",0.5f);

			// GameManager.Update compares this static counter with LevelTarget to end the level.
			GameManager.TargetsFinished=GameManager.TargetsFinished+1;

			if(GetComponent<NavigationController>()){				
				GetComponent<NavigationController>().enabled=false;
				// A NavigationController is taken to come with a NavMeshAgent on the same object.
				GetComponent<NavMeshAgent>().enabled=false;
			}
			if(GetComponent<Walk>())
			{
				GetComponent<Walk>().enabled=false;
			}
			if(GetComponent<Shooter>())
			{
				GetComponent<Shooter>().enabled=false;
				// The Shoot clip is rewound to its start before the Animation component is turned
				// off.
				GetComponent<Animation>()["Shoot"].normalizedTime=0;
				GetComponent<Animation>().enabled=false;
			}
		}

		if(Controller.instance && ColObj.gameObject.tag=="Player")
		{
			// The bite clip loops until DestroyMe sets the wrap mode back to Once.
			Controller.instance.GetComponent<Animation>().CrossFade("biteLow",0.5f);
			Controller.instance.GetComponent<Animation>().wrapMode=WrapMode.Loop;
		}
	}

	void BloodParticle()
	{
		EnemyBlood1.Play();
	}
	

	void DestroyMe()
	{
		Controller.instance.GetComponent<Animation>().wrapMode=WrapMode.Once;
		Controller.instance.CanMove=true;
		ScorePop.text=string.Empty;
		// GUIText positions are viewport fractions, so (0.5, 0.4) puts the score pop near the
		// centre of the screen.
		ScorePop.transform.position=new Vector2(0.5f,0.4f);
		// Points depend on the object's name, not its tag: an object named Shooter adds 1000 to
		// LevelScore, and any other adds 500.
		if(this.gameObject.name=="Shooter")
		{
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+1000);
			ScorePop.text="+1000";
		}
		else
		{
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+500);
			ScorePop.text="+500";
		}
		Destroy(this.gameObject);

	}
}
