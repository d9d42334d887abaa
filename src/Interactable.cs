/*
 * Marks a scene object as open to phrase interactions by pairing phrase strings with ActionLists,
 * and tracks in a static field which object was clicked last.
 */
using UnityEngine;
using AC;

public class Interactable : MonoBehaviour
{
    public SyllableMenuUI syllableMenuScript;
    /// <summary>
    /// This is shared by all instances and overwritten on each click or Interaction menu opening.
    /// </summary>
    public static Interactable activeInteractable;
    public Interaction[] interactions;

    [System.Serializable]
    public class Interaction
    {
        public string phrase;
        public ActionList Reaction;
    }

    private void Start()
    {
        syllableMenuScript = GameObject.Find("GameManager").GetComponent<SyllableMenuUI>();
    }

    private void OnMouseDown()
    {
        activeInteractable = this;
    }

    
}
