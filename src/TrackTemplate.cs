using UnityEngine;

// Attached to the above track and below track in track prefab (which is a set)
public class TrackTemplate : MonoBehaviour
{
    public GameObject aboveChimney, belowChimney, treasure;

    // Gradually animation
    protected bool isSpawnTrackGraduallyDone = true;
    Vector3 originalPos, targetPos;
    float speed = 10f;
    float startTime;
    float journeyLength;
    Vector3 newAboveChimneyPosition, newBelowChimneyPosition;   // Chimneys move closer when player passes

    bool hasPlayerPassed, isAdjustHeightDone;

    // Default values
    protected virtual void Start()
    {
        originalPos = transform.position;
        // The target is the track controller's total length minus one TRACK_LENGTH along z, so a
        // new track slides toward the end of the current run of tracks.
        targetPos = Vector3.forward * (GameObject.FindGameObjectWithTag("TrackManager").GetComponent<TrackController>().TotalTrackLength - Constants.TRACK_LENGTH);  // Use for gradually spawning - new chimneys will be spawned gradually until they reach the current position
        startTime = Time.time;
        journeyLength = Vector3.Distance(originalPos, targetPos);
        // Chimneys to move closer - offset
        newAboveChimneyPosition = aboveChimney.transform.position;
        newAboveChimneyPosition.y = Constants.OFFSET_ABOVE_CHIMNEY_WHEN_PLAYER_PASSES;
        newBelowChimneyPosition = belowChimney.transform.position;
        newBelowChimneyPosition.y = Constants.OFFSET_BELOW_CHIMNEY_WHEN_PLAYER_PASSES;
    }

    protected virtual void Update()
    {
        // When player passes, call move function
        if (hasPlayerPassed)
        {
            MoveChimneysWhenPlayerPasses(newAboveChimneyPosition, newBelowChimneyPosition);
        }

        // If chimneys reach target position
        if (transform.position.y == targetPos.y)
        {
            // Make spawnGraduallyDone to be true - only in the first time when new checkpoint was spawned
            if (!isSpawnTrackGraduallyDone)
            {
                isSpawnTrackGraduallyDone = true;
            }
        }
        else
        {
            // Only if spawnTrack (gradually) is set to true -> only in the first time when new checkpoint was spawned
            if (GameObject.FindGameObjectWithTag("TrackManager").GetComponent<TrackController>().SpawnTrackGradually)
            {
                // Move and reach target position gradually
                float distCovered = (Time.time - startTime) * speed;
                float fractionOfJourney = distCovered / journeyLength;
                transform.position = Vector3.Lerp(originalPos, targetPos, fractionOfJourney);
            }
        }
    }

    // Chimneys greet each others when player passes -> add more fun
    void MoveChimneysWhenPlayerPasses(Vector3 newAboveChimneyPosition, Vector3 newBelowChimneyPosition)
    {
        // Only y differs in the target positions; x and z are the ones taken in Start, so moving
        // the track afterwards is snapped back to those.
        aboveChimney.transform.position = Vector3.Lerp(aboveChimney.transform.position, newAboveChimneyPosition, Time.deltaTime * 2f);
        belowChimney.transform.position = Vector3.Lerp(belowChimney.transform.position, newBelowChimneyPosition, Time.deltaTime * 2f);
    }

    public bool IsSpawnTrackGraduallyDone
    {
        get
        {
            return isSpawnTrackGraduallyDone;
        }

        set
        {
            isSpawnTrackGraduallyDone = value;
        }
    }

    public bool IsAdjustHeightDone
    {
        get
        {
            return isAdjustHeightDone;
        }

        set
        {
            isAdjustHeightDone = value;
        }
    }

    public bool HasPlayerPassed
    {
        get
        {
            return hasPlayerPassed;
        }

        set
        {
            hasPlayerPassed = value;
        }
    }
}
