/*
 * Routes Adventure Creator menu events into the syllable-phrase interaction flow. Start caches the
 * Sillabary, Interaction and Syllables menus and the syllable list held by the GameManager's
 * PhraseSyllables. The handlers are subscribed while the component is enabled. When the
 * Interaction menu opens, it is shut at once and replaced by the Sillabary menu or by a direct
 * ActionList run, depending on which component the active hotspot carries. Starting any ActionList
 * closes the whole syllabary again.
 */
using System.Collections.Generic;
using UnityEngine;
using AC;

public class HotspotSelectEvent : MonoBehaviour
{
    Interactable interactable;
    AC.Menu sillabaryMenu;
    AC.Menu interactionMenu;
    AC.Hotspot hotspot;
    public GameObject panel;

    List <string> syllables;
    AC.Menu syllablesMenu;
    private void Start()
    {
         sillabaryMenu = AC.PlayerMenus.GetMenuWithName("Sillabary");
        interactionMenu = AC.PlayerMenus.GetMenuWithName("Interaction");

        // This is the same list object the PhraseSyllables component holds, so clearing it here
        // empties the list there too.
        syllables = GameObject.Find("GameManager").GetComponent<PhraseSyllables>().syllables;
        syllablesMenu = AC.PlayerMenus.GetMenuWithName("Syllables");
    }
    private void OnEnable()
    {
        // The same three handlers are removed in OnDisable, so a disabled object keeps no event
        // subscriptions.
        AC.EventManager.OnHotspotSelect += OnSelect;
        AC.EventManager.OnBeginActionList += OnBegin;
        AC.EventManager.OnMenuTurnOn += OnMenuTurnOn;
    }

    private void OnDisable()
    {
        AC.EventManager.OnHotspotSelect -= OnSelect;
        AC.EventManager.OnBeginActionList -= OnBegin;
        AC.EventManager.OnMenuTurnOn -= OnMenuTurnOn;
    }

    /// <summary>
    /// Any ActionList that begins, including ones this class starts itself, triggers
    /// CloseSillabary.
    /// </summary>
    void OnBegin(ActionList actionList, ActionListAsset actionListAsset, int startingIndex, bool isSkipping)
    {
        CloseSillabary();
      
    }
    void OnSelect(Hotspot hotspot)
    {

   
    }
  
    /// <summary>
    /// Resets the shared phrase, empties the collected syllables and turns off all three menus.
    /// </summary>
    public void CloseSillabary()
    {
        SyllableButton.ActivePhrase = null;
        syllablesMenu.TurnOff(true);
        syllables.Clear();


        interactionMenu.ForceOff();
        interactionMenu.TurnOff(true);
        sillabaryMenu.TurnOff(true);
    }
    void OnMenuTurnOn(Menu menu, bool isInstant)
    {
        // This is read on every menu turn-on, not only for the Interaction menu.
        hotspot = KickStarter.playerInteraction.GetActiveHotspot();
        if (menu.title == "Interaction")
        {
            Debug.Log("Hello");
            // Uses the Interactable found on the hotspot or its parents, and only falls back to
            // its children when none is found there.
            Interactable.activeInteractable = hotspot.GetComponentInParent<Interactable>() != null ? hotspot.GetComponentInParent<Interactable>() : hotspot.GetComponentInChildren<Interactable>();

           

            SyllableButton.ActivePhrase = null;
            // Closes the stock Interaction menu so that the syllabary or the direct ActionList is
            // shown in its place.
            interactionMenu.TurnOff(true);

            // The checks run in order: a hotspot with an Interactable opens the syllabary,
            // otherwise a SimpleInteractable's ActionList runs from its first action, otherwise a
            // PlayerInteractable's ActionList does.
            if (hotspot.GetComponentInParent<Interactable>() != null || hotspot.GetComponentInChildren<Interactable>() != null|| hotspot.GetComponent<Interactable>() != null)
            {
                sillabaryMenu.TurnOn(true);
            }
            else if (hotspot.GetComponentInChildren<SimpleInteractable>() != null)
            {
                Debug.Log("simple");
                hotspot.GetComponentInChildren<SimpleInteractable>().Interaction.RunFromIndex(0);
            }
            else if (hotspot.GetComponentInChildren<PlayerInteractable>() != null)
            {
                Debug.Log("simple");
                hotspot.GetComponentInChildren<PlayerInteractable>().Interaction.RunFromIndex(0);
            }
        }
    }

}
