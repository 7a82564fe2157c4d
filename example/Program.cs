// The host's part: starts the game stand-in, loads the plug-in as BepInEx does, runs frames and prints what the mod did.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Bootstrap;
using Landfall.TABS;
using UnityEngine;

TABSGame.Start();
// Loads the mod from the build folder, then steps about one second of 60 fps frames before the
// faction is read.
Chainloader.LoadPlugins(Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "Martial_Mod.dll")));
Run(1);

// Single throws unless exactly one faction is named Martial Mod.
var faction = DM.ContentDatabase.Instance().LandfallContentDatabase.Factions.Single(f => f.name == "Martial Mod");
var icon = faction.Entity.SpriteIcon.texture;
Console.WriteLine($"\nFaction {faction.name} (index {faction.index}, icon {icon.width}x{icon.height})");
foreach (var u in faction.Units)
{
    Console.WriteLine($"  {u.name}: cost {u.forceCost}, health {u.health}, size {u.minSizeRandom}-{u.maxSizeRandom}");
    // Unity's object-to-bool test skips empty hands, and each held weapon is expected to carry a
    // CollisionWeapon.
    foreach (var weapon in new[] { u.RightWeapon, u.LeftWeapon }.Where(w => w))
    {
        var c = weapon.GetComponentInChildren<CollisionWeapon>();
        Console.WriteLine($"    weapon {weapon.name}: damage {c.damage}, cooldown {c.cooldown}");
    }
    Console.WriteLine("    moves: " + string.Join(", ", u.objectsToSpawnAsChildren.Select(m => m.name)));
}

// Finds the blueprint by exact name, spawns it on the x axis and returns its Unit.
Unit Spawn(string name, float x) => faction.Units.Single(u => u.name == name).Spawn(new Vector3(x, 0, 0)).GetComponent<Unit>();
var monk = Spawn("SuperMonk", 0);
var dugu = Spawn("Dugu Yijian", 5);
var taichi = Spawn("TaiChi Master", -5);
monk.target = taichi;
dugu.target = monk;
taichi.target = monk;
Run(0.1f);

Console.WriteLine("\nBattle");
float monkBefore = monk.data.health, taichiBefore = taichi.data.health;
// Calls Hit directly with a made-up collision on TaiChi Master's arm, so no physics contact is
// needed.
monk.GetComponentInChildren<CollisionWeapon>().Hit(new Collision { transform = taichi.data.leftArm });
Console.WriteLine($"  SuperMonk's staff hits TaiChi Master: SuperMonk {monkBefore} -> {monk.data.health} (吸血), TaiChi {taichiBefore} -> {taichi.data.health}");
// Frames must run for per-frame scripts such as 太极 to react to the hit.
Run(0.1f);
Console.WriteLine($"  a moment later TaiChi Master has {taichi.data.health} (太极 gives half of the blow back)");
Console.WriteLine("  Dugu Yijian's eyes (独眼): " + string.Join(", ", dugu.GetComponentsInChildren<GooglyEye>().Select(e => e.currentState)));
var sword = dugu.GetComponentInChildren<MeleeWeapon>();
var trail = sword.GetComponent<TrailRenderer>();
// 剑魂 copies isSwinging into trail.emitting each Update, so frames must run before emitting is
// read.
sword.isSwinging = true;
Run(0.1f);
Console.WriteLine($"  Dugu Yijian's sword trail (剑魂): colour {trail.materials[0].color}, width {trail.startWidth}, emitting while swinging: {trail.emitting}");
sword.isSwinging = false;
Run(0.1f);
Console.WriteLine($"  emitting after the swing: {trail.emitting}");
Run(9);
foreach (var name in new[] { "E_八极崩", "E_寒光九州" })
    Console.WriteLine($"  after 9 s of battle, {name} spawned {UnityEngine.Object.FindObjectsOfType<Explosion>().Count(e => e.gameObject.name == name)} times");

static void Run(float seconds)
{
    // t rises by 1/60 each frame: Run(1) steps about 60 frames, Run(0.1f) about 6.
    for (float t = 0; t < seconds; t += 1f / 60) PlayerLoop.Frame();
}
