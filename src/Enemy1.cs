/*
 * Controls a skeleton that waits buried and cannot be targeted until the player comes near. It
 * then leaps out and chases and strikes the player. It reads freeze, hit-stun and HP from the
 * shared Enemies component to decide each frame whether it stays frozen, staggers, dies or acts.
 * After a 120-frame death it drops a heal ball.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour {
	
	Player player;
	GameObject model;
	float speed = 0.03f;
	private int ATTACKCOOLDOWN = 0;
	private int HP = 100;
	private int JUMP = 0;
	Animation anim;
	private int death_time = 0;
	private Enemies enemy_script;
	
	private bool isUnderground = true;
	/// <summary>
	/// Set as an offset below the spawn height. Start turns it into an absolute Y.
	/// </summary>
	public float PosInUnderground = -3;
	public float detectRadius = 5;
	/// <summary>
	/// When true, the skeleton chases from any distance instead of idling beyond 20 units.
	/// </summary>
	public bool fury = false;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>();
		model = transform.Find("skeletonDark").gameObject;
		GetComponent<Enemies>().setHP(HP);
		// It cannot be targeted while buried. It becomes targetable when it surfaces.
		GetComponent<Enemies>().isTargetable = false;
		PosInUnderground = transform.position.y + PosInUnderground;
		anim = model.GetComponent<Animation>();
		enemy_script = GetComponent<Enemies>();
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		if(player.T < 240) return;
		if(enemy_script.FREEZE != 0) {
			anim.Play("waitingforbattle");
			return;
		}
		if(enemy_script.HP <= 0) {
			anim.Play("die");
			++death_time;
			if(death_time == 120) {
				GameObject healBall = Resources.Load("HealBall") as GameObject;
				Instantiate(healBall, transform.position, new Quaternion());
				Destroy(gameObject);
			}
			return;
		}
		// While in hit-stun the die animation plays as a stagger and the skeleton does nothing
		// else.
		if(enemy_script.hit_time != 0) {
			anim.Play("die");
			return;
		}
		
		if(isUnderground) {
			Vector3 toPlayer = player.transform.position - transform.position;
			float distance = toPlayer.magnitude;
			transform.position = new Vector3(transform.position.x, PosInUnderground, transform.position.z);
			if(distance < detectRadius) {
				isUnderground = false;
				// The leap rises 0.02·JUMP per frame for 20 frames, 0.02·(20+19+…+1) = 4.2 units
				// in all.
				JUMP = 20;
				GetComponent<Enemies>().isTargetable = true;
				AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
				transform.position = new Vector3(transform.position.x, PosInUnderground, transform.position.z);
			}
		} else {
			if(JUMP != 0) {
				transform.Translate(0, 0.02f * JUMP, 0);
				--JUMP;
			}
			Vector3 toPlayer = player.transform.position - transform.position;
			// The distance is taken before Y is zeroed, so height difference counts toward attack
			// range.
			float distance = toPlayer.magnitude;
			toPlayer.y = 0;
			if(ATTACKCOOLDOWN != 0) {
				// The 70-frame attack deals damage once, at frame 35, and only if the player is
				// still within 2.2 units.
				if(ATTACKCOOLDOWN == 35 && distance < 2.2) {
					player.Damage(15, enemy_script, true);
				}
				ATTACKCOOLDOWN--;
				anim.Play("attack");
				transform.Translate(new Vector3(0.001f, 0, 0.001f));
				return;
			}
			toPlayer.Normalize();
			// Beyond 20 units a skeleton without fury stands idle. Between 2 and 20 it runs, and
			// within 2 it starts an attack.
			if(distance > 20 && !fury) {
				anim.Play("waitingforbattle");
			} else if(distance > 2) {
				anim["run"].speed = 0.3f;
				anim.Play("run");
				transform.Translate(toPlayer * speed);
			} else {
				if(ATTACKCOOLDOWN == 0) {
					anim.Play("attack");
					ATTACKCOOLDOWN = 70;
				}
			}
			// The model is turned to face along the direction to the player. When a frame's attack
			// branch returns early, the turn is skipped.
			model.transform.rotation = Quaternion.Euler(0, -Mathf.Atan2(-toPlayer.z, -toPlayer.x) * 180/Mathf.PI - 90, 0);
		}
	}
}
