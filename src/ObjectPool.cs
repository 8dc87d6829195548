/*
 * Base component with empty virtual Awake and OnDestroy for subclasses to override.
 */
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
	public virtual void Awake(){

	}

	public virtual void OnDestroy(){

	}
}
