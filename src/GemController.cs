using UnityEngine;

// Responsible for controlling gems - rotate, adjust world position when gems are moved, set positions when spawning
public class GemController : MonoBehaviour
{
    Vector3 randomPosVector;
    Vector3 upAndDownVector;

    // Give random position and spawn gem. Spawn gem gradually
    void Start()
    {
        randomPosVector = transform.position;
        // Random.Range with floats includes both ends, so the gem sits between min and max above
        // its spawn point.
        randomPosVector.y += RandomPosition(Constants.OFFSET_MIN_FOR_GEM, Constants.OFFSET_MAX_FOR_GEM);  // This offset is to determine how high from target pos the gem will be
        transform.position = randomPosVector;
        randomPosVector = transform.localPosition;  // Update bobs the gem around this height, which moves with its track
    }

    void Update()
    {
        // Only when game is in play state
        if (Time.timeScale > 0)
        {
            transform.RotateAround(transform.position, transform.up, Time.deltaTime * 90f);
            upAndDownVector = transform.localPosition;
            // A fixed bob of ±0.06 around the height set in Start.
            upAndDownVector.y = randomPosVector.y + 0.06f * Mathf.Sin(Time.timeSinceLevelLoad);
            transform.localPosition = upAndDownVector;
        }
    }

    // Return random offset
    float RandomPosition(float min, float max)
    {
        return Random.Range(min, max);
    }
}
