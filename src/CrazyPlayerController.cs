/*
 * Extends the base player's trigger handling with crazy-mode pickups. A grenade hides the trigger,
 * shows an explosion, plays a sound and ends the run through GrenadeDie. A clock hides the
 * trigger, shows an explosion and starts the frost only if it is not already active.
 */
using UnityEngine;

public class CrazyPlayerController : PlayerController {
	#region Collisions

	protected override void OnTriggerEnter (Collider trigger) {
		base.OnTriggerEnter (trigger);

		// The locked flag is set while this handling runs and is cleared at the end.
		if (!locked) {
			locked = true;

			if (!isDead) {
				if (trigger.gameObject.tag == "Grenade") {
					Debug.Log("Hit grenade");
					// Deactivating the hit object stops it from firing again.
					trigger.gameObject.SetActive (false);

					((CrazyEffectController) Global.effectController).SpawnGrenadeExplosionEffect ();

					Global.soundController.PlaySound (Constants.SOUND_TYPE.GRENADE);
					GrenadeDie ();
				} else if (trigger.gameObject.tag == "Clock") {
					Debug.Log("Hit clock");
					trigger.gameObject.SetActive (false);

					((CrazyEffectController) Global.effectController).SpawnClockExplosionEffect ();

					if (CrazyEffectController.isInFrozenMode == false) {
						((CrazyEffectController) Global.effectController).StartFrostEffect ();
						Global.soundController.PlaySound (Constants.SOUND_TYPE.FROZEN);
					}
				}
			}		

			locked = false;
		}
	}

	#endregion

	#region Special cases for the crazy mode

	public void GrenadeDie () {
		if (!isDead) {
			// Restores normal speed in case the frost had slowed time before death.
			Time.timeScale = 1;

			isDead = true;
			Global.canvasController.ShowDeadMenu ();
			Advertisement.ShowBanner ();
		}	
	}

	#endregion
}
