/*
 * Builds a phrase from syllable button presses and runs the matching reaction of the active
 * interactable. Start must run before MakePhrase, because it caches the GameManager's syllable
 * list, slot images, the Syllables menu and the parent TweenManager. Each press appends this
 * button's syllable to the list and to the static phrase, and shows its sprite in the next slot.
 * The phrase is then compared with every interaction's phrase. On a match the menu closes, the
 * phrase and list are reset, and that interaction's reaction runs from its first action.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AC;
using System.Linq;

public class SyllableButton : MonoBehaviour
{
    /// <summary>
    /// Static, so every SyllableButton adds to the same phrase.
    /// </summary>
    private static string _ActivePhrase;

    public static string ActivePhrase { get { return _ActivePhrase; } set { _ActivePhrase = value; } }

    Sprite thisSprite;
    List<string> syllables;

    Image img;
    Menu syllablesMenu;
    SyllableMenuUI syllableMenuScript;
    TweenManager tweenManager;

    GameObject[] slots;

    int count;

    Interactable.Interaction[] interactions;


    [SerializeField]
    string Syllable;

    
    GVar UnhandledPhrase;
   
    public void Start()
    {
        syllableMenuScript = GameObject.Find("GameManager").GetComponent<SyllableMenuUI>();
        tweenManager = gameObject.GetComponentInParent<TweenManager>();
        thisSprite = gameObject.GetComponent<Image>().sprite;
        syllables = GameObject.Find("GameManager").GetComponent<PhraseSyllables>().syllables;
        slots = GameObject.Find("GameManager").GetComponent<PhraseSyllables>().syllableSlots;
        syllablesMenu = PlayerMenus.GetMenuWithName("Syllables");
        UnhandledPhrase = GlobalVariables.GetVariable("UnhandledPhrase", false);
    }

    public void MakePhrase()
    {
        interactions = Interactable.activeInteractable.interactions;
        Debug.Log("Active interactable: "+ Interactable.activeInteractable.name);

        // The first syllable of a phrase opens the Syllables menu.
        if (syllables.Count == 0)
        {
            syllablesMenu.TurnOn(true);
        }

        // At most five syllables are kept. The slot index follows the list size, so the third
        // syllable fills slots[2].
        if (syllables.Count < 5)
        {
            // Reset so that count indexes interactions at the same position as the foreach loop.
            count = 0;
            syllables.Add(Syllable);
            ActivePhrase = ActivePhrase + Syllable;
            
            img = slots[syllables.Count - 1].GetComponent<Image>();
            img.sprite = thisSprite;
            Color slotColor = img.color;
            // Full alpha makes the filled slot visible.
            slotColor.a = 1f;
            img.color = slotColor;
        }
        else
        {
            UnhandledPhrase.Equals("lalala");
            // With five syllables already held, the press adds nothing and no matching runs.
            return;
        }

        foreach (Interactable.Interaction interaction in interactions)
        {

            if (interactions[count].phrase == ActivePhrase)
            {
                Debug.Log("It's a match!!!");

                tweenManager.OnExit();
                syllablesMenu.TurnOff(true);
                // Concatenating onto null gives just the syllable, so the next press starts a new
                // phrase.
                ActivePhrase = null;

                interaction.Reaction.RunFromIndex(0);
                syllables.Clear();
                syllableMenuScript.ToggleSyllableMenuUI();
              



            }
            count++;
        }

    }
}
