// Stand-in for the web portal's SDK, which is not rebuilt: it holds the settings the scripts read and
// prints where navigate would take the player.
using UnityEngine;

public class YYGSDK
{
    public static YYGSDK Instance = new YYGSDK();
    public string GAMEDISTRIBUTION_ID = "";
    public bool isGD;
    public bool ADisPlaying;

    public static void navigate(string scene, string button, string id) => Debug.Log($"navigate: {scene} {button} {id}");
}
