/*
 * Drives a follow camera. During an intro of Constants.ANIMATION_DURATION seconds it slides down
 * onto its follow point. After that, Update eases it toward the player's starting offset and aims
 * it at the player, while FixedUpdate adds a slow sideways sway as long as the player is alive.
 * The startTransition counter, rising from 0 past 1, switches between these phases.
 */
using System;
using System.Collections;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;
    private Transform target;
    private Vector3 startOffset;
    float xOffset = 20f;
    Boolean doneWaiting = true;
    private float savedXOffset = 20f;
    private Vector3 verticalMoveVector;
    private Vector3 horizontalMoveVector;
    private float startTransition;       
    void Start()
    {
        target = player.transform;
        startOffset = transform.position - target.position;
        startOffset.z += 2;
    }

    // Update is called once per frame
    void Update ()
    {
        verticalMoveVector = target.position + startOffset;
        verticalMoveVector.x = target.position.x;


        if(startTransition > 1.0f){


            transform.position = Vector3.Lerp(transform.position, verticalMoveVector, Time.deltaTime * 0.65f); //camera moving backwards        
            transform.LookAt(target.position);
        }
        else{
            transform.position = Vector3.Lerp(verticalMoveVector + Constants.ANIMATION_OFFSET, verticalMoveVector, startTransition);
            // With a 4 second duration the counter gains 0.25 per second, so the intro ends after
            // about 4 seconds.
            startTransition += Time.deltaTime * 1.0f / Constants.ANIMATION_DURATION;
            transform.LookAt(target.position);
        }



    }

    void FixedUpdate(){

        horizontalMoveVector = target.position + startOffset;

		if(startTransition > 1.0f && !player.GetComponent<PlayerController>().IsDead){

			if (doneWaiting)
			{
				doneWaiting = false;
				StartCoroutine(Wait());

			}

			horizontalMoveVector.x += xOffset;

			transform.position = Vector3.Lerp(transform.position, horizontalMoveVector, Time.deltaTime * 0.1f);
		}
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(8);
        // Every 8 seconds the sway offset steps 20, 0, -20, 0, 20. A nonzero offset is parked at
        // 0, and the next step flips the sign of the last nonzero value kept in savedXOffset.
        if (xOffset > 0 || xOffset < 0)
        {
            xOffset = 0;
        }
        else if (xOffset == 0){
            xOffset = savedXOffset * -1;
            savedXOffset = xOffset;
        }
        doneWaiting = true;
    } 
}
