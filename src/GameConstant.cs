/*
 * Static fields hold state shared between scenes: the scene to load, the chosen level, kill
 * counts, mode flags, the chosen car and per-level tables. Menu and level-selection scripts write
 * these values before loading a scene, and gamePlay reads them when a level starts. Because the
 * fields are static, they keep their values across scene loads until something overwrites them.
 */
using UnityEngine;

public static class GameConstant
{
    public static string sceneToLoad = "MainMenu";
    public static bool isTruckButtonClicked = false;

    public static int totalPoliceMen = 0;
     public static int policeCountOnPoint = 0;

    public static float PlayerHitPower = 25;
    public static float PlayerMagicPower = 200;
    public static bool IsFreeMode = false;

    /// <summary>
    /// Kill target for each level, indexed by currentLevel - 1. For example, level 4 reads index 3
    /// and gets 5. gamePlay.GameFail compares totalKills against this entry.
    /// </summary>
    public static int[] numberOfKills = new[] { 2, 3, 4, 5, 5, 6, 6, 8, 8, 10 };
    public static int totalKills = 0;
    /// <summary>
    /// Level numbers start at 1, so every per-level array is indexed with currentLevel - 1.
    /// </summary>
    public static int currentLevel = 1;
    public static int currentCar = -99;
    public static int bulletCount=0;
    public static GameObject SelectedCar = null;
    public static GameObject PlayerPositionInSelectedCar = null;
    /// <summary>
    /// Product ids passed to AdsSDKManager.BuyInApp and matched against the id in InAppResult
    /// handlers.
    /// </summary>
    public static string RemoveAd = "removead";
    public static string UnlockAllLevel = "unllocklevels";

    /// <summary>
    /// One objective per level; LevelStartFunc shows entry currentLevel - 1.
    /// </summary>
    public static string[] ObjText = new string[] { "Take out two policemen and lets gets strated", "Go to the ATM, and eliminate all the hurdles trying to stop you", "Go ahead and reach to the next point", "ATM security is doubled , they are really hard to kill but you know your ultimate goal", "Keep on moving ahead, pick car and reach to the next point", "Go! Go! Go! ATM cash is just filled up", "A lots of security in the city, some of them are pointed on map go clear them out", "Cash is overloaded, go to the atm and clear the security","Its always hard to face 8 police arround ATM, but be a Clown and kill them all","Ultimate target is ahead, Be a hero and kill ten policemen and make your way to the cash"};
}
