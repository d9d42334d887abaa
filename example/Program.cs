// The start: does the engine's and the scene's part for the scripts in src/. It builds the scene in
// code, sends Start to every script, then plays the player's actions from standard input, one a
// line, runs one frame after each and prints what the action changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AC;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Every GameObject made through Make, in creation order; Build and Do send Start and Update
    /// through this list, and the tests destroy each entry after a run.
    /// </summary>
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static Text text;
    /// <summary>
    /// Keyed by syllable text, so "press ca" finds its button; an unknown syllable throws
    /// KeyNotFoundException, which Do prints before still running the frame.
    /// </summary>
    static readonly Dictionary<string, SyllableButton> buttons = new Dictionary<string, SyllableButton>();
    /// <summary>
    /// Set by Build and read by State and Do, so Build must run before either of them.
    /// </summary>
    static GameObject manager, syllabary, syllableMenu, goals;
    static TextMeshProUGUI label;

    // AC shows a Unity UI menu's canvas when it turns the menu on.
    static Game() => AC.EventManager.OnMenuTurnOn += (menu, isInstant) => { if (menu.title == "Sillabary") syllabary.SetActive(true); };

    static void Main()
    {
        Build();
        // The full state is printed once so that the diffs Do prints later have a starting point.
        State().ForEach(Console.WriteLine);
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>
    /// A null parent leaves the object at the root; registering every object here is what lets it
    /// receive Start and Update.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        objects.Add(g);
        return g;
    }

    /// <summary>
    /// Each action list gets its own GameObject named after it, and the stub copies that name onto
    /// the component, so its log reads "ActionList LightLamp runs".
    /// </summary>
    static ActionList List(string name) => Make(name).AddComponent<ActionList>();

    static Interactable.Interaction Interaction(string phrase, string reaction) =>
        new Interactable.Interaction { phrase = phrase, Reaction = List(reaction) };

    /// <summary>A new game: AC's variables and menus and the scripts' statics start afresh, and the scene is built.</summary>
    public static void Build()
    {
        // Build is called again for every test, and these tables and statics outlive a scene, so a
        // value left from an earlier game would leak into the next.
        GlobalVariables.variables.Clear();
        PlayerMenus.menus.Clear();
        KickStarter.TurnOnAC();
        KickStarter.playerInteraction = new PlayerInteraction();
        // A phrase left from an earlier game would otherwise carry into this one.
        SyllableButton.ActivePhrase = null;
        Interactable.activeInteractable = null;
        objects.Clear();
        buttons.Clear();

        manager = Make("GameManager");
        var phrase = manager.AddComponent<PhraseSyllables>();
        phrase.syllables = new List<string>();
        phrase.lastSyllables = new List<string>();
        // Range(1, 5) yields 1 to 5, giving five slots named Slot1 to Slot5.
        phrase.syllableSlots = Enumerable.Range(1, 5).Select(i => Make("Slot" + i)).ToArray();
        // An alpha of 0 is what State reads as an empty slot.
        foreach (var slot in phrase.syllableSlots) slot.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        syllableMenu = Make("SyllableMenu");
        manager.AddComponent<SyllableMenuUI>().syllableMenuUI = syllableMenu;
        manager.AddComponent<HotspotSelectEvent>();
        var learn = manager.AddComponent<LearnWords>();
        learn.Book = new List<string>();
        learn.turnOnSyllable = new ActionListAsset { name = "TurnOnSyllable" };
        manager.AddComponent<Objectives>();
        goals = Make("Goals");

        syllabary = Make("Syllabary");
        syllabary.AddComponent<TweenManager>();
        foreach (var s in new[] { "ca", "sa", "ga", "to", "ma", "la" })
        {
            var button = Make(s, syllabary);
            button.AddComponent<Image>().sprite = new Sprite { name = s };
            buttons[s] = button.AddComponent<SyllableButton>();
            // The field is non-public, so it is set by reflection; Awake and OnEnable have already
            // run without it, but Start, sent at the end of Build, sees it set.
            typeof(SyllableButton).GetField("Syllable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(buttons[s], s);
        }

        var house = Make("House");
        house.AddComponent<Hotspot>();
        // House carries two phrases with separate reactions, "gato" and "casa".
        house.AddComponent<Interactable>().interactions = new[] { Interaction("gato", "CallCat"), Interaction("casa", "OpenDoor") };
        var lamp = Make("Lamp");
        lamp.AddComponent<Hotspot>();
        // The Switch is a child of Lamp; the tests expect a click on Lamp to run LightLamp.
        Make("Switch", lamp).AddComponent<SimpleInteractable>().Interaction = List("LightLamp");
        var parrot = Make("Parrot");
        parrot.AddComponent<Hotspot>();
        Make("Beak", parrot).AddComponent<PlayerInteractable>();
        // SayLala stands on its own object rather than on the Parrot; the tests expect a click on
        // the Parrot to run it.
        List("SayLala");

        text = Make("Subtitles").AddComponent<Text>();
        var labelObject = Make("Label");
        label = labelObject.AddComponent<TextMeshProUGUI>();
        var switchText = labelObject.AddComponent<SwitchText>();
        switchText.textToCopyFrom = text;
        switchText.textMeshToCopyTo = label;

        // Start is sent only once every object exists; iterating a copy keeps a change to the list
        // during a call from breaking the loop.
        foreach (var g in objects.ToArray()) Send(g, "Start");
    }

    /// <summary>An exception in a script is printed and the game goes on, as in Unity.</summary>
    static void Send(GameObject g, string message)
    {
        try { g.SendMessage(message); }
        catch (Exception e) { Print(e); }
    }

    /// <summary>
    /// GetBaseException unwraps the TargetInvocationException that reflection wraps around a
    /// script's own exception, so a failed script prints, e.g., "NullReferenceException: ..."
    /// rather than the wrapper.
    /// </summary>
    static void Print(Exception e) => Console.WriteLine(e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);

    /// <summary>
    /// Lines come in a fixed order and number, because Do compares its before and after snapshots
    /// index by index.
    /// </summary>
    static List<string> State()
    {
        var state = new[] { "Interaction", "Sillabary", "Syllables" }
            .Select(m => "menu " + m + ": " + (PlayerMenus.GetMenuWithName(m).isOn ? "on" : "off")).ToList();
        state.Add("phrase: " + SyllableButton.ActivePhrase);
        foreach (var slot in manager.GetComponent<PhraseSyllables>().syllableSlots)
        {
            var img = slot.GetComponent<Image>();
            // A visible slot shows its sprite's name; a visible slot with no sprite prints nothing
            // after the colon.
            state.Add(slot.name + ": " + (img.color.a == 0 ? "empty" : img.sprite?.name));
        }
        state.Add("Syllabary shown: " + syllabary.activeSelf);
        state.Add("SyllableMenu shown: " + syllableMenu.activeSelf);
        // Variables that no action has set yet read as 0, false or an empty string.
        state.Add("XPToAdd: " + GlobalVariables.GetVariable("XPToAdd").IntegerValue);
        state.Add("XPAcumulada: " + GlobalVariables.GetVariable("XPAcumulada").IntegerValue);
        state.Add("LearnedSomething: " + GlobalVariables.GetVariable("LearnedSomething").BooleanValue);
        for (int page = 1; page <= 3; page++)
            state.Add("DictionaryPage" + page + ": " + GlobalVariables.GetVariable("DictionaryPage" + page).TextValue.Replace("\n", " ").Trim());
        state.Add("Goals: " + goals.transform.position);
        state.Add("Adventure Creator: " + (KickStarter.isOn ? "on" : "off"));
        state.Add("label: " + label.text);
        return state;
    }

    /// <summary>Plays one action of the player's, runs one frame and prints what changed.</summary>
    public static void Do(string line)
    {
        var before = State();
        // Only the first space splits, so the argument keeps its own spaces: "say Hola amigo"
        // gives "Hola amigo", and "words  ma  la" gives " ma  la".
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "click":
                    // Find returns null for an unknown or inactive name, and the next line then
                    // throws NullReferenceException, which is caught and printed.
                    var clicked = GameObject.Find(arg);
                    clicked.SendMessage("OnMouseDown");
                    var hotspot = clicked.GetComponent<Hotspot>();
                    // Only objects with a Hotspot go through AC's click, which the stub ignores
                    // while AC is off.
                    if (hotspot != null) KickStarter.playerInteraction.Click(hotspot);
                    break;
                case "press": buttons[arg].MakePhrase(); break;
                case "clear": manager.GetComponent<PhraseSyllables>().ClearSlots(); break;
                case "words": GlobalVariables.GetVariable("allWordsHeard").TextValue = arg; break;
                case "syllables": GlobalVariables.GetVariable("allSyllablesHeard").TextValue = arg; break;
                // A page that is not a number throws FormatException, which is caught and printed.
                case "learn": manager.GetComponent<LearnWords>().Check(int.Parse(arg)); break;
                // "goals" with any other argument falls through to the usage line.
                case "goals" when arg == "open": manager.GetComponent<Objectives>().Open(); break;
                case "goals" when arg == "close": manager.GetComponent<Objectives>().Close(); break;
                case "say": text.text = arg; break;
                default:
                    Console.WriteLine("actions: click NAME, press SYLLABLE, clear, words TEXT, syllables TEXT, learn PAGE, goals open, goals close, say TEXT");
                    // An unknown action returns before the frame, so no Update is sent and no diff
                    // is printed.
                    return;
            }
        }
        catch (Exception e) { Print(e); }
        // One frame is Update sent once to every object, after the action's own effects.
        foreach (var g in objects.ToArray()) Send(g, "Update");
        var after = State();
        // Only the lines that changed are printed, indented by two spaces; the tests rely on that
        // indent.
        for (int i = 0; i < after.Count; i++) if (after[i] != before[i]) Console.WriteLine("  " + after[i]);
    }
}
