/*
 * Abstract base component whose React logs a message by default; subclasses may override it.
 */
using UnityEngine;

public abstract class Reaction : MonoBehaviour
{
    public virtual void React()
    {
        Debug.Log("reaction!");
    }
}
