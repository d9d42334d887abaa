using UnityEngine;

/// <summary>
/// The name clashes with AC.EventManager, so scripts have to write AC.EventManager.
/// </summary>
public class EventManager : MonoBehaviour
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
