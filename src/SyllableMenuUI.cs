/*
 * Toggles the assigned menu object on and off. Its state starts as true, so the first toggle hides
 * it.
 */
using UnityEngine;

public class SyllableMenuUI : MonoBehaviour
{
    public GameObject syllableMenuUI;
    private bool state;

    private void Start()
    {
        state = true;
    }

    public void ToggleSyllableMenuUI()
    {
        state = !state;
        syllableMenuUI.SetActive(state);
    }


}
