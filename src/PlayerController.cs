using UnityEngine;


// Controlling player - Keep forward speed, jump, react to collisions, temporary settings, CharacterCollider - showing the current character
public class PlayerController : MonoBehaviour
{

    public GameObject[] characters;     // Contains prefabs of player's various shapes

    // Movement
    private Rigidbody rigidBody;
    private float currentSpeed;
    private Vector3 moveVector = Vector3.zero;

    // Class storage
    public static int currentCharacterIndex = 0;    // Player spawn default character, will not be set back to 0 if player is not dead

    // Events
    protected bool isDead, locked;

    public bool IsDead { get { return isDead; } set { isDead = value; } }

    // Set default values
    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
        currentSpeed = Constants.SPEED;
        moveVector = Vector3.forward;
        SpawnPlayer();
    }


    void Update()
    {
        // Only when player is not dead and game is playing
        if (!isDead)
        {
            // After Load level animation is done, arrow animates
            if (Time.timeSinceLevelLoad < Constants.ANIMATION_DURATION)
            {
                return;
            }
            // Set gravity to true after animation is done
            rigidBody.useGravity = true;
            // Copies the whole velocity so gravity and jump effects stay on y and only the forward
            // z speed is forced.
            moveVector = rigidBody.velocity;
            // Set Z axis velocity only
            moveVector.z = currentSpeed;
            rigidBody.velocity = moveVector;

            // Touch anywhere to jump, but prevent touching in the upper bar. If player is dead, cannot jump either
            if (Input.GetMouseButtonDown(0))
            {
                float yPos = Input.mousePosition.y;
                // Integer math: Screen.height * 7 / 8 is rounded down, e.g. 1000 gives 875, so
                // taps at y 875 and above are ignored.
                if (yPos < Screen.height * 7 / 8)        // Cannot jump in the upper 12.5% of the screen
                {
                    Jump();
                }
            }

            // If player's position exceeds above Y limit, player dies
            if (isPlayerOverAboveYLimit())
            {
                Die();
            }

        }
    }

    // Outside 3d character mesh, will show only the current character chosen by player
    void SpawnPlayer()
    {
        for (int i = 0; i < characters.Length; i++)
        {
            characters[i].SetActive(false);
        }
        characters[currentCharacterIndex].SetActive(true);
    }

    // Make arrow go upward and play jump sound
    void Jump()
    {
        rigidBody.AddForce(new Vector3(0, 700, 0));
        Global.soundController.PlaySound(Constants.SOUND_TYPE.FLAP);
    }

    // Called when player is dead
    void Die()
    {
        if (!isDead)    // To prevent from calling too many times by locked and isDead variables
        {
            // Undoes any slowed or paused time scale so the dead menu animations run at normal
            // speed.
            Time.timeScale = 1;         // Reset time scale to normal
            isDead = true;              // Dead -> freeze the game
            Global.soundController.PlaySound(Constants.SOUND_TYPE.DIE);
            Global.canvasController.ShowDeadMenu();
            Advertisement.ShowBanner();
        }
    }

    // Hit chimneys
    void OnCollisionEnter(Collision collision)
    {
        // The locked flag guards the body against re-entry while it runs; together with isDead it
        // keeps Die from running twice.
        if (!locked)
        {
            locked = true;
            if (!isDead)
            {
                Debug.Log("Hit chimneys");
                Die();
            }
            locked = false;
        }
    }

    // OnTriggerExit - Pass chimneys
    void OnTriggerExit(Collider trigger)
    {
        if (!locked)
        {
            locked = true;
            if (!isDead && trigger.gameObject.tag == "Track")
            {
                Debug.Log("Pass Chimneys");
                // Only objects tagged "Track" reach this line, and they are expected to carry a
                // TrackTemplate component.
                trigger.gameObject.GetComponent<TrackTemplate>().HasPlayerPassed = true;   // When player passes, chimneys will move closer to each other
                Global.scoreController.IncreaseScore();
                Global.soundController.PlaySound(Constants.SOUND_TYPE.PASS);
            }
            locked = false;
        }
    }

    protected virtual void OnTriggerEnter(Collider trigger)
    {
        if (!locked)
        {
            locked = true;
            if (!isDead && trigger.gameObject.tag == "Gem")
            {
                Debug.Log("Hit gem");

                // The gem is disabled before scoring so it cannot trigger again.
                trigger.gameObject.SetActive(false);    // When gem is collected -> gem is no longer present
                Global.effectController.SpawnGemExplosionEffect();    // Spawn gem effect

                Global.soundController.PlaySound(Constants.SOUND_TYPE.PICK_GEM);     // Sound
                Global.scoreController.IncreaseGem();    // Increase gem
            }
            locked = false;
        }
    }

    // To check player's position to prevent from flying too high
    bool isPlayerOverAboveYLimit()
    {
        if (transform.position.y > Constants.MAX_HEIGHT)
        {
            return true;
        }
        return false;
    }


    // Check if player has been reborn with saved values
    public bool IsReborn()
    {
        // A saved score of 0 is treated as no rebirth, so a rebirth taken with a score of 0
        // restarts as a fresh game.
        if (Global.scoreController.SavedScore == 0)
        {
            return false;
        }
        return true;
    }
}
