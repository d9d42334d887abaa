using UnityEngine;

/// <summary>
/// An empty component. Start and Update do nothing.
/// </summary>
public class PlayAudio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
