using UnityEngine;
using System.Collections.Generic;

// Responsible for laying tracks (sets of chimneys) ahead of the player - spawn new ones at the end, remove passed ones
public class TrackController : MonoBehaviour
{
    public GameObject[] trackPrefabs;   // A random one of these is spawned for each new track
    public GameObject player;

    List<GameObject> activeTracks;      // Tracks on screen, the oldest first
    float totalTrackLength;             // z where the next track goes
    bool spawnTrackGradually;           // Tracks spawned after the first ones rise from below

    void Start()
    {
        activeTracks = new List<GameObject>();
        // The first tracks stand in place
        for (int i = 0; i < Constants.NUMBER_OF_TRACK_ON_SCREEN; i++)
        {
            SpawnTrack(0f);
        }
        spawnTrackGradually = true;
    }

    void Update()
    {
        // Player has gone past the first track on screen -> spawn a new track at the end and remove the oldest
        if (player.transform.position.z - Constants.SAVE_ZONE > totalTrackLength - Constants.NUMBER_OF_TRACK_ON_SCREEN * Constants.TRACK_LENGTH)
        {
            SpawnTrack(Constants.ORIGINAL_Y_POSITION_FOR_TRACK);
            DeleteTrack();
        }
    }

    void SpawnTrack(float y)
    {
        GameObject track = Instantiate(trackPrefabs[Random.Range(0, trackPrefabs.Length)]);
        track.transform.SetParent(transform); // Hierarchy purpose
        track.transform.position = new Vector3(0f, y, totalTrackLength);
        TrackTemplate trackTemplate = track.GetComponent<TrackTemplate>();
        trackTemplate.IsSpawnTrackGraduallyDone = !spawnTrackGradually;   // TrackTemplate raises it to y 0
        AdjustHeight(trackTemplate);
        activeTracks.Add(track);
        totalTrackLength += Constants.TRACK_LENGTH;
    }

    // Random gap - move each chimney up by a random offset
    void AdjustHeight(TrackTemplate trackTemplate)
    {
        Vector3 pos = trackTemplate.aboveChimney.transform.position;
        pos.y += Random.Range(Constants.OFFSET_MIN_FOR_ABOVE_CHIMNEY, Constants.OFFSET_MAX_FOR_ABOVE_CHIMNEY);
        trackTemplate.aboveChimney.transform.position = pos;
        pos = trackTemplate.belowChimney.transform.position;
        pos.y += Random.Range(Constants.OFFSET_MIN_FOR_BELOW_CHIMNEY, Constants.OFFSET_MAX_FOR_BELOW_CHIMNEY);
        trackTemplate.belowChimney.transform.position = pos;
        trackTemplate.IsAdjustHeightDone = true;
    }

    // Keep the number of tracks on screen
    void DeleteTrack()
    {
        Destroy(activeTracks[0]);
        activeTracks.RemoveAt(0);
    }

    public float TotalTrackLength
    {
        get
        {
            return totalTrackLength;
        }
    }

    public bool SpawnTrackGradually
    {
        get
        {
            return spawnTrackGradually;
        }
    }
}
