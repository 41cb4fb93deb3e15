/*
 * Gives some crazy-mode track pieces chimneys that bob up and down. Start picks a random effect
 * type. Update waits until the base spawn and height adjustment finish, records the chimney
 * positions once, and then animates the chosen chimneys each frame until the player passes. The
 * base Update runs last every frame.
 */
using UnityEngine;

// This script overrides the TrackTemplate for the crazy mode
public class CrazyTrackTemplate : TrackTemplate {

	// These variables are for the effect of moving chimneys up and down
	bool hasGotOriginalPositionInfo = false;
	/// <summary>
	/// Captured once, after spawning and height adjustment finish; they serve as the centre of the
	/// oscillation.
	/// </summary>
	Vector3 originalAboveChimneyPosition;
	Vector3 originalBelowChimneyPosition;
	float maxYOffsetForMovingChimneyUp = 3f;
	float maxYOffsetForMovingChimneyDown = 2f;
	bool moveAboveChimneyUpForTheFirstTime = false;
	bool moveBelowChimneyUpForTheFirstTime = false;

	int effectType = 0; // 0 = none; 1 = movingAbove; 2 = movingBelow; 3 = both

	#region Start

	protected override void Start () {
		base.Start ();

		CreateEffectType ();
	}

	#endregion

	#region Update

	protected override void Update () {
		// Positions are recorded only after the base class has placed the chimneys, so the motion
		// centres on their final spots.
		if (hasGotOriginalPositionInfo == false 
			&& this.IsSpawnTrackGraduallyDone == true 
			&& this.IsAdjustHeightDone == true) {
			hasGotOriginalPositionInfo = true;

			originalAboveChimneyPosition = aboveChimney.transform.position;
			originalBelowChimneyPosition = belowChimney.transform.position;
		}

		// Animation stops once the player has passed this piece.
		if (this.HasPlayerPassed == false 
			&& this.IsSpawnTrackGraduallyDone == true 
			&& this.IsAdjustHeightDone == true 
			&& hasGotOriginalPositionInfo == true) {
			if (effectType == 1) {
				MoveAboveOrBelowChimneyEffect (1, originalAboveChimneyPosition, ref moveAboveChimneyUpForTheFirstTime, maxYOffsetForMovingChimneyUp);
			} else if (effectType == 2) {
				MoveAboveOrBelowChimneyEffect (2, originalBelowChimneyPosition, ref moveBelowChimneyUpForTheFirstTime, maxYOffsetForMovingChimneyDown);
			} else if (effectType == 3) {
				MoveAboveOrBelowChimneyEffect (1, originalAboveChimneyPosition, ref moveAboveChimneyUpForTheFirstTime, maxYOffsetForMovingChimneyUp);
				MoveAboveOrBelowChimneyEffect (2, originalBelowChimneyPosition, ref moveBelowChimneyUpForTheFirstTime, maxYOffsetForMovingChimneyDown);
			}
		}

		base.Update ();
	}

	#endregion
		
	#region Move chimneys up and down

	void CreateEffectType () {
		// Random.Range on ints excludes the maximum, so seed runs 0 to 99. Each of types 0 to 3
		// gets 20 percent. Seeds 80 to 99 match no branch and leave effectType at 0, so in total
		// 40 percent of pieces stay still.
		int seed = Random.Range (0, 100);
		if (seed >= 0 && seed < 20) { // 0 = none
			effectType = 0;
		} else if (seed >= 20 && seed < 40) { // 1 = movingAbove
			effectType = 1;
		} else if (seed >= 40 && seed < 60) { // 2 = movingBelow
			effectType = 2;
		} else if (seed >= 60 && seed < 80) { // 3 = both
			effectType = 3;
		}
	}

	/// <summary>
	/// The ref flag makes the first-call setup run only once per chimney. After that, the above
	/// chimney follows original y + maxOffset * sin(5t). For example, with original y 5 and offset
	/// 3 it spans 2 to 8 over a period of about 1.26 seconds. The below chimney subtracts, so it
	/// moves in the opposite phase.
	/// </summary>
	void MoveAboveOrBelowChimneyEffect (int type, Vector3 originalPosition, ref bool moveForTheFirstTime, float maxOffset) {
		if (moveForTheFirstTime == false) {
			moveForTheFirstTime = true;

			Vector3 initialPosition = originalPosition;

			if (type == 1) { // above
				initialPosition.y += maxOffset;

				aboveChimney.transform.position = initialPosition;
				originalPosition = aboveChimney.transform.position;
			} else if (type == 2) { // below
				initialPosition.y -= maxOffset;

				belowChimney.transform.position = initialPosition;
				originalPosition = belowChimney.transform.position;
			}
		}

		Vector3 modifiedPosition = originalPosition;
		if (type == 1) { // above
			// position.y = original + offset * sin (speed * time)
			modifiedPosition.y = originalPosition.y + maxOffset * Mathf.Sin (Time.time * 5);

			aboveChimney.transform.position = modifiedPosition;
		} else if (type == 2) { // below
			modifiedPosition.y = originalPosition.y - maxOffset * Mathf.Sin (Time.time * 5);

			belowChimney.transform.position = modifiedPosition;
		}
	}

	#endregion
}
