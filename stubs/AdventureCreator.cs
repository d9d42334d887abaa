// Stand-in for Adventure Creator (namespace AC): only the members that the scripts and the example
// call. Variables and menus live in two tables, made on first ask as AC's managers would hold them;
// action lists log that they run and raise the event that AC raises when one begins.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
    public class GVar
    {
        public string TextValue = "";
        public int IntegerValue;
        public bool BooleanValue;
    }

    public static class GlobalVariables
    {
        public static readonly Dictionary<string, GVar> variables = new Dictionary<string, GVar>();

        /// <summary>
        /// An unknown name makes and stores a blank variable in this stub, where AC returns null.
        /// </summary>
        public static GVar GetVariable(string name, bool refresh = true) =>
            variables.TryGetValue(name, out var v) ? v : variables[name] = new GVar();
    }

    public class Menu
    {
        public string title;
        public bool isOn;

        public void TurnOn(bool isInstant = true)
        {
            isOn = true;
            EventManager.MenuTurnOn(this, isInstant);
        }

        public void TurnOff(bool isInstant = true) => isOn = false;
        public void ForceOff() => isOn = false;
    }

    public static class PlayerMenus
    {
        public static readonly Dictionary<string, Menu> menus = new Dictionary<string, Menu>();

        /// <summary>
        /// An unknown title makes and stores a new menu here, where AC returns null.
        /// </summary>
        public static Menu GetMenuWithName(string title) =>
            menus.TryGetValue(title, out var m) ? m : menus[title] = new Menu { title = title };
    }

    public static class EventManager
    {
        public static event Action<Hotspot> OnHotspotSelect;
        public static event Action<ActionList, ActionListAsset, int, bool> OnBeginActionList;
        public static event Action<Menu, bool> OnMenuTurnOn;

        internal static void HotspotSelect(Hotspot hotspot) => OnHotspotSelect?.Invoke(hotspot);
        internal static void BeginActionList(ActionList list, ActionListAsset asset, int index) => OnBeginActionList?.Invoke(list, asset, index, false);
        internal static void MenuTurnOn(Menu menu, bool isInstant) => OnMenuTurnOn?.Invoke(menu, isInstant);
    }

    public class ActionList : MonoBehaviour
    {
        public void Interact() => RunFromIndex(0);

        public void RunFromIndex(int index)
        {
            // This log line is the stub's own; the tests read it to see which list ran.
            Debug.Log("ActionList " + name + " runs");
            EventManager.BeginActionList(this, null, index);
        }
    }

    public class ActionParameter
    {
        public string value;
        public void SetValue(string value) => this.value = value;
    }

    public class ActionListAsset : UnityEngine.Object
    {
        readonly ActionParameter[] parameters = { new ActionParameter() };

        public ActionParameter GetParameter(int index) => parameters[index];

        public void Interact()
        {
            Debug.Log("ActionList " + name + " runs (" + parameters[0].value + ")");
            EventManager.BeginActionList(null, this, 0);
        }
    }

    public class Hotspot : MonoBehaviour { }

    public class PlayerInteraction
    {
        Hotspot activeHotspot;

        public Hotspot GetActiveHotspot() => activeHotspot;

        /// <summary>A click on a hotspot: "choose hotspot, then interaction". Ignored while AC is off.</summary>
        public void Click(Hotspot hotspot)
        {
            if (!KickStarter.isOn) return;
            activeHotspot = hotspot;
            EventManager.HotspotSelect(hotspot);
            PlayerMenus.GetMenuWithName("Interaction").TurnOn(true);
        }
    }

    public static class KickStarter
    {
        public static bool isOn = true;
        public static PlayerInteraction playerInteraction = new PlayerInteraction();
        public static void TurnOffAC() => isOn = false;
        public static void TurnOnAC() => isOn = true;
    }
}
