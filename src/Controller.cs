/*
 * Drives a Unity player character. Each frame, Update reads arrow keys, the cross-platform
 * vertical and horizontal axes, mouse clicks and touches, then moves and turns the transform,
 * plays walk, swim, bite and death animations, and fades a floating score text. Collisions add to
 * the PlayerPrefs "LevelScore", push scored objects and take Health on bullets, while Water or
 * Ground contact swaps the move sound between the Swim and Walk clips. Start must run first, since
 * it finds the HUD textures by name, sizes them through GuiTextureSizer and schedules the paused
 * help or task panel that InputControll later closes.
 */
using UnityEngine;
using UnityEngine.UI;


public class Controller : MonoBehaviour
{
    
    /// <summary>
    /// Start overwrites any Inspector value with 8.
    /// </summary>
    public float MoveSpeed;   
    /// <summary>
    /// MoveLeft and MoveRight set this to 40 before turning. The forward and backward moves set it
    /// to 10, which the next turn overwrites.
    /// </summary>
    public float RotateSpeed;  

    private CharacterController Player;  
    /// <summary>
    /// Rebuilt every Update from the vertical axis, so its sign already carries direction and
    /// MoveBackward can reuse the same Translate call.
    /// </summary>
    private Vector3 MoveDir;
    private Vector3 JumpDir;

    public GUIText DebugText;
    public GUIText ScorePop;
    public GUIText TaskText;

    /// <summary>
    /// Static, so it is shared by every Controller; Start resets it to 100 and each bullet takes
    /// 10, so ten hits reach zero.
    /// </summary>
    public static int Health;
    public bool onGround;
    public bool inWater;
    public bool Jumping;
    public bool isrunning;
    public bool MovingForward;
    public bool MovingBackward;
    public bool CanMove = true;

   
    public GUITexture HealthBar;
    public GUITexture HealthBarFrame;
    public GUITexture HealthCroc;
    public GUITexture CounterIcon;
    public GUITexture TimerIcon;
    public GUITexture ScoreIcon;
    public GUITexture HelpPop;
    public GUITexture HelpOk;
    public GUITexture TaskPatch;
    public GUITexture TaskClose;
    public GameObject HelpObj;

    public GUITexture AttackButtn;

    /// <summary>
    /// True from a jump's start until ResetJump runs two seconds later.
    /// </summary>
    public static bool Attacking;
    /// <summary>
    /// Its alpha doubles as the score pop's fade timer; reaching zero triggers the reset in Update.
    /// </summary>
    public static Color ScorePopColor;

    
    /// <summary>
    /// Lets the scream play once per arrival on Ground; entering Water clears it.
    /// </summary>
    private bool PlayScreamSound;
    public AudioClip Walk;                       // file name / Name of the Walk Sound
    public AudioClip Swim;
    private bool MoveAudioTrigger;
    /// <summary>
    /// Allows the non-looping swim clip to start once, and Update re-arms it when no movement input
    /// is held.
    /// </summary>
    private bool CanPlaySwim;

    /// <summary>
    /// Reference page size that GuiTextureSizer scales every HUD size against.
    /// </summary>
    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;
    
    public static Controller instance;   // Reference to the instance of this class.
    public GameObject MouthRef;


 
    void Start()
    {
        instance = this;
        CanMove = true;
        MoveAudioTrigger = false;
        Walk = Resources.Load("CROCODILE WALK") as AudioClip;
        Swim = Resources.Load("CROCODILE SWIM") as AudioClip;
        ScorePop = GameObject.Find("ScorePop").GetComponent<GUIText>();
        ScorePopColor = Color.yellow;           // Stand the Scorepop color to yellow
        PlayScreamSound = false;
        TaskPatch = GameObject.Find("TaskPatch").GetComponent<GUITexture>();
        TaskClose = GameObject.Find("TaskClose").GetComponent<GUITexture>();
        TaskText = GameObject.Find("TaskText").GetComponent<GUIText>();
       


        HealthBar = GameObject.Find("HealthBarFill").GetComponent<GUITexture>();
        // At 1920x1200, 212x46 becomes 318x69 pixels.
        GuiTextureSizer(HealthBar, 212, 46);
        HealthBarFrame = GameObject.Find("HealthBarFrame").GetComponent<GUITexture>();
        GuiTextureSizer(HealthBarFrame, 212, 46);
        HealthCroc = GameObject.Find("HealthCroc").GetComponent<GUITexture>();
        CounterIcon = GameObject.Find("CounterIcon").GetComponent<GUITexture>();
        TimerIcon = GameObject.Find("TimerIcon").GetComponent<GUITexture>();
        ScoreIcon = GameObject.Find("ScoreIcon").GetComponent<GUITexture>();
        GuiTextureSizer(HealthCroc, 98, 98);
        GuiTextureSizer(CounterIcon, 140, 46); 
        GuiTextureSizer(TimerIcon, 140, 46);
        GuiTextureSizer(ScoreIcon, 145, 46);
        GuiTextureSizer(TaskClose, 184, 68);
        GuiTextureSizer(TaskPatch, 635, 418);
        

        TaskPatch.enabled = false;
        TaskClose.enabled = false;
        TaskText.text = "";
        // At 1280 pixels wide, 1280*0.03 = 38.4 rounds to size 38.
        TaskText.fontSize =Mathf.RoundToInt(Screen.width * 0.03f);

       // Level 1 shows the help panel after 2 s and the task only after OK is tapped; other levels
       // go straight to the task after 1 s.
       if(PlayerPrefs.GetInt("Level")==1)
        {
            if(GameObject.Find("HelpObjects"))
            {
                HelpPop = GameObject.Find("HelpPop").GetComponent<GUITexture>();
                HelpOk = GameObject.Find("HelpOk").GetComponent<GUITexture>();
                GuiTextureSizer(HelpPop, 689, 448); 
                GuiTextureSizer(HelpOk, 184,68);
                // Kept inactive until WaitForHelp shows it.
                HelpObj = GameObject.Find("HelpObjects");HelpObj.gameObject.SetActive(false);
            }
            Invoke("WaitForHelp", 2);
        }
        else
        {
            Invoke("PauseforTask", 1);
        }

        Health = 100;            // Sets character health
        // The level's score starts at zero each time this runs, and collisions add to it.
        PlayerPrefs.SetInt("LevelScore", 0);
        Jumping = false;                       
        isrunning = false;                         
        MovingForward = false;
        MovingBackward = false;
        Attacking = false;

        AttackButtn = GameObject.Find("AttackButn").GetComponent<GUITexture>();
        GuiTextureSizer(AttackButtn, 164, 164);

        Screen.orientation = ScreenOrientation.LandscapeLeft;        // sets the orientation of the game to landscape mode
        MoveSpeed = 8;
        ScorePop.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
        
    }


    void Update()
    {


        // In water the source must not loop, so the swim clip plays once per start.
        if (inWater && GetComponent<AudioSource>().loop)
        {
            GetComponent<AudioSource>().loop = false;
        }
        if (onGround && !PlayScreamSound)
        {
            AudioSource.PlayClipAtPoint(Resources.Load("PEOPLE SCREAM") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            PlayScreamSound = true;
            Debug.Log("People Screeaming");
        }


        // Euler angles read 0 to 360, so a small negative tilt such as -2 reads as 358 and also
        // lands here; the body is lifted 0.005 and X and Z are zeroed while the yaw is kept.
        if (transform.eulerAngles.z > 3)
        {
            if (transform.eulerAngles.z != 0)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y+0.005f, transform.position.z);   // To fix the Player onground
            }
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);                                           // Clap X and Z Axis Rotation to Zero
        }

        if (transform.eulerAngles.z >= 20)                        // if rotation goes above 20 restore it back to zero
        {

            transform.localRotation = Quaternion.Euler(0, 0, 0);         // sets the rotation of the game object to zero

        }

        

        // With the vertical axis at 1 and MoveSpeed 8, this is forward*8; MoveForward then moves
        // (8/5)*8 = 12.8 units per second.
        MoveDir = CrossPlatformInput.GetAxis("Vertical") * transform.TransformDirection(Vector3.forward) * MoveSpeed; 
        JumpDir = transform.TransformDirection(Vector3.forward) * 2 * MoveSpeed; 




        // Only steering is gated; jumping and touch input below still work when CanMove is false.
        if (CanMove)
        {

            // Input controller to control the main character
            if (Input.GetKey(KeyCode.UpArrow)|| CrossPlatformInput.GetAxis("Vertical")  > 0.1f)
            {
                MoveForward();
            }
            else
            {
                MovingForward = false;
            }

            if (Input.GetKey(KeyCode.DownArrow)|| CrossPlatformInput.GetAxis("Vertical") < -0.1f)
            {
                MoveBackward();
            }
            else
            {
                MovingBackward = false;
            }

            if (Input.GetKey(KeyCode.LeftArrow)|| CrossPlatformInput.GetAxis("Horizontal") < -0.2f)
            {
                MoveLeft();
            }

            if (Input.GetKey(KeyCode.RightArrow)|| CrossPlatformInput.GetAxis("Horizontal") > 0.2f)
            {
                MoveRight();
            }

        }

        // Jumping blocks a second jump until ResetJump clears it.
        if (Input.GetKeyDown(KeyCode.Space)&&!Jumping)
        {
            Jumping = true;
            Jump();
            Attacking = true;
        }


        // && binds tighter than ||, so this runs either when no key is held and getHit is not
        // playing, or whenever the vertical axis sits between -0.1 and 0.1.
        if (!Input.anyKey && !GetComponent<Animation>().IsPlaying("getHit") || CrossPlatformInput.GetAxis("Vertical") < 0.1f && CrossPlatformInput.GetAxis("Vertical") > -0.1f)
        {
            GetComponent<Animation>().wrapMode = WrapMode.Once;
            MoveAudioTrigger = false;
            GetComponent<AudioSource>().Stop();
            CanPlaySwim = true;
        }
        //Mouse Touch

        if (Input.GetMouseButtonDown(0))
        {
            // Only the press frame is handled, so holding the button does not repeat the tap.
            InputControll(Input.mousePosition);
        }

        // Touch Input

        for (int i = 0; i < Input.touchCount;i++)
        {
            Touch touch = Input.GetTouch(i);


            if(touch.phase == TouchPhase.Began)
            {

                // Time.timeScale > 0 keeps the attack button dead while a panel has play paused.
                if(AttackButtn.GetScreenRect().Contains(touch.position)&&!Jumping && Time.timeScale>0)
                {
                    Jumping = true;
                    Jump();
                    Attacking = true;
                }
            }
        }



        // LevelFailed is set again every frame while health stays at or below zero.
        if (Health <= 0&&!GameManager.LevelCompleted)
        {
            GetComponent<Animation>().CrossFade("deathcrok", 0.1f);
            GetComponent<Animation>()["deathcrok"].speed = 0.6f;
            TimeManager.LevelFailed = true;
        }
        // Once the death clip is past 90 percent, the fail scene loads.
        if (GetComponent<Animation>().IsPlaying("deathcrok") && GetComponent<Animation>()["deathcrok"].normalizedTime > 0.9)         // Waits for aniamtion to complete and oads level fail
        {

            Application.LoadLevel("LevelFail");

        }



        // After 85 percent of the bite, blending to a looping idle.
        if (GetComponent<Animation>().IsPlaying("biteHigh") && GetComponent<Animation>()["biteHigh"].normalizedTime > 0.85)          // Waits for aniamtion to complete and fades the animation to idle
        {
            GetComponent<Animation>().CrossFade("idle", 0.5f);
            GetComponent<Animation>().wrapMode = WrapMode.Loop;
        }
     
        


        if (ScorePop.text != "")                                        // IF THE text of the scorepop is not empty 
        {
            
            // The iTween move is issued again every frame that the text is non-empty.
            iTween.MoveTo(ScorePop.gameObject, iTween.Hash("x", 0.58, "y", 0.9, "time", 1.5, "delay", 0.1,"easetype", "spring"));        
            // At 0.8 per second, a pop that starts at alpha 1 is fully faded after 1.25 s.
            ScorePopColor.a -= Time.deltaTime * 0.8f;                                                               // Fades the transparency value to 0
            ScorePop.color = ScorePopColor;                                                                         // Assings the new transparency value
            
        }
        if (ScorePopColor.a <= 0)                                        // if the transparency is less tahn zero
        {

            // Puts the text back at viewport (0.5, 0.4) so the next pop starts from the same
            // place.
            ScorePop.text = "";                                          // Resets every values to its initial starting position
            ScorePopColor.a = 1;
            ScorePop.transform.position = new Vector2(0.5f, 0.4f);
            
            iTween.Stop(ScorePop.gameObject);

        }


    }


    void MoveForward()
    {
        MovingForward = true;
        RotateSpeed = 10;

        transform.Translate((MoveSpeed / 5) * MoveDir * Time.deltaTime, Space.World);
        
        // While jumping, the bite animation is left alone, and getHit is never cut off by the walk
        // or swim blend.
        if (!Jumping)
        {
            GetComponent<Animation>().wrapMode = WrapMode.Once;
            if (inWater && !GetComponent<Animation>().IsPlaying("getHit"))
            {
                GetComponent<Animation>().CrossFade("swim", 0.2f);
                GetComponent<Animation>()["swim"].speed = 0.6f;
            }
            else if(!GetComponent<Animation>().IsPlaying("getHit"))
            {
                GetComponent<Animation>().CrossFade("walk", 0.2f);
                GetComponent<Animation>()["walk"].speed = 0.6f;
            }
        }

        // The Walk clip loops once started, while Swim plays once per CanPlaySwim arming.
        if (!GetComponent<AudioSource>().isPlaying&&GetComponent<AudioSource>().clip==Walk)
        {
            GetComponent<AudioSource>().Play();
        }
        if (!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip == Swim&&CanPlaySwim)
        {
            GetComponent<AudioSource>().Play();
            CanPlaySwim = false;
        }

    }


    void MoveBackward()
    {

        MovingBackward = true;
        // Negative speeds below play the walk or swim clip in reverse, and Loop keeps it
        // repeating.
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        RotateSpeed = 10;
        transform.Translate((MoveSpeed / 5) * MoveDir * Time.deltaTime, Space.World);
        if (inWater && !GetComponent<Animation>().IsPlaying("getHit"))
        {
            GetComponent<Animation>().CrossFade("swim", 0.2f);
            GetComponent<Animation>()["swim"].speed = -0.5f;
        }
        else if (!GetComponent<Animation>().IsPlaying("getHit"))
        {
            GetComponent<Animation>().CrossFade("walk", 0.2f);
            GetComponent<Animation>()["walk"].speed = -0.5f;
        }

        if (!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip == Walk)
        {
            GetComponent<AudioSource>().Play();
        }
        if (!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip == Swim&&CanPlaySwim)
        {
            GetComponent<AudioSource>().Play();
            CanPlaySwim = false;
        }
    }

    void Jump()
    {

        // Moves the player forward with speed of Movespeed
        JumpDir.y += 25;
        // This is a single-frame step: at 1/60 s with MoveSpeed 8, 4*16/60 is about 1.07 units
        // forward and 4*25/60 is about 1.67 up.
        transform.Translate((MoveSpeed / 2) * JumpDir * Time.deltaTime, Space.World);

        //Plays the jump animation
        GetComponent<Animation>().CrossFade("biteHigh", 0.2f);
        GetComponent<Animation>()["biteHigh"].speed = 0.5f;
        GetComponent<Animation>().wrapMode = WrapMode.Once;

        // Invoke uses scaled time, so pausing delays the reset.
        Invoke("ResetJump", 2);

    }

    void MoveLeft()
    {
        RotateSpeed = 40;
        // At 40 degrees per second, one second of held input turns the body 40 degrees.
        transform.Rotate(new Vector3(0, -RotateSpeed * Time.deltaTime, 0));              //turn left
    }


    void MoveRight()
    {
        RotateSpeed = 40;
        transform.Rotate(new Vector3(0, RotateSpeed * Time.deltaTime, 0));               // Turn right
    }


    /// <summary>
    /// Handles a screen tap or click at Pos against the help and task panels.
    /// </summary>
    void InputControll(Vector2 Pos)
        {

        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // OK only counts while the help popup is active in the hierarchy.
            if (HelpOk.GetScreenRect().Contains(Pos) && HelpPop.gameObject.activeInHierarchy)
            {
                HelpObj.gameObject.SetActive(false);
                // Time must be unpaused before the Invoke, since an Invoke under timeScale 0 would
                // not fire.
                Time.timeScale = 1;
                Debug.Log("Help");
                Invoke("PauseforTask", 1);
            }
        }
        // A tap only counts while the task panel is shown and play is paused, and a tap anywhere on
        // the task patch also closes it.
        if ((TaskClose.GetScreenRect().Contains(Pos) && TaskClose.enabled && TaskClose.gameObject.activeInHierarchy && Time.timeScale == 0) || (TaskPatch.GetScreenRect().Contains(Pos) && TaskClose.enabled && TaskClose.gameObject.activeInHierarchy && Time.timeScale == 0))
        {
            // On level 1 the help objects are hidden as well.
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                HelpObj.gameObject.SetActive(false);
                Time.timeScale = 1;
                TaskPatch.gameObject.SetActive(false);
                TaskClose.gameObject.SetActive(false);
                TaskText.text = "";
                
            }
            else
            {
                TaskPatch.gameObject.SetActive(false);
                TaskClose.gameObject.SetActive(false);
                Time.timeScale = 1;
                TaskText.text = "";
            }
        }
       
    }

    /// <summary>
    /// Clears the jump and attack flags two seconds after Jump.
    /// </summary>
    void ResetJump()
    {
        Jumping = false;
        Attacking = false;
        JumpDir = new Vector3(0, 0, 0);
    }


    /// <summary>
    /// The tag checks run in order, so an object scored in the first branch is retagged and then
    /// also gets pushed by the second branch during the same call.
    /// </summary>
    void OnCollisionEnter(Collision ObjBody)
    {
        if (ObjBody.gameObject.tag == "Objects")
        {
            iTween.Stop(ScorePop.gameObject);
            ScorePopColor.a = 1;
            ScorePop.text = "";
            ScorePop.transform.position = new Vector2(0.5f, 0.4f);
            // Random.Range with ints excludes the maximum, so the score is 10, 20 or 30.
            var Score = 10 * Random.Range(1, 4);
            ScorePop.text = "+" + Score.ToString();
            PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore")+Score);
            Debug.Log("Force added");
            // This clears the pop even if the fade reset has not happened yet. A clear still pending
            // from an earlier hit is dropped, so it cannot wipe this pop early.
            CancelInvoke("ResetSCorePop");
            Invoke("ResetSCorePop", 2.1f);
            // Retagging stops the same object from scoring twice.
            ObjBody.gameObject.tag = "NoScore";        // Change the tag to No Score to make sure score will not be changed if the object is being hit again
            AudioSource.PlayClipAtPoint(Resources.Load("HitMuliple") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); // Plays the collision sound of object hit
        }

        if (ObjBody.gameObject.tag == "NoScore")               // add force if hit after Score pop
        {
            // Pushes along the current move direction plus a random upward 1 to 4, all scaled by
            // 20.
            ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x, MoveDir.y + Random.Range(1,5), MoveDir.z) * 20);
            Debug.Log("Force added");

            AudioSource.PlayClipAtPoint(Resources.Load("HitMuliple") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);  // Plays the collision sound of object hit

        }

        if (ObjBody.gameObject.tag == "Bullet")
        {
            Destroy(ObjBody.gameObject);
           Health -= 10;
            Debug.Log("Bullet Got hit"+Health);
          
            // The fill keeps 2.12 reference pixels per health point, so health 90 gives 190.8 of
            // the full 212.
            GuiTextureSizer(HealthBar, 2.12f * Health, 46); 


            GetComponent<Animation>().CrossFade("getHit", 0.1f);
         
        }
    }


    /// <summary>
    /// The flags switch only on a change of surface, so repeated stay events do not reset the audio
    /// every frame.
    /// </summary>
    void OnCollisionStay(Collision hit)
    {
        if (!inWater && hit.gameObject.tag == "Water")     // Sets anything to be done while in water
        {
            inWater = true;
            onGround = false;
            
            // Clearing this lets the scream play again on the next return to Ground.
            PlayScreamSound = false;
            MoveAudioTrigger = true;                         // Sets flag that the move sound can be played

            GetComponent<AudioSource>().clip = Swim;           // Uses the Swim sound until player hits onground
            GetComponent<AudioSource>().loop = false;

            CanPlaySwim = true;
        }
        if (!onGround && hit.gameObject.tag == "Ground")       // Sets anythin to be cone when player is on ground
        {
            inWater = false;
            onGround = true;
           
            MoveAudioTrigger = true;                        // Sets flag that the move sound can be played

            GetComponent<AudioSource>().clip = Walk;          // Uses the Walk sound until player enters the water
            // Walking sound loops, unlike the one-shot swim clip.
            GetComponent<AudioSource>().loop = true;
        }

        if (hit.gameObject.tag == "Objects")
        {
            
            Debug.Log("Force added");
        }



    }


    /// <summary>
    /// Needs HelpObj from Start, which is only set when "HelpObjects" exists.
    /// </summary>
    void WaitForHelp()
    {
        HelpObj.gameObject.SetActive(true);
        Time.timeScale = 0;
        
    }
    /// <summary>
    /// Shows the task panel and freezes time until InputControll sees a tap on it; the wording
    /// depends on the GameManager enemy type.
    /// </summary>
    void PauseforTask()
    {
        Debug.Log("Task");
        
        TaskPatch.enabled = true;
        TaskClose.enabled = true;
        if(GameManager.instance.enemytype!=GameManager.EnemyType.Robocroc)
        {
            TaskText.text = "TASK : Kill " + GameManager.TargetRef + " people";
        }
        else
        {
            TaskText.text = "TASK : Kill " + GameManager.TargetRef + " Animals";
        }
        Time.timeScale = 0;
       
    }

    /// <summary>
    /// Runs 2.1 s after a scoring hit; the alpha is left for Update's fade to reset.
    /// </summary>
    void ResetSCorePop()
    {
        ScorePop.text = "";
        ScorePop.transform.position = new Vector2(0.5f, 0.4f);
    }

    /// <summary>
    /// Turns a size measured on the 1280x800 reference page into screen pixels, anchored at the
    /// texture's origin.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));  
    }

}
