/*
 * Caches the SyllableButton on the same object in Awake. Start and CheckPhrase are empty, and
 * ActivePhrase and Syllables are never read here.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using AC;

public class PhraseMaker : MonoBehaviour
{
    public static string ActivePhrase;
    SyllableButton SyllableButtonScript;
    public string[] Syllables;
    void Awake()
    {
        SyllableButtonScript = GetComponent<SyllableButton>();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void CheckPhrase()
    {
       
    }



}
