/*
 * Drives a ranged enemy frame by frame. It stays hidden until the player comes within 10 units. It
 * then picks an action by distance: idle, close in, cast a FireballEnemy, or back away. Health,
 * freeze and hit state live on the Enemies component on the same object; Start seeds it with HP
 * and Update reads it each frame. After death it plays the die animation for 120 frames, then
 * spawns a HealBall and destroys itself. All timing is counted in frames, not seconds.
 */
using UnityEngine;

public class Enemy2 : MonoBehaviour 
{
	private float speed = 0.02f;
	private int HP = 100;
	public bool isInvisible = true;
	
	private Player player;
	private GameObject model;
	private GameObject skeleton;
	private int ATTACKCOOLDOWN;
	private Animation anim;
	private int death_time;
	private Enemies enemy_script;
	public bool fury;

	void Start () 
	{
		player = GameObject.Find("Player").GetComponent<Player>();
		model = transform.Find("skeletonMage").gameObject;
		GetComponent<Enemies>().setHP(HP);
		GetComponent<Enemies>().isTargetable = true;
		anim = model.GetComponent<Animation>();
		enemy_script = GetComponent<Enemies>();
		skeleton = model.transform.Find("skeleton").gameObject;

		model.SetActive(!isInvisible);
		anim["attack"].speed = 0.5f;
	}

	// Update is called once per frame
	void Update () 
	{
		if (PauseMenu.pause) {
			return;
		}
		// Nothing runs until player.T reaches 240.
		if (player.T < 240) {
			return;
		}
		if (enemy_script.FREEZE != 0) {
			anim.Play("waitingforbattle");
			return;
		}

		// death_time counts frames spent dead. At exactly 120 the heal ball spawns and the object
		// is destroyed, so the spawn happens once.
		if (enemy_script.HP <= 0) {
			anim.Play("die");
			death_time ++;
			if (death_time == 120) {
				GameObject ball = Resources.Load("HealBall") as GameObject;
				Instantiate(ball, transform.position, new Quaternion());

				Destroy(gameObject);
			}
			return;
		}

		if (enemy_script.hit_time != 0) {
			anim.Play("die");
			return;
		}

		Vector3 dif_vec = player.transform.position - transform.position;
		float r = dif_vec.magnitude;
		dif_vec.y = 0;



		// While invisible, the skeleton's material alpha is forced to 0 each frame. Once the
		// player is within 10 units, the flag clears for good and the model is shown.
		if (isInvisible) {
			skeleton.renderer.material.color = new Color(1, 1, 1, 0);
			if (r < 10) {
				isInvisible = false;
				model.SetActive(true);
			}
		} else {


			// After a cast, ATTACKCOOLDOWN keeps the enemy in the attack animation for 180 frames
			// before it reacts to distance again.
			if (ATTACKCOOLDOWN != 0) {
				ATTACKCOOLDOWN --;
				anim.Play("attack");
				transform.Translate(new Vector3 (0.001f, 0, 0.001f));
				return;
			}

			dif_vec.Normalize();

			// Distance bands: beyond 15 it idles unless fury is set; over 10 it advances; over 5
			// it casts; 5 or less it retreats. With fury, any distance over 10 advances.
			if (r > 15 && !fury) {
				anim.Play("waitingforbattle");
			} else if (r > 10) {
				anim["run"].speed = 0.3f;
				anim.Play ("run");
				transform.Translate(dif_vec * speed);
				model.transform.rotation = Quaternion.Euler (0, -Mathf.Atan2 (-dif_vec.z, -dif_vec.x) * 180 / Mathf.PI - 90, 0);
			}
			else if (r > 5) 
			{
				anim.Play("attack");
				model.transform.rotation = Quaternion.Euler (0, -Mathf.Atan2 (-dif_vec.z, -dif_vec.x) * 180 / Mathf.PI - 90, 0);
				

				// The fireball spawns offset by vec, a unit direction in xz taken from the model's
				// yaw minus 90 degrees, raised 0.5 in y.
				float angle = model.transform.rotation.eulerAngles.y - 90;
				Vector3 angle_v = new Vector3 (0, angle, 0);
				Vector3 vec = new Vector3(Mathf.Cos (- angle * 3.14159f/180), 0.5f, Mathf.Sin (- angle * 3.14159f/180));
				GameObject b = Resources.Load("FireballEnemy") as GameObject;
				Instantiate(b ,transform.position + 1 * vec, new Quaternion());


				transform.Translate(new Vector3 (0.001f, 0, 0.001f));
				ATTACKCOOLDOWN = 180;
			}
			else
			{
				anim["run"].speed = 0.3f;
				anim.Play ("run");
				transform.Translate(dif_vec * - speed);
				model.transform.rotation = Quaternion.Euler (0, Mathf.Atan2 (-dif_vec.z, dif_vec.x)  * 180 / Mathf.PI - 90, 0);
			}			
		}

	}
	
}
