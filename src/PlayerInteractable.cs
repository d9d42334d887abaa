/*
 * Holds the ActionList that HotspotSelectEvent runs for a hotspot. It takes the list from a
 * SayLala object if one exists, and otherwise keeps the assigned value.
 */
using UnityEngine;

public class PlayerInteractable : MonoBehaviour
{
    public AC.ActionList Interaction;
    private void Start()
    {

        if (GameObject.Find("SayLala"))
        {
            Interaction = GameObject.Find("SayLala").GetComponent<AC.ActionList>();
        }
    }

    private void OnMouseDown()
    {
        Debug.Log("lalala");
    }
}
