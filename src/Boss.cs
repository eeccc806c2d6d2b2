/*
 * Drives a boss that chases the player, fires a fireball every 500 frames and hits at close range.
 * It uses the shared Enemies component for HP, freezing and damage. At zero HP it runs a 70-frame
 * death fade on the player's music before dying. It then either loads level 2 or switches music,
 * and shows an HP bar while alive.
 */
using UnityEngine;
using System;

public class Boss : MonoBehaviour {

	Rect framePosition;
	Rect hpBarPos;
	public Texture2D HPbar;
	public Texture2D HPedge;
	public int HPMAX = 1000;
	GameObject player;
	GameObject model;
	Animation anim;
	private Enemies enemy_script;
	public AudioClip music;
	public int damage = 10;
	
	
	public Torch t1;
	public GameObject toActivate;
	
	/// <summary>
	/// Counts down from 70 during death; 0 means alive.
	/// </summary>
	private int isDeath = 0;
	
	private float speed = 0.05f;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		GetComponent<Enemies>().setHP(HPMAX);
		model = transform.Find("model").gameObject;
		anim = model.GetComponent<Animation>();
		enemy_script = GetComponent<Enemies>();
	}
	
	private int HP;
	private int ATTACK_COOLDOWN = 0;
	public bool LAST_BOSS = false;
	public GameObject message;
	int T = 0;
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		// The boss stays idle until the Player's own counter reaches 240.
		if(player.GetComponent<Player>().T < 240) return;
		++T;
		// Regenerates 1 HP every 60 frames while alive, capped at HPMAX.
		if(T%60 == 0 && enemy_script.HP > 0) {
			HP = enemy_script.HP + 1;
			if(HP > HPMAX) HP = HPMAX;
			GetComponent<Enemies>().setHP(HP);
		}
		if(isDeath != 0) {
			// Fades the player's music over 70 frames, for example 35 frames left gives volume
			// 0.5.
			player.GetComponent<AudioSource>().volume = isDeath/70f;
			--isDeath;
			if(isDeath == 0) {
				anim.Play("monster2Die");
				if(LAST_BOSS) {
					Application.LoadLevel(2);
				}
				if(music != null) {
					player.GetComponent<AudioSource>().clip = music;
					player.GetComponent<AudioSource>().Play();
					player.GetComponent<AudioSource>().volume = 1;
					if(message != null) message.SetActive(true);
				}
				Destroy(gameObject);
			}
			return;
		}
		
		HP = GetComponent<Enemies>().HP;
		// Starts the death sequence once, since the isDeath branch above returns before this check
		// on later frames.
		if(HP <= 0) {
			if(t1 != null) t1.Deactivate();
			if(toActivate != null) toActivate.SetActive(true);
			isDeath = 70;
			return;
		}
		if(enemy_script.FREEZE != 0) {
			anim.Play("monster2Land");
			return;
		}
		// Each attack locks the boss in its attack animation for 90 frames.
		if(ATTACK_COOLDOWN != 0) {
			anim.Play("monster2Attack1");
			--ATTACK_COOLDOWN;
			return;
		}
		Vector3 dir = player.transform.position - transform.position;
		float distance = dir.magnitude;
		dir.Normalize();
		if(T%500 == 0) {
			GameObject fireball = Resources.Load("FireballEnemy") as GameObject;
			Quaternion q = model.transform.rotation;
			Vector3 q2 = q.eulerAngles;
			// This local T is the model's yaw minus 90 degrees, not the frame counter.
			float T = q2.y - 90;
			Vector3 rot = new Vector3(0, T, 0);
			// Builds a unit direction in the XZ plane from that yaw, lifted 0.5 in Y, to offset
			// the fireball's spawn point.
			Vector3 toIn = new Vector3(Mathf.Cos(-T * Mathf.PI/180), 0.5f, Mathf.Sin(-T * Mathf.PI/180));
			Instantiate(fireball, transform.position + 1 *toIn, new Quaternion());
			ATTACK_COOLDOWN = 90;
		} else if(distance > 2.5) {
			anim.Play("monster2Run");
			transform.Translate(dir * speed);
		} else {
			// Within 2.5 units the hit lands at once, with a knockback of 2000 along the approach
			// direction and 1500 upward.
			player.GetComponent<Player>().Damage(damage, enemy_script, true);
			player.GetComponent<Rigidbody>().AddForce(dir.x * 2000, 1500, dir.z * 2000);
			ATTACK_COOLDOWN = 90;
		}
		
		model.transform.rotation = Quaternion.Euler(0, -Mathf.Atan2(-dir.z, -dir.x) * 180/Mathf.PI - 90, 0);
		// Keeps the boss from rising above height 8.
		if(transform.position.y > 8) {
			transform.position = new Vector3(transform.position.x, 8, transform.position.z);
		}
	}
	
	void OnGUI() {
		// The bar is hidden once HP reaches 0.
		if(HP <= 0) return;
		framePosition = new Rect();
		framePosition.x = (Screen.width - 1000) / 2;
		framePosition.y = Screen.height - 200;
		framePosition.width = 1000;
		framePosition.height = 100;
		GUI.DrawTexture(framePosition, HPedge);
		float percent = (float)HP / HPMAX;
		hpBarPos = new Rect();
		hpBarPos.x = framePosition.x + 105;
		hpBarPos.y = framePosition.y + 30;
		// The fill scales from 790 pixels at full HP, for example 500 of 1000 HP gives 395 pixels.
		hpBarPos.width = 790*percent;
		hpBarPos.height = 40;
		GUI.DrawTexture(hpBarPos, HPbar);
	}
	
}
