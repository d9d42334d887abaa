using UnityEngine;
using AC;

public class SimpleInteractable : MonoBehaviour
{
    public ActionList Interaction;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Unity only calls this for clicks on this object's collider.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("lololo");
        Interaction.Interact();
    }
}
