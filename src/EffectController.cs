using UnityEngine;
using System.Collections.Generic;

// Responsible for showing effects in GameScene - such as gemExplosionEffect
public class EffectController : MonoBehaviour
{
    public GameObject player;
    public GameObject gemExplosionEffectPrefab; // Effect will originate from this prefab

    List<GameObject> gemExplosionEffects; // List of games objects that store cloned effects

    protected virtual void Start()
    {
        gemExplosionEffects = new List<GameObject>(); // Initialize gemExplosionEffects
        // Spawns one effect at scene load, 10 units behind the player on z, and trims the list
        // right away, so the first real pickup does not pay the prefab's first-spawn cost.
        SpawnGemExplosionEffectForTheFirstTime();  // Spawn gem explosion effect when game scene loads
    }

    // A gemExplosionEffect is big and has a total of 20-30 particles. If player has not picked or touch any true gem (enabled) yet, this function will play to load effect at better times
    void SpawnGemExplosionEffectForTheFirstTime()
    {
        Vector3 pos = player.transform.position;
        pos.z -= 10f;
        GameObject newEffect = Instantiate(gemExplosionEffectPrefab);
        newEffect.transform.SetParent(transform); // Hierarchy purpose
        newEffect.transform.position = pos;
        gemExplosionEffects.Add(newEffect);
        DeleteGemExplosionEffect();
    }

    // Gem explosion effect
    public void SpawnGemExplosionEffect()
    {
        Vector3 pos = player.transform.position;
        pos.y += 1f;
        GameObject newEffect = Instantiate(gemExplosionEffectPrefab);
        newEffect.transform.SetParent(transform); // Hierarchy purpose
        newEffect.transform.position = pos;
        gemExplosionEffects.Add(newEffect);
        DeleteGemExplosionEffect();
    }

    // Keep gemExplosionEffect list small
    void DeleteGemExplosionEffect()
    {
        // At most one effect stays alive: each new spawn destroys the oldest, so a quick second
        // pickup cuts the earlier explosion short.
        if (gemExplosionEffects.Count > 1) // If count > 1
        {
            Destroy(gemExplosionEffects[0]);    // Destroy INDEX 0
            // Destroy does not remove the list entry, so without RemoveAt the list would keep a
            // destroyed object at index 0.
            gemExplosionEffects.RemoveAt(0);    // Remove INDEX 0 - important
        }
    }
}
