// Stand-in for the frost image effect on the camera: it keeps FrostAmount and draws nothing.
using UnityEngine;

public class FrostEffect : MonoBehaviour
{
    public float FrostAmount;
}
