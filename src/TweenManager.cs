using UnityEngine;

/// <summary>
/// Sits on the syllabary panel. OnExit hides the panel, the state an exit tween ends in.
/// </summary>
public class TweenManager : MonoBehaviour
{
    public void OnExit()
    {
        gameObject.SetActive(false);
    }
}
