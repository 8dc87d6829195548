/*
 * An ObjectPool subtype that adds nothing, giving the pool its own component type.
 */
using UnityEngine;

public class Molestos : ObjectPool {
}
