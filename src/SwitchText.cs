/*
 * Mirrors a legacy UI Text into a TextMeshPro label every frame, copying both its text and its
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SwitchText : MonoBehaviour
{
    public UnityEngine.UI.Text textToCopyFrom;
    public TextMeshProUGUI textMeshToCopyTo;

    void Update()
    {
        textMeshToCopyTo.text = textToCopyFrom.text;
        textMeshToCopyTo.color = textToCopyFrom.color;
    }
}
