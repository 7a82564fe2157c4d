/*
 * Boots the game and loads the plug-in once, keeps the mod's faction, and offers lookup and
 * frame-stepping helpers to every test class.
 */
using System.Linq;
using BepInEx.Bootstrap;
using Landfall.TABS;
using Martial_Mod;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the example runs it: started once, the plug-in loaded through the BepInEx stand-in.
static class Game
{
    public static readonly Faction Faction;

    /// <summary>
    /// Runs once, on the first use of Game. A second of frames passes before the faction lookup,
    /// and Single throws if the faction is missing or duplicated.
    /// </summary>
    static Game()
    {
        TABSGame.Start();
        Chainloader.LoadPlugins(typeof(UManager).Assembly);
        Run(1);
        Faction = DM.ContentDatabase.Instance().LandfallContentDatabase.Factions.Single(f => f.name == "Martial Mod");
    }

    public static UnitBlueprint Blueprint(string name) => Faction.Units.Single(u => u.name == name);
    public static Unit Spawn(UnitBlueprint blueprint) => blueprint.Spawn(new Vector3()).GetComponent<Unit>();
    public static T Asset<T>(string category, string name) => (T)SLMALoader.SDic[category][name];

    public static void Run(float seconds)
    {
        // Steps 1/60 s per frame, so Run(0.05f) is about three frames. Float accumulation can
        // shift the count by one.
        for (float t = 0; t < seconds; t += 1f / 60) PlayerLoop.Frame();
    }
}
