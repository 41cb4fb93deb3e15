/*
 * Runs the crazy-mode effects: a timed slow-motion frost state, plus explosion objects that appear
 * at the player. Start builds one effect of each kind at z minus 10 from the player, then resets
 * the time scale and the frozen flag. StartFrostEffect lowers Time.timeScale, applies the camera
 * frost and sets the static flags. It then schedules StopFrostEffect through a coroutine, and
 * StopFrostEffect restores a scale of 1 and clears the frost. Each spawn method appends a new
 * effect and then calls its delete helper, which destroys the oldest one, so at most one effect of
 * each kind remains.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrazyEffectController : EffectController {

	/// <summary>
	/// Static copy of the scale the frost methods set, so other code can read it: 0.52 while
	/// frozen, 1 otherwise.
	/// </summary>
	public static float currentTimeScale = 1;

	List <GameObject> grenadeExplosionEffects;
	List <GameObject> clockExplosionEffects;

	public GameObject mainCamera;
	FrostEffect frostEffect;

	/// <summary>
	/// Read by CrazyPlayerController so a second clock hit does not restart the frost while it is
	/// active.
	/// </summary>
	public static bool isInFrozenMode;

	float maxFrostAmount = 0.43f;
	float frostTimeScale = 0.52f;
	float frozenDuration = 6; 

	#region Start

	protected override void Start () {
		base.Start ();

		grenadeExplosionEffects = new List<GameObject> ();
		clockExplosionEffects = new List<GameObject> ();

		SpawnGrenadeExplosionEffectForTheFirstTime ();
		SpawnClockExplosionEffectForTheFirstTime ();

		// The camera must carry a FrostEffect, because the frost methods use this reference
		// without checking it.
		frostEffect = mainCamera.GetComponent<FrostEffect> ();
		// Time.timeScale and the static flag are global and outlive a scene reload, so both are
		// reset here in case a game ended while frozen.
		Time.timeScale = 1;

		isInFrozenMode = false;
	}

	#endregion

	#region Frost effect

	public void StartFrostEffect () {
		Time.timeScale = frostTimeScale;
		frostEffect.FrostAmount = maxFrostAmount;

		isInFrozenMode = true;

		// WaitForSeconds counts scaled time, so at a scale of 0.52 the 6 seconds last about 11.5
		// real seconds (6 / 0.52).
		StartCoroutine (WaitToStopFrostEffect (frozenDuration));

		currentTimeScale = frostTimeScale;
	}

	public void StopFrostEffect () {
		Time.timeScale = 1;
		frostEffect.FrostAmount = 0;

		currentTimeScale = 1;

		isInFrozenMode = false;
	}

	IEnumerator WaitToStopFrostEffect (float seconds) {
		yield return new WaitForSeconds (seconds);
		StopFrostEffect ();
	}

	#endregion

	#region Grenade spawner

	void SpawnGrenadeExplosionEffectForTheFirstTime () {
		Vector3 effectPosition = player.transform.position;
		// This first effect goes 10 units behind the player's depth, and it is the one the next
		// spawn will destroy.
		effectPosition.z -= 10;

		GameObject newEffect = Instantiate (gemExplosionEffectPrefab);
		newEffect.transform.SetParent (this.transform);
		newEffect.transform.position = effectPosition;

		grenadeExplosionEffects.Add (newEffect);

		// The list holds one entry here, so nothing is removed yet.
		DeleteGrenadeExplosionEffect ();
	}

	public void SpawnGrenadeExplosionEffect () {
		Vector3 effectPosition = player.transform.position;
		// Real spawns go one unit above the player.
		effectPosition.y += 1;

		GameObject newEffect = Instantiate(gemExplosionEffectPrefab);
		newEffect.transform.SetParent(this.transform);
		newEffect.transform.position = effectPosition;

		grenadeExplosionEffects.Add (newEffect);

		DeleteGrenadeExplosionEffect ();
	}

	void DeleteGrenadeExplosionEffect () {
		// the most recent 1 effect would be used
		if (grenadeExplosionEffects.Count > 1) { 
			// Each spawn adds one entry after the last trim. The count therefore reaches 2, and
			// removing index 0 leaves only the newest effect.
			Destroy (grenadeExplosionEffects [0]);

			grenadeExplosionEffects.RemoveAt (0);
		}
	}

	#endregion

	#region Clock spawner

	void SpawnClockExplosionEffectForTheFirstTime () {
		Vector3 effectPosition = player.transform.position;
		// Same warm-up as the grenade effect: placed off the player's depth and replaced on the
		// first real clock hit.
		effectPosition.z -= 10;

		GameObject newEffect = Instantiate (gemExplosionEffectPrefab);
		newEffect.transform.SetParent (this.transform);
		newEffect.transform.position = effectPosition;

		clockExplosionEffects.Add (newEffect);

		DeleteClockExplosionEffect ();
	}

	public void SpawnClockExplosionEffect () {
		Vector3 effectPosition = player.transform.position;
		effectPosition.y += 1;

		GameObject newEffect = Instantiate(gemExplosionEffectPrefab);
		newEffect.transform.SetParent(this.transform);
		newEffect.transform.position = effectPosition;

		clockExplosionEffects.Add (newEffect);

		DeleteClockExplosionEffect ();
	}

	void DeleteClockExplosionEffect () {
		// the most recent 1 effect would be used
		if (clockExplosionEffects.Count > 1) { 
			// Keeps only the newest clock effect, in the same way as the grenade list.
			Destroy (clockExplosionEffects [0]);

			clockExplosionEffects.RemoveAt (0);
		}
	}

	#endregion
}
