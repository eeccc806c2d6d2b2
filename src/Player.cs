/*
 * Runs the player character every frame: it reads mouse, keyboard and gamepad input, moves the
 * body, picks an animation, casts the four element powers and keeps HP and mana. OnGUI then draws
 * the HP and mana gauges with immediate-mode GL from vertex strips that MakeBars builds once. The
 * frame counter T sequences everything: it starts at -255 for a fade-in, runs a get-up intro until
 * 240, and its value afterwards paces mana drain, mana regeneration and a slow HP drain. Death
 * runs its own fade through DEATH_COUNTER and respawns at Ckeckpoint.POSITION by setting T back to
 * -255.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	public Image BLACK_PANEL;

	/*
		1-fire
		2-air
		3-ice
		4-earth
	*/
	public int activePower;
	/// <summary>
	/// Number of unlocked powers; activePower stays in 1..POWERS, or 0 while nothing is unlocked.
	/// </summary>
	private int POWERS = 0;

	/// <summary>
	/// Besides being stats, HP and MANA are also indexes into the gauge strips: OnGUI darkens every
	/// bar segment after index HP or MANA.
	/// </summary>
	private int HP,MANA;
	private bool isJump;
	/// <summary>
	/// Frames left in a jump; each frame lifts 0.02*Jumptime, so a 15-frame jump rises
	/// 0.02*(15+14+...+1) = 2.4 units.
	/// </summary>
	private int Jumptime;
	/// <summary>
	/// Frames left in a dodge, set to 45; movement happens only while it is above 15.
	/// </summary>
	private int dodge;
	private Vector3 dodgeDir;
	private float rotY;
	private int HPMAX=210;
	private int MANAMAX=150;
	private Rigidbody rb;
	private Camera camera;

	/// <summary>
	/// Death fade countdown: set to 255 on the first dead frame and decremented once per frame
	/// until respawn.
	/// </summary>
	private int DEATH_COUNTER;

	private Vector3[] HOcontour;
	private Vector3[] HPbar;
	private Vector3[] MANAbar;

	private Animation anim;
	/// <summary>
	/// Frames of burning left; Update counts it down and deals 1 damage whenever the remaining
	/// count is a multiple of 20.
	/// </summary>
	public int BURNED;
	/// <summary>
	/// Set to 1 by the air power, so the 0.15 run speed holds only for frames in which the power is
	/// active.
	/// </summary>
	private int AIR_CHARGE;
	/// <summary>
	/// Set to 2 by the earth power; while non-zero it forces the forward charge and the fast run
	/// animation, and it outlasts the key release by one frame.
	/// </summary>
	public int EARTH_CHARGE;

	/// <summary>
	/// Previous-frame joystick button states; of these only wasB0pushed is read, and it blocks the
	/// mouse attack while button 0 was held.
	/// </summary>
	private bool wasB0pushed = false;
	private bool wasB1pushed = false;
	private bool wasB2pushed = false;
	private bool wasB3pushed = false;
	private bool wasB5pushed = false;
	/// <summary>
	/// Latch so the secondary power needs 15 mana to start but only 1 mana to continue.
	/// </summary>
	private bool wasP2activated=false;
	/// <summary>
	/// Frames of attack animation left; it blocks new attacks and walking.
	/// </summary>
	private int ATTACK_COOLDOWN;
	private int idle_time;
	private int gethit_time;

	private float speed=0.05f;

	private Texture2D symbol_fire;
	private Texture2D symbol_water;
	private Texture2D symbol_earth;
	private Texture2D symbol_air;

	private GameObject model;
	private GameObject fireLight;
	private GameObject iceShield;
	private GameObject flames;

	/// <summary>
	/// Frame counter: negative during the fade-in, 1..239 during the get-up intro, normal play from
	/// 240; Switch reads it to ignore triggers before the fade ends.
	/// </summary>
	public int T = -255;
	private GameObject target;
	public GameObject starting_tutorial;
	private GameObject target_circle;



	public bool isAlive()
	{
		return (HP>0);
	}

	/// <summary>
	/// Unlocks the next power in order and selects it at once.
	/// </summary>
	public void ADD_POWER()
	{
		POWERS++;
		activePower = POWERS;
	}
	private void OnCollisionStay (Collision c) {
	}

	/// <summary>
	/// The children "Model", "Model/skeleton", "FireLight", "IceShield", "Flames" and "target" must
	/// exist, or Find returns null and the following .gameObject throws.
	/// </summary>
	void Start () {
		HP=HPMAX;
		MANA=MANAMAX;
		symbol_fire = Resources.Load("symbol_fire") as Texture2D;
		symbol_water = Resources.Load("symbol_water") as Texture2D;
		symbol_earth = Resources.Load("symbol_earth") as Texture2D;
		symbol_air = Resources.Load("symbol_air") as Texture2D;
		camera = Camera.main;
		model = transform.Find("Model").gameObject;
		anim = transform.Find("Model").Find ("skeleton").GetComponent<Animation>();
		rb = GetComponent<Rigidbody> ();
		fireLight = transform.Find("FireLight").gameObject;
		iceShield = transform.Find("IceShield").gameObject;
		flames = transform.Find("Flames").gameObject;
		target_circle = transform.Find("target").gameObject;
		T = -255;
	}
	
	void Update () {
		// Returning here freezes all counters, so pausing also stops the cooldowns, regeneration
		// and fades.
		if(PauseMenu.pause)
		{
			return;
		}
		// Dead branch: holds the last frame of "die" and darkens BLACK_PANEL; for 255 frames no
		// input is read.
		if(HP<=0)
		{
			flames.SetActive(false);
			BURNED=0;
			gethit_time=0;
			if(DEATH_COUNTER==0)
			{
				DEATH_COUNTER=255;
			}
			MANA=0;
			anim["die"].time=anim["die"].length;
			anim["die"].speed=1;
			anim.Play("die");
			// Alpha rises as the counter falls: 0/255 on the first dead frame (counter 255) up to
			// 254/255 on the last one (counter 1).
			BLACK_PANEL.color = new Color(0,0,0,((float)(255-DEATH_COUNTER))/255);
			DEATH_COUNTER--;
			if(DEATH_COUNTER==0)
			{
				// Respawn sets HP to 210 rather than HPMAX, and setting T to -255 replays the
				// fade-in and get-up intro.
				HP=210;
				MANA=0;
				T = -255;
				transform.position =  Ckeckpoint.POSITION;
			}
			return;
		}
		Screen.lockCursor = true;
		// This increment runs only while alive and unpaused, so T counts live frames only.
		T++;
		if(T<=0)
		{
			// Fade-in: alpha goes from 255/255 at T=-255 down to 0 at T=0 while the body lies
			// frozen on the last frame of "die".
			BLACK_PANEL.color = new Color(0,0,0,((float)(-T))/255);
			anim["die"].time=anim["die"].length;
			anim["die"].speed=0;
			anim.Play("die");
			return;
		}
		// A steady 1 HP drain every 150 frames; it sits before the intro return, so it already
		// fires at T=150, and it never triggers the hit reaction.
		if(T%150 == 0)
		{
			Damage(1,null,false);
		}
		if(T<240)
		{
			if(T==1)
			{
				anim["die"].time=anim["die"].length;
				// Plays "die" backwards at half speed from its end, which makes the character get
				// up; the gauges are built on the first intro frame only.
				anim["die"].speed=-0.5f;
				anim.Play("die");
				if(HPbar==null)
				{
					MakeBars();
				}
			}
			else if(T==239)
			{
				starting_tutorial.SetActive(true);
				anim["die"].time=0;
				anim["die"].speed=1;
				// The small nudge sits next to resetting "die" to its first frame as the intro
				// ends.
				transform.Translate(0,0,0.01f);
			}
			return;
		}
		// Example: BURNED=60 deals damage when the count reaches 40, 20 and 0, which is 3 HP in
		// total.
		if(BURNED != 0)
		{
			flames.SetActive(true);
			BURNED--;
			if(BURNED % 20 == 0)
			{
				Damage(1,null,false);
			}
		}
		else
		{
			flames.SetActive(false);
		}
		
		// A target is picked once when the right button goes down and kept while it stays held;
		// releasing it clears the lock.
		if(Input.GetMouseButton(1))
		{
			if(target == null)
			{
				SetTarget();
			}
		}
		else
		{
			target = null;
		}
		float X=Input.GetAxis ("Horizontal");
		float Z=Input.GetAxis ("Vertical");
		// Dead zone: axis values under 0.1 in magnitude count as no input.
		if(Mathf.Abs(X)<0.1f)
		{
			X=0;
		}
		if(Mathf.Abs(Z)<0.1f)
		{
			Z=0;
		}
		Vector3 v=new Vector3(X,0,Z);
		// Animation priority: dodge, then hit stun, then attack, then run, then idle; after more
		// than 300 idle frames the idle animation becomes "dance".
		if(dodge!=0)
		{
			anim.Play("waitingforbattle");
		}
		else if(gethit_time!=0)
		{
			gethit_time--;
			anim.Play("die");
		}
		else if(ATTACK_COOLDOWN!=0)
		{
			ATTACK_COOLDOWN--;
			anim.Play("attack");
		}
		else if(X!=0 || Z!=0 || EARTH_CHARGE!=0 )
		{
			// Run animation speed follows stick deflection and is capped at 1; the earth charge
			// overrides it with 2.
			anim["run"].speed=Mathf.Min(Mathf.Sqrt(X*X+Z*Z),1);
			if(EARTH_CHARGE!=0)
			{
				anim["run"].speed=2;
			}
			anim.Play ("run");
			idle_time=0;
		}
		else
		{
			idle_time++;
			if(idle_time>300)
			{	
				anim.Play("dance");
			}
			else
			{
				anim.Play("waitingforbattle");
			}
		}
		// rotY is the yaw in degrees that projectiles use: toward the locked target, or else the
		// input direction turned by the camera yaw.
		if(target!=null)
		{
			Vector3 diff = target.transform.position-transform.position;
			rotY = -Mathf.Atan2 (diff.z, diff.x) * 180  / Mathf.PI;
		}
		else if(X!=0 || Z!=0)
		{
			rotY = -Mathf.Atan2 (Z, X) * 180  / Mathf.PI + camera.transform.eulerAngles.y;
		}

	// Space starts a physics-assisted jump when no target is locked; with a lock it starts a
	// dodge, or only a hop without added force when there is no stick input.
	if (Input.GetKey(KeyCode.Space)&&this.IsGrounded()&&Jumptime==0){
			if(target == null)
			{
				isJump=true;
				rb.AddForce(0, 20, 0);
				Jumptime=15;
			}
			else
			{
				if(dodge == 0)
				{
					float inputMagnitude = Mathf.Sqrt(Z*Z+X*X);
					if(inputMagnitude==0)
					{
						isJump=true;
						Jumptime=15;
					}
					else
					{
						// The dodge direction is the input rotated by the camera yaw and
						// normalized, so dodge distance does not depend on how far the stick is
						// pushed.
						dodgeDir = new Vector3(X,0,Z);
						dodgeDir = Quaternion.Euler (0, camera.transform.eulerAngles.y, 0) * dodgeDir;
						dodgeDir.Normalize();	
						// Dodge trace: movement happens while dodge is 45..16, adding
						// 0.006*(30+29+...+1) = 0.006*465 ≈ 2.79 units, and then come 15 frames of
						// standing still.
						dodge = 45;
					}
				}
			}
		}


		// Each power costs 30 mana, spawns its prefab 1 unit in front and sets a 60-frame
		// cooldown; activePower holds one value, so at most one branch runs.
		if (Input.GetMouseButtonDown(0) && !wasB0pushed && ATTACK_COOLDOWN==0)
		{
			if(activePower==1&&MANA >= 30)
			{

				Vector3 rotVec = new Vector3(0,rotY,0);
				// forwardDir is the horizontal unit vector at -rotY degrees; for example, input
				// Z=1 with camera yaw 0 gives rotY=-90 and forwardDir=(0,0,1).
				Vector3 forwardDir = new Vector3(Mathf.Cos((-rotY * Mathf.PI/180)), 0,Mathf.Sin((-rotY * Mathf.PI/180)  ));
				Object t = Resources.Load("Fireball");
				MANA-=30;
				Instantiate(t,transform.position+1*forwardDir,Quaternion.Euler(rotVec));
				ATTACK_COOLDOWN = 60;
			}
			else if(activePower==2&&MANA >= 30)
			{

				Vector3 rotVec = new Vector3(0,rotY,0); 
				Vector3 forwardDir = new Vector3(Mathf.Cos((-rotY * Mathf.PI/180)), 0,Mathf.Sin((-rotY * Mathf.PI/180)  ));
				Object t = Resources.Load("AirBolt");
				MANA-=30;
				Instantiate(t,transform.position+1*forwardDir,Quaternion.Euler(rotVec));
				ATTACK_COOLDOWN = 60;
			}
			if(activePower==3&&MANA >= 30)
			{
				Vector3 rotVec = new Vector3(0,rotY,0); 
				Vector3 forwardDir = new Vector3(Mathf.Cos((-rotY * Mathf.PI/180)), 0,Mathf.Sin((-rotY * Mathf.PI/180)  ));
				Object t = Resources.Load("Frostbolt");
				MANA-=30;
				Instantiate(t,transform.position+1*forwardDir,Quaternion.Euler(rotVec));
				ATTACK_COOLDOWN = 60;
			}
			if(activePower==4&&MANA >= 30)
			{

				Vector3 rotVec = new Vector3(0,rotY,0); 
				Vector3 forwardDir = new Vector3(Mathf.Cos((-rotY * Mathf.PI/180)), 0,Mathf.Sin((-rotY * Mathf.PI/180)  ));
				Object t = Resources.Load("EarthStrike");
				MANA-=30;
				Instantiate(t,transform.position+1*forwardDir,Quaternion.Euler(rotVec));
				ATTACK_COOLDOWN = 60;
			}
			// When a target is locked, the model snaps to face it at the moment of the cast.
			if(target!=null)
			{
				Vector3 diff = target.transform.position-transform.position;
				float angle = Mathf.Atan2(diff.x, diff.z);
				model.transform.rotation =  Quaternion.AngleAxis(angle * 180/Mathf.PI, Vector3.up);
			}
			
		}
		// Number keys select only powers already unlocked.
		if(Input.GetKey(KeyCode.Alpha1) && POWERS >= 1)
		{
			activePower=1;
		}
		if(Input.GetKey(KeyCode.Alpha2) && POWERS >= 2)
		{
			activePower=2;
		}
		if(Input.GetKey(KeyCode.Alpha3) && POWERS >= 3)
		{
			activePower=3;
		}
		if(Input.GetKey(KeyCode.Alpha4) && POWERS >= 4)
		{
			activePower=4;
		}

		// Both effects are turned off every frame and turned back on only while the power is held,
		// so they never outlast the key.
		fireLight.SetActive(false);
		iceShield.SetActive(false);
		// Middle mouse or Q runs the active power's sustained effect, draining 1 mana on even
		// frames, so about 30 mana per second at 60 frames.
		if ((Input.GetMouseButton(2) || Input.GetKey(KeyCode.Q)) && (wasP2activated||MANA>=15))
		{
			wasP2activated=true;
			if(activePower==1&&MANA >= 1)
			{
				fireLight.SetActive(true);
				fireLight.transform.RotateAround(transform.position,Vector3.up,1);
				if(T%2==0)
				{
					MANA--;
				}
			}

			else if(activePower==2&&MANA >= 1)
			{
				if(T%2==0)
				{
					MANA--;
				}
				// Air boost lasts one frame per set, so the higher speed holds only while the key
				// is held.
				AIR_CHARGE=1;
			}
			else if(activePower==3&&MANA >= 1)
			{
				if(T%2==0)
				{
					MANA--;
				}
				// While the shield object is active, Damage ignores all incoming hits.
				iceShield.SetActive(true);
			}
			else if(activePower==4&&MANA >= 1)
			{
				if(T%2==0)
				{
					MANA--;
				}
				EARTH_CHARGE=2;
			}
			else
			{
				wasP2activated=false;
			}
		}
		else
		{
			wasP2activated=false;
		}

		// Air takes precedence over earth, and the base speed of 0.05 is restored only when
		// neither charge is running.
		if(AIR_CHARGE!=0)
		{
			speed=0.15f;
			AIR_CHARGE--;
		}
		else if( EARTH_CHARGE!=0 )
		{
			EARTH_CHARGE--;
		}
		else
		{
			speed=0.05f;
		}

		// Scrolling cycles through unlocked powers with wraparound; for example, with POWERS=3,
		// scrolling down from 3 gives 4, which wraps to 1.
		float scroll = Input.GetAxis("Mouse ScrollWheel");
		if(scroll<0)
		{
			activePower++;
			if(activePower>POWERS)
			{
				if(POWERS==0)
				{
					activePower=0;
				}
				else
				{
					activePower=1;
				}
			}
		}
		else if(scroll>0)
		{
			activePower--;
			if(activePower<=0)
			{
				if(POWERS==0)
				{
					activePower=0;
				}
				else
				{
					activePower=POWERS;
				}
			}
		}
		wasB0pushed = Input.GetKey(KeyCode.Joystick1Button0);
		wasB1pushed = Input.GetKey(KeyCode.Joystick1Button1);
		wasB2pushed = Input.GetKey(KeyCode.Joystick1Button2);
		wasB3pushed = Input.GetKey(KeyCode.Joystick1Button3);
		wasB5pushed = Input.GetKey(KeyCode.Joystick1Button5);

		float u=Input.GetAxis ("RightH");
		// The right stick's horizontal axis orbits the camera around the player at 2 degrees per
		// unit per frame.
		camera.transform.RotateAround(transform.position, Vector3.up, u*2);
		
		if(isJump){
			transform.Translate (0, 0.02f*Jumptime, 0);
			Jumptime--;
			if(Jumptime==0){
				isJump=false;
			}
		}
		float moveMagnitude = Mathf.Sqrt(Z*Z+X*X);
		// The move vector is turned into camera space and normalized, so partial stick deflection
		// still moves at full speed.
		v = Quaternion.Euler (0, camera.transform.eulerAngles.y, 0) * v;
		v.Normalize();
		if(dodge!=0)
		{
			if(dodge > 15)
			{
				transform.Translate(dodgeDir*0.006f*(dodge-15));
			}
			dodge--;
		}
		else if(EARTH_CHARGE != 0)
		{
			// The earth charge drives the player 0.2 units per frame along the camera's forward
			// direction; it also sets v so the model faces that way.
			Vector3 a = new Vector3(0, 0,1);
			a = Quaternion.Euler (0, camera.transform.eulerAngles.y, 0) * a;
			a.Normalize();
			transform.Translate(a*0.2f);
			v = a;
		}
		else if(ATTACK_COOLDOWN==0 && gethit_time==0)
		{
			// Walking is suppressed during attack cooldown and hit stun.
			transform.Translate (v*speed);
		}
		
		// Regeneration adds 1 mana every 5th frame until MANA equals MANAMAX.
		if(MANA != MANAMAX)
		{
			if((T)%5==0)
			{
				MANA++;
			}
		}

		if(target!=null)
		{
			Vector3 diff = target.transform.position-transform.position;
			float angle = Mathf.Atan2(diff.x, diff.z);
			// While locked on, the model faces its movement direction when the player moves and
			// faces the target when standing still.
			if(dodge==0)
			{
				if(moveMagnitude!=0)
				{
					model.transform.rotation =  Quaternion.AngleAxis(Mathf.Atan2(v.x, v.z) * 180/Mathf.PI, Vector3.up);
				}
				else
				{
					model.transform.rotation =  Quaternion.AngleAxis(angle * 180/Mathf.PI, Vector3.up);
				}
			}
			// The camera is pitched 35 degrees and placed in its parent's space 7 units behind
			// along the player-to-target line and 5 units up.
			camera.transform.rotation = Quaternion.Euler(35,angle * 180/Mathf.PI,0 );
			camera.transform.localPosition = new Vector3(-7 * Mathf.Sin(angle), 5, -7 * Mathf.Cos(angle));
			// A lock is dropped as soon as the target reports itself as not targetable.
			if(!target.GetComponent<Enemies>().isTargetable)
			{
				target=null;
			}
		}
		else if(moveMagnitude!=0)
		{
			model.transform.rotation =  Quaternion.AngleAxis(Mathf.Atan2(v.x, v.z) * 180/Mathf.PI, Vector3.up);
		}
		if(target!=null)
		{
			target_circle.SetActive(true);
			target_circle.transform.position = new Vector3(target.transform.position.x,-0.9f,target.transform.position.z);
		}
		else
		{
			target_circle.SetActive(false);
		}
		// Height is capped at 5, and above 1.1 the body sinks by 0.015 per frame.
		if(transform.position.y>5)
		{
			transform.position = new Vector3(transform.position.x,5,transform.position.z);
		}
		if(transform.position.y>1.1f)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y-0.015f,transform.position.z);
		}
	}
	/// <summary>
	/// With the ice shield up, every hit is cancelled and the attacking enemy, if one is given,
	/// gets Damage(0,3) instead; otherwise HP drops, and a reacting hit that leaves the player
	/// alive starts 30 frames of stun.
	/// </summary>
	public void Damage(int i,Enemies enemy, bool react = true)
	{
		if(iceShield.activeSelf)
		{
			if(enemy!=null)
			{
				enemy.Damage(0,3);
			}
			return;
		}
		HP-=i;
		if(react && HP>0)
		{
			anim.Play("waitingforbattle");
			gethit_time=30;
		}
	}

	/// <summary>
	/// Draws nothing until the gauges exist, and nothing while HP is negative or the game is
	/// paused.
	/// </summary>
	void OnGUI()
	{
		if(HPbar==null)
		{
			return;
		}
		if(HP<0)
		{
			return;
		}
		if(PauseMenu.pause)
		{
			return;
		}
		// The dark red outline strip has HPMAX+4 vertex pairs, because its geometry starts 2 pairs
		// earlier and so reaches 2 pairs past each end of the HP strip.
		GL.Begin(GL.TRIANGLE_STRIP);
		GL.Color(new Color(0.6f, 0f , 0f, 1f));
		for(int i=0;i<HPMAX+4;i++)
		{
			GL.Vertex(HOcontour[2*i]);
			GL.Vertex(HOcontour[2*i+1]);
		}
		GL.End();
		
		GL.Begin(GL.TRIANGLE_STRIP);
		// The fill colour fades from white at a fresh hit (gethit_time 30) to pure red as the stun
		// runs out.
		GL.Color(new Color(1,((float)gethit_time)/30, ((float)gethit_time)/30, 1f));
		for(int i=0;i<HPMAX;i++)
		{
			GL.Vertex(HPbar[2*i]);
			GL.Vertex(HPbar[2*i+1]);
			// GL.Color affects only the vertices after it, so segments up to index HP stay
			// coloured and the rest turn black.
			if(i==HP)
			{
				GL.Color(new Color(0,0, 0, 1));
			}
		}
		GL.End();
		
		GL.Begin(GL.TRIANGLE_STRIP);
		GL.Color(new Color(0,1, 1, 1));
		for(int i=0;i<MANAMAX;i++)
		{
			GL.Vertex(MANAbar[2*i]);
			GL.Vertex(MANAbar[2*i+1]);
			if(i==MANA)
			{
				GL.Color(new Color(0,0, 0.7f, 1f));
			}
		}
		GL.End();
		if(activePower==1)
		{
			GUI.DrawTexture(new Rect( 60, 50, 124, 124), symbol_fire);
		}
		if(activePower==2)
		{
			GUI.DrawTexture(new Rect( 63, 63, 124, 124), symbol_air);
		}
		if(activePower==3)
		{
			GUI.DrawTexture(new Rect( 63, 63, 124, 124), symbol_water);
		}
		if(activePower==4)
		{
			GUI.DrawTexture(new Rect( 63, 63, 124, 124), symbol_earth);
		}

	}
	/// <summary>
	/// Casts a ray straight down from the centre, reaching 0.1 past the bottom of the collider's
	/// bounds.
	/// </summary>
	private bool IsGrounded () {
		float distToGround = collider.bounds.extents.y;
		return Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f);
	}
	/// <summary>
	/// Picks the targetable "Enemy"-tagged object within 10 horizontal units whose direction best
	/// matches the camera's facing.
	/// </summary>
	private void SetTarget () {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		Vector3 camDir = camera.transform.eulerAngles;
		// camFacing is the camera yaw as an (x, z) unit vector.
		Vector2 camFacing = new Vector2(Mathf.Sin(camDir.y*Mathf.PI/180),Mathf.Cos(camera.transform.eulerAngles.y*Mathf.PI/180));
		Vector2 direction = new Vector2();
		GameObject target=null;
		// Because max starts at 0, only enemies in front of the camera (dot product above 0) can
		// be chosen; if none qualify, the target stays null.
		float max = 0;
		foreach (GameObject obj in enemies) {
			direction.x =  obj.transform.position.x-transform.position.x;
			direction.y =  obj.transform.position.z-transform.position.z;
			if(direction.magnitude>10)
			{
				continue;
			}
			if(!obj.GetComponent<Enemies>().isTargetable)
			{
				continue;
			}
			direction.Normalize();
			float val = Vector2.Dot(camFacing,direction);
			if(val > max)
			{
				max = val;
				target = obj;
			}
		}
		this.target = target;
	}
	/// <summary>
	/// Each upgrade raises the cap and refills the stat; the gauges lengthen because OnGUI loops up
	/// to HPMAX and MANAMAX.
	/// </summary>
	public void INCREASE_HEALTH()
	{
		HPMAX+=100;
		HP=HPMAX;
	}
	public void INCREASE_MANA()
	{
		MANAMAX+=90;
		MANA=MANAMAX;
	}
	/// <summary>
	/// Returns false when HP is already full or the player is dead, so nothing is added; otherwise
	/// it adds i and clamps to HPMAX.
	/// </summary>
	public bool HEAL(int i)
	{
		if(HP==HPMAX)
		{
			return false;
		}
		if(HP<=0)
		{
			return false;
		}
		HP+=i;
		if(HP>=HPMAX)
		{
			HP=HPMAX;
		}
		return true;
	}
	/// <summary>
	/// Unlike HEAL, this also works while dead; it refuses only when mana is full.
	/// </summary>
	public bool HEALMANA(int i)
	{
		if(MANA==MANAMAX)
		{
			return false;
		}
		MANA+=i;
		if(MANA>=MANAMAX)
		{
			MANA=MANAMAX;
		}
		return true;
	}
	/// <summary>
	/// Builds triangle-strip vertex pairs (inner, outer) once, positioned from half the screen size
	/// and with y negated, so the gauges keep the screen size of their first build.
	/// </summary>
	private void MakeBars()
	{
		int w =125-Screen.width/2 ;
		int h =125-Screen.height/2 ;
		HPbar = new Vector3[2000];
		HOcontour = new Vector3[2010];
		MANAbar = new Vector3[2000];
		for(int i=0;i<=200;i++)
		{
			Vector3 v;
			// The angle is (i+120) degrees, so the HP arc runs from 120 to 320 degrees at 1 degree
			// per HP, with inner radius 80 and outer radius 95.
			v.x = (80 * Mathf.Cos(360*Mathf.PI*(i+120)/180/360)) + w;
			v.y = (80 * Mathf.Sin(360*Mathf.PI*(i+120)/180/360) + h)*-1;
			v.z=0;
			HPbar[2*i] = v;
			v.x = (95 * Mathf.Cos(360*Mathf.PI*(i+120)/180/360)) + w;
			v.y = (95 * Mathf.Sin(360*Mathf.PI*(i+120)/180/360) + h)*-1;
			v.z=0;
			HPbar[2*i+1] = v;
		}
		for(int i=0;i<=500;i++)
		{
			Vector3 v;
			// Past HP 200 the bar continues as a straight tail from the 320-degree end, 1.2 units
			// per HP; its first pair overwrites the arc's last pair.
			v.x = (80 * Mathf.Cos(Mathf.PI*320/180)) + i*1.2f + w;
			v.y = (80 * Mathf.Sin(Mathf.PI*320/180) + 3 + h)*-1;
			v.z=0;
			HPbar[2*(i+200)] = v;
			v.x = (95 * Mathf.Cos(Mathf.PI*320/180)) + i*1.2f + w;
			v.y = (95 * Mathf.Sin(Mathf.PI*320/180) + h)*-1;
			v.z=0;
			HPbar[2*(i+200)+1] = v;
		}
		// The outline starts at i=-2 (118 degrees) with radii 78 and 97, so it frames the HP strip
		// with a small border.
		for(int i=-2;i<=200;i++)
		{
			Vector3 v;
			v.x = (78 * Mathf.Cos(360*Mathf.PI*(i+120)/180/360)) + w;
			v.y = (78 * Mathf.Sin(360*Mathf.PI*(i+120)/180/360) + h)*-1;
			v.z=0;
			HOcontour[2*(i+2)] = v;
			v.x = (97 * Mathf.Cos(360*Mathf.PI*(i+120)/180/360)) + w;
			v.y = (97 * Mathf.Sin(360*Mathf.PI*(i+120)/180/360) + h)*-1;
			v.z=0;
			HOcontour[2*(i+2)+1] = v;
		}
		for(int i=0;i<=500;i++)
		{
			Vector3 v;
			v.x = (78 * Mathf.Cos(Mathf.PI*320/180)) + i*1.2f + w;
			v.y = (78 * Mathf.Sin(Mathf.PI*320/180) + 3 + h)*-1;
			v.z=0;
			HOcontour[2*(i+2+200)] = v;
			v.x = (97 * Mathf.Cos(Mathf.PI*320/180)) + i*1.2f + w;
			v.y = (97 * Mathf.Sin(Mathf.PI*320/180) + h)*-1;
			v.z=0;
			HOcontour[2*(i+2+200)+1] = v;
		}
		for(int i=0;i<=150;i++)
		{
			Vector3 v;
			// The mana arc runs clockwise from 118 to -32 degrees, inside the HP ring between
			// radii 75 and 80, so the base 150 mana fills the arc exactly.
			v.x = (80 * Mathf.Cos(360*Mathf.PI*(-i+118)/180/360)) + w;
			v.y = (80 * Mathf.Sin(360*Mathf.PI*(-i+118)/180/360) + h)*-1;
			v.z=0;
			MANAbar[2*i] = v;
			v.x = (75 * Mathf.Cos(360*Mathf.PI*(-i+118)/180/360)) + w;
			v.y = (75 * Mathf.Sin(360*Mathf.PI*(-i+118)/180/360) + h)*-1;
			v.z=0;
			MANAbar[2*i+1] = v;
		}
		// Mana past 150 extends along a straight tail at 1 unit per point.
		for(int i=0;i<=300;i++)
		{
			Vector3 v;
			v.x = (80 * Mathf.Cos(Mathf.PI*(-32)/180)) + i + w;
			v.y = (80 * Mathf.Sin(Mathf.PI*(-32)/180) - 3 + h)*-1;
			v.z=0;
			MANAbar[2*(i+150)] = v;
			v.x = (75 * Mathf.Cos(Mathf.PI*(-32)/180)) + i + w;
			v.y = (75 * Mathf.Sin(Mathf.PI*(-32)/180)  + h)*-1;
			v.z=0;
			MANAbar[2*(i+150)+1] = v;
		}
	}

	private struct vec2
	{
		float x;
		float y;
	}
}
