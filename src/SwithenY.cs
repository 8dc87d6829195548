/*
 * Moves the object two units up and back down in an endless cycle with a random pause and travel
 * time. Meanwhile Update turns the Box object's BoxCollider on only while this object's height is
 * below 27.8. OnEnable picks the timings and records the current position as the base, which
 * OnDisable restores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwithenY : MonoBehaviour
{
    private float duration;
    private float waittime;

    public GameObject Box;
  
    private Vector3 MiVector3;
    private Vector3 endPos;

    private bool isMoving;

    void OnEnable()
    {
        isMoving = false;
        waittime = Random.Range(0.5f, 2.2f);

        // The integer overload is used here, so the travel time is a whole number from 1 to 4
        // seconds, and 5 is never picked.
        duration = Random.Range(1, 5);
        endPos = new Vector3(transform.position.x, transform.position.y + 2.0f, transform.position.z);
        MiVector3 = transform.position;

        StartCoroutine(MoveY());
    }

    void OnDisable()
    {
        // Back to the base point, so a cycle stopped while raised does not lift the next one.
        transform.position = MiVector3;
    }

    void Update()
    {
        if (transform.position.y < 27.8f)
        {
            Box.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            Box.GetComponent<BoxCollider>().enabled = false;
        }
    }
    public IEnumerator MoveY()
    {
        if (isMoving)
            yield break;

        isMoving = true;
        float startTime = Time.time;
        while (Time.time - startTime < duration)
        {
            float amount = ((Time.time - startTime) / duration);
            transform.position = Vector3.Lerp(MiVector3, endPos, amount);
            yield return null;

        }
        transform.position = endPos;


        yield return new WaitForSeconds(waittime);

        startTime = Time.time;
        while (Time.time - startTime < duration)
        {
            float amount = ((Time.time - startTime) / duration);
            transform.position = Vector3.Lerp(endPos, MiVector3, amount);
            yield return null;

        }
        isMoving = false;
        // isMoving was cleared just above, so this new run passes the guard and starts at once
        // with no pause at the base.
        StartCoroutine(MoveY());
    }
}
