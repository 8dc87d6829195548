/*
 * Resets the assigned DPadBase control each time this object is enabled.
 */
using UnityEngine;
using TouchControlsKit;

public class onEnabled : MonoBehaviour
{
    public DPadBase midpad;
    void OnEnable()
    {
        midpad.ControlReset();
    }
}
