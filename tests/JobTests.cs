/*
 * Runs the example game under xUnit: the constructor builds a fresh scene, each test plays action
 * lines through Game.Do with the console captured, and then checks AC's menus and variables, scene
 * objects or the printed text. Dispose destroys every object of the scene, which in the stub
 * deactivates it and so sends OnDisable. Tests run one at a time because Game, AC's tables and the
 * scripts' statics are shared.
 */
using System;
using System.IO;
using AC;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays action lines on a fresh scene of the example's; what it leaves is destroyed, so
/// that OnDisable unhooks its events.
/// </summary>
public class JobTests : IDisposable
{
    public JobTests() => Game.Build();

    public void Dispose() => Game.objects.ForEach(UnityEngine.Object.Destroy);

    /// <summary>
    /// The finally block restores the console even when an action throws; the captured text holds
    /// both the Debug.Log lines, such as "ActionList LightLamp runs", and the indented diff lines.
    /// </summary>
    static string Play(params string[] lines)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Array.ForEach(lines, Game.Do); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Reading a menu that was never turned on makes it, and it reads as off.
    /// </summary>
    static bool On(string menu) => PlayerMenus.GetMenuWithName(menu).isOn;

    static GVar Var(string name) => GlobalVariables.GetVariable(name);

    [Fact]
    public void PickingAHotspotWithPhrasesOpensTheSyllabary()
    {
        // A leftover phrase is planted to check that picking a hotspot clears it.
        SyllableButton.ActivePhrase = "to";
        Play("click House");
        Assert.Equal("House", Interactable.activeInteractable.name);
        Assert.Null(SyllableButton.ActivePhrase);
        Assert.False(On("Interaction"));
        Assert.True(On("Sillabary"));

        // An Interactable with no phrases on the Lamp's child lets the Lamp click open the
        // syllabary, so the press then lands in Slot1.
        GameObject.Find("Switch").AddComponent<Interactable>().interactions = new Interactable.Interaction[0];
        Assert.Contains("Slot1: ca", Play("click Lamp", "press ca"));
    }

    [Fact]
    public void HotspotsWithoutPhrasesRunTheirInteraction()
    {
        // The Lamp and its Switch both reach LightLamp.
        Assert.Contains("LightLamp runs", Play("click Lamp"));
        Assert.Contains("LightLamp runs", Play("click Switch"));
        Assert.Contains("SayLala runs", Play("click Parrot"));
        Assert.False(On("Sillabary"));
    }

    [Fact]
    public void InteractableComesBeforeSimpleWhichComesBeforePlayer()
    {
        var lamp = GameObject.Find("Lamp");
        // The lamp already reaches LightLamp through its child, so this PlayerInteractable's
        // SayLala is expected not to run.
        lamp.AddComponent<PlayerInteractable>().Interaction = GameObject.Find("SayLala").GetComponent<ActionList>();
        var output = Play("click Lamp");
        Assert.Contains("LightLamp runs", output);
        Assert.DoesNotContain("SayLala", output);

        // An Interactable with an empty phrase list on the Lamp itself is expected to run nothing
        // and to open the syllabary instead.
        lamp.AddComponent<Interactable>().interactions = new Interactable.Interaction[0];
        output = Play("click Lamp");
        Assert.DoesNotContain("runs", output);
        Assert.True(On("Sillabary"));
    }

    [Fact]
    public void PressesBuildAPhraseOfAtMostFiveSyllables()
    {
        Assert.Contains("Slot1: ca", Play("click House", "press ca"));
        Assert.True(On("Syllables"));
        // Together with the first press, these four presses fill all five slots: ca, ga, to, ma,
        // la.
        Assert.Contains("Slot5: la", Play("press ga", "press to", "press ma", "press la"));
        Assert.Equal("cagatomala", SyllableButton.ActivePhrase);
        // The example indents each state line that an action changed: a sixth press changes none.
        Assert.DoesNotContain("  ", Play("press sa"));
        Assert.Equal("cagatomala", SyllableButton.ActivePhrase);
    }

    [Fact]
    public void AMatchingPhraseRunsItsOwnReaction()
    {
        // "ca" plus "sa" spells "casa", House's second phrase, so only OpenDoor is expected to
        // run.
        var output = Play("click House", "press ca", "press sa");
        Assert.Contains("OpenDoor runs", output);
        Assert.DoesNotContain("CallCat", output);
        Assert.Contains("Syllabary shown: False", output);
        Assert.Contains("SyllableMenu shown: False", output);
        Assert.False(On("Syllables"));
        Assert.Null(SyllableButton.ActivePhrase);
        // After a match, the House can be picked again and a new phrase starts at Slot1.
        Assert.Contains("Syllabary shown: True", Play("click House"));
        Assert.Contains("Slot1: to", Play("press to"));
    }

    [Fact]
    public void AnActionListThatBeginsClosesTheSyllabary()
    {
        // Clicking the Switch starts LightLamp while a phrase is half built.
        Play("click House", "press ca", "click Switch");
        Assert.Null(SyllableButton.ActivePhrase);
        Assert.False(On("Syllables") || On("Interaction") || On("Sillabary"));
        Assert.Empty(GameObject.Find("GameManager").GetComponent<PhraseSyllables>().syllables);
    }

    [Fact]
    public void ClearingEmptiesTheSlotsAndKeepsTheirColour()
    {
        Play("click House", "press ca");
        // Clearing hides the syllable without changing the slot's colour, which is still white
        // with alpha 0.
        Assert.Contains("Slot1: empty", Play("clear"));
        var color = GameObject.Find("Slot1").GetComponent<UnityEngine.UI.Image>().color;
        Assert.Equal((1f, 1f, 1f, 0f), (color.r, color.g, color.b, color.a));
    }

    [Fact]
    public void HeardWordsAreLearnedOncePerBook()
    {
        // "ca sa ca" holds two different words, so page 1 gets each once and 2 XP is expected.
        Play("words ca sa ca", "syllables ca", "learn 1");
        Assert.Equal("ca\nsa\n", Var("DictionaryPage1").TextValue);
        Assert.Equal(2, Var("XPToAdd").IntegerValue);
        Assert.Equal(2, Var("XPAcumulada").IntegerValue);
        Assert.True(Var("LearnedSomething").BooleanValue);

        // Only "to" is new to the book, so 1 XP is added, for 3 in total.
        Play("words ca to", "learn 1");
        Assert.Equal(1, Var("XPToAdd").IntegerValue);
        Assert.Equal(3, Var("XPAcumulada").IntegerValue);

        // The doubled spaces must not count as words: only "ma" and "la" give XP.
        Play("words  ma  la", "syllables", "learn 1");
        Assert.Equal(2, Var("XPToAdd").IntegerValue);
    }

    [Fact]
    public void APageOutsideOneToThreeKeepsThePageBefore()
    {
        // Page 7 is outside 1 to 3, so "to" is expected on page 2, the last valid page.
        Play("words ca", "syllables ca", "learn 2", "words to", "learn 7");
        Assert.Equal("ca\nto\n", Var("DictionaryPage2").TextValue);
        Assert.Equal("", Var("DictionaryPage1").TextValue + Var("DictionaryPage3").TextValue);
    }

    [Fact]
    public void HeardSyllablesLightWithTheirCapitals()
    {
        var output = Play("words casa", "syllables ca sa", "learn 1");
        // Each heard syllable is expected to run TurnOnSyllable twice, first with the syllable and
        // then with its capital initial.
        Assert.Contains("TurnOnSyllable runs (ca)\nActionList TurnOnSyllable runs (C)\nActionList TurnOnSyllable runs (sa)\nActionList TurnOnSyllable runs (S)", output);
    }

    [Fact]
    public void ObjectivesOpenAndCloseAndTurnAdventureCreatorOffAndOn()
    {
        // Opening moves Goals to y -0.21 and turns AC off; closing moves it 1000 lower, to
        // -1000.21, and turns AC back on.
        Assert.Contains("Goals: (-0.16, -0.21, 0)", Play("goals open"));
        Assert.False(KickStarter.isOn);
        Assert.Contains("Goals: (-0.16, -1000.21, 0)", Play("goals close"));
        Assert.True(KickStarter.isOn);
    }

    [Fact]
    public void TheLabelTakesTheTextsContentAndColour()
    {
        // The colour is set before the frame, so the label is expected to copy it along with the
        // text.
        Game.text.color = new Color(1, 0, 0, 1);
        Play("say Hola");
        var label = GameObject.Find("Label").GetComponent<TMPro.TextMeshProUGUI>();
        Assert.Equal("Hola", label.text);
        Assert.Equal(1f, label.color.r);
    }
}
