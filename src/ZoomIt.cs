/*
 * Grows the object by two units on every axis each time it is clicked.
 */
using UnityEngine;

public class ZoomIt : MonoBehaviour
{

    void OnMouseDown()
    {
        transform.localScale += new Vector3(2f, 2f, 2f); // Aumenta tamaño
    }
}
