/*
 * Toggles the Goals object between a fixed on-screen position and a point 1000 units below,
 * switching Adventure Creator off while the goals are shown.
 */
using UnityEngine;

public class Objectives : MonoBehaviour
{
    private GameObject Goals;

    private void Start()
    {
        Goals = GameObject.Find("Goals");
    }
    public void Close()
    {
        Goals.transform.position = Goals.transform.position + new Vector3 (0,-1000,0);
        AC.KickStarter.TurnOnAC();
    }
    public void Open()
    {
        Goals.transform.position = new Vector3(-0.16f, -0.21f, 0);
        AC.KickStarter.TurnOffAC();
    }
}
