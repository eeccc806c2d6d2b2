using UnityEngine;

/// <summary>
/// The assets that the scripts load by name, and the prefabs that the levels hold. Art and sound are blank
/// placeholders: a name, nothing drawn or heard.
/// </summary>
public static class Assets {

	public static void Register () {
		foreach (string name in new string[] { "pointer", "highlight", "symbol_fire", "symbol_air", "symbol_water", "symbol_earth", "BossBar", "BossFrame" }) {
			Blank<Texture2D>(name);
		}
		Blank<AudioClip>("Door");
		Blank<AudioClip>("Arena1");
		Blank<AudioClip>("BossMusic");
		Spell("Fireball").AddComponent<Fireball>();
		Spell("AirBolt").AddComponent<AirBolt>();
		Spell("Frostbolt").AddComponent<Frostbolt>();
		Spell("EarthStrike").AddComponent<EarthStrike>();
		GameObject fireball = Make("FireballEnemy", null, 0, 0, 0);
		fireball.AddComponent<FireballEnemy>();
		fireball.AddComponent<AudioSource>().clip = Blank<AudioClip>("FireballEnemySound");
		Resources.Register("FireballEnemy", fireball);
		GameObject heal = Make("HealBall", null, 0, 0, 0);
		heal.AddComponent<HealBall>();
		heal.AddComponent<Collider>().isTrigger = true;
		Resources.Register("HealBall", heal);
		Resources.Register("Warrior", Warrior(0, 0, 0));
		Resources.Register("Mage", Mage(0, 0, 0));
	}

	public static GameObject Make (string name, GameObject parent, float x, float y, float z) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>The blank asset of that kind registered under that name, made on first use.</summary>
	public static T Blank<T> (string name) where T : Object, new() {
		T asset = Resources.Load(name) as T;
		if (asset == null) {
			asset = new T();
			asset.name = name;
			Resources.Register(name, asset);
		}
		return asset;
	}

	/// <summary>A projectile: its script comes next, then the prefab is registered by the caller's name.</summary>
	static GameObject Spell (string name) {
		GameObject g = Make(name, null, 0, 0, 0);
		g.AddComponent<Collider>().isTrigger = true;
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>().clip = Blank<AudioClip>(name + "Sound");
		Make("Sphere", g, 0, 0, 0);
		Resources.Register(name, g);
		return g;
	}

	/// <summary>What every skeleton has: tag Enemy, Enemies, a body, the model, flames and ice shards.</summary>
	public static GameObject Skeleton (string name, string model, float x, float y, float z) {
		GameObject g = Make(name, null, x, y, z);
		g.tag = "Enemy";
		g.AddComponent<Enemies>();
		g.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>().clip = Blank<AudioClip>("Skeleton");
		Make(model, g, 0, 0, 0).AddComponent<Animation>();
		Make("Flames", g, 0, 0, 0).SetActive(false);
		GameObject ice = Make("Ice", g, 0, 0, 0);
		GameObject shards = Make("IceShards", ice, 0, 0, 0);
		foreach (string shard in new string[] { "1", "2", "3" }) Make(shard, shards, 0, 0, 0).SetActive(false);
		ice.SetActive(false);
		return g;
	}

	/// <summary>
	/// A warrior buried so that, risen, it stands where it was put; it rises for a hero that comes within 10 units of
	/// where it lies, so that one made 7 units from him rises too.
	/// </summary>
	public static GameObject Warrior (float x, float y, float z) {
		GameObject g = Skeleton("Warrior", "skeletonDark", x, y, z);
		Enemy1 warrior = g.AddComponent<Enemy1>();
		warrior.PosInUnderground = -4.2f;
		warrior.detectRadius = 10;
		return g;
	}

	public static GameObject Mage (float x, float y, float z) {
		GameObject g = Skeleton("Mage", "skeletonMage", x, y, z);
		Make("skeleton", g.transform.Find("skeletonMage").gameObject, 0, 0, 0).AddComponent<Renderer>();
		g.AddComponent<Enemy2>();
		return g;
	}
}
