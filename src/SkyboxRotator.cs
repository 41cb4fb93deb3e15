/*
 * Rotates the scene's skybox only while toggled on, and it starts off. The angle comes from
 * Time.time, so re-enabling jumps to the current time's angle rather than resuming.
 */
using UnityEngine;

public class SkyboxRotator : MonoBehaviour
{

    public float RotationPerSecond = 1.0f;
    private bool _rotate;

    protected void Update() {
        if (_rotate)
        {
            RenderSettings.skybox.SetFloat("_Rotation", Time.time * RotationPerSecond);
        }

    }

    public void ToggleSkyboxRotation()
    {
        _rotate = !_rotate;
    }
}
