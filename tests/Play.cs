using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh game through the example's own setup, with the static state reset; then a test
/// holds input and runs frames as a player would.
/// </summary>
public class Play {

	public Play () {
		PauseMenu.pause = false;
		Ckeckpoint.POSITION = Vector3.zero;
		Program.Setup();
	}

	protected static void Run (int frames, params string[] inputs) {
		Program.Run(frames, inputs);
	}

	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static T Field<T> (object script, string name) {
		return Program.Field<T>(script, name);
	}
}
