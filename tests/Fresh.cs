/*
 * xUnit makes a new instance for each test, so this constructor resets engine, ad networks, prefs
 * and the game's static flags before every test; tests run serially because all of that state is
 * static.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts on a fresh engine, as on a new install.
public abstract class Fresh
{
	protected Fresh ()
	{
		Engine.Reset ();
		AdNetwork.Reset ();
		adInitialize.initializeOnce = true;
		CGlobals.current_lvl = 10;
		CGlobals.isNextLevel = CGlobals.isStaring = CGlobals.isTilt = false;
	}

	protected static void Hit (GameObject target, string tag) =>
		target.SendMessage ("OnCollisionEnter", new Collision (new GameObject { tag = tag }));

	protected static GameObject At (float x, float y, float z)
	{
		var o = new GameObject ();
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}
}
