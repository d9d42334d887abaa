/*
 * Turns the space-separated words and syllables stored in Adventure Creator global variables into
 * new dictionary entries and experience points. Start fetches the global variables it needs. Check
 * calls Parse to split the text, then adds each heard word that is not yet in Book to the book and
 * to the chosen dictionary page, giving one XP for each.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LearnWords : MonoBehaviour
{
    public List<string> Book;
    /// <summary>
    /// Every variable except dictPage is fetched by name in Start; dictPage is picked inside Check.
    /// </summary>
    public AC.GVar LearnedSomething, wordsHeardVar, syllablesHeardVar, dictPage, XPToAdd, XPAcumulada;

    public int arraySize;
    public string allWordsHeard;
    public string allSyllablesHeard;
    int XPBefore;


    string word;
    string syllable;
    int index;
    public int Page;
    public AC.ActionListAsset turnOnSyllable;
    string letter;

    private void Start()
    {
        LearnedSomething = AC.GlobalVariables.GetVariable("LearnedSomething");
        wordsHeardVar = AC.GlobalVariables.GetVariable("allWordsHeard");
        syllablesHeardVar = AC.GlobalVariables.GetVariable("allSyllablesHeard");
        XPToAdd = AC.GlobalVariables.GetVariable("XPToAdd");
        XPAcumulada = AC.GlobalVariables.GetVariable("XPAcumulada");
     
    }

    public List<string> wordsHeard = new List<string>();
    public List<string> syllablesHeard = new List<string>();
    public void Parse()
    { 
        // The added trailing space ensures the last word is flushed. For example, "ka lo" becomes
        // "ka lo ", which yields "ka" and then "lo".
        allWordsHeard = wordsHeardVar.TextValue + " ";
        for(int i = 0; i < allWordsHeard.Length; i++) 
        {
                if (allWordsHeard[i] != ' ')
                {
                    word += allWordsHeard[i];
                }
                else if (word != null)
                {
                    wordsHeard.Add(word);
                    word = null;
                    index++;
                }
        }
        allSyllablesHeard = syllablesHeardVar.TextValue + " ";
        for (int i = 0; i < allSyllablesHeard.Length; i++)
        {
            if (allSyllablesHeard[i] != ' ')
            {
                syllable += allSyllablesHeard[i];
            }
            else if (syllable != null)
            {
                // Each syllable runs the ActionList twice, once with the syllable itself and once
                // with its upper-cased first letter. For example, "ma" runs with "ma" and then
                // with "M".
                turnOnSyllable.GetParameter(0).SetValue(syllable);
                turnOnSyllable.Interact();
                
                letter = syllable[0].ToString().ToUpper();
                turnOnSyllable.GetParameter(0).SetValue(letter);
                turnOnSyllable.Interact();
                
                syllable = null;
                index++;
            }
        }
    }


    public void Check(int page)
    {
        // Resetting to zero makes XPToAdd count only the words learned by this call, while
        // XPAcumulada keeps growing.
        XPToAdd.IntegerValue = 0;
        Parse();
        // Any page other than 1, 2 or 3 leaves dictPage as it was.
        switch (page)
        {
            case 1:
                dictPage = AC.GlobalVariables.GetVariable("DictionaryPage1");
                break;
            case 2:
                dictPage = AC.GlobalVariables.GetVariable("DictionaryPage2");
                break;
            case 3:
                dictPage = AC.GlobalVariables.GetVariable("DictionaryPage3");
                break;
        }
        bool isInBook = false;
        // A word heard twice counts only once, because its first pass adds it to Book and the
        // second pass then finds it there.
        foreach (string heardWord in wordsHeard)
        {
            isInBook = false;
            foreach (string bookWord in Book)
            {
                if (heardWord == bookWord)
                {
                    isInBook = true;
                }
            }
            if (isInBook == false)
            {
                XPToAdd.IntegerValue += 1;
                XPAcumulada.IntegerValue += 1;
                Book.Add(heardWord);
                LearnedSomething.BooleanValue = true;
                // Each new word goes on its own line of the page text.
                dictPage.TextValue = dictPage.TextValue + heardWord + "\n";
            }
               
        }
        
    }
}
