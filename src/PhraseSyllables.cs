/*
 * Holds the current and previous syllable lists along with the UI slot objects, and can hide every
 * slot image by setting its alpha to zero.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class PhraseSyllables : MonoBehaviour
{

    public List<string> syllables;
    public List<string> lastSyllables;

    public GameObject[] syllableSlots;

    Image img;

    public void ClearSlots()
    {
        for(int i = 0; i < syllableSlots.Length; i++) 
        {
            img = syllableSlots[i].GetComponent<Image>();
            // Only alpha changes, so each slot keeps its colour for when it is made visible again.
            img.color = new Color(img.color.r, img.color.g, img.color.b, 0);
        }
    }
}
