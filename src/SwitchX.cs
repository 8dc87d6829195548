/*
 * Slides the object forward along world z by distancia and back again, repeating with a
 * three-second rest at the start point. Awake stores the local position once, and each OnEnable
 * puts the object back there with its local x set to posx before taking the new start and end
 * points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwitchX : MonoBehaviour
{
    public float distancia;
    public float posx;
    public float posz;

    private float duration;
    private float waittime;
    private Vector3 startpos;
    private Vector3 MiVector3;
    private Vector3 endPos;

    private bool isMoving;

    void Awake()
    {
        startpos = transform.localPosition;
       
    }
    void OnEnable()
    {
        transform.localPosition = startpos;
        transform.localPosition = new Vector3(posx, transform.localPosition.y, transform.localPosition.z);
        isMoving = false;
        waittime = 0.5f;
        duration = 2;
        // Built from the world position after the x change, so distancia 4 with z at 10 gives an
        // end z of 14.
        endPos = new Vector3(transform.position.x, transform.position.y, transform.position.z + distancia);
        MiVector3 = transform.position;

        StartCoroutine(MoveY());
    }

    public IEnumerator MoveY()
    {
        // A second call while a run is still moving returns at once.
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
        yield return new WaitForSeconds(3.0f);
        StartCoroutine(MoveY());
    }
}
