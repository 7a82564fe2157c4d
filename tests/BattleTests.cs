/*
 * Spawns faction units into the one shared running game, steps frames with Game.Run or
 * PlayerLoop.Frame, and then checks health, weapon trails, eyes and timed explosions. Each test
 * looks up a blueprint by name in Game.Faction and runs a few frames before it acts.
 */
using System.Linq;
using Landfall.TABS;
using Martial_Mod;
using UnityEngine;
using Xunit;

// Spawned units fight, and the mod's battle components run.
public class BattleTests
{
    [Fact]
    public void 吸血HealsTheWielderOnAHit()
    {
        var monk = Game.Spawn(Game.Blueprint("SuperMonk"));
        var foe = Game.Spawn(Game.Blueprint("Dugu Yijian"));
        Game.Run(0.05f);
        // One direct Hit on the foe. The expected 1100 is 100 above the 1000 health that ModTests
        // asserts for the SuperMonk blueprint.
        monk.GetComponentInChildren<CollisionWeapon>().Hit(new Collision { transform = foe.transform });
        Assert.Equal(1100f, monk.data.health);
    }

    [Fact]
    public void 太极GivesBackHalfOfALoss()
    {
        var taichi = Game.Spawn(Game.Blueprint("TaiChi Master"));
        Game.Run(0.05f);
        // The loss is written straight into data.health. If half of the 200 comes back after one
        // frame, 900 implies a starting health of 1000.
        taichi.data.health -= 200;
        PlayerLoop.Frame();
        Assert.Equal(900f, taichi.data.health);
    }

    [Fact]
    public void 剑魂TrailsTheHeldSwordOnlyWhileItSwings()
    {
        var dugu = Game.Spawn(Game.Blueprint("Dugu Yijian"));
        Game.Run(0.05f);
        var sword = dugu.GetComponentInChildren<MeleeWeapon>();
        var trail = sword.GetComponent<TrailRenderer>();
        Assert.Equal(new Color(0, 2, 3), trail.materials[0].color);
        // The trail must be off before the swing. Setting isSwinging and running one frame must
        // turn it on.
        Assert.False(trail.emitting);
        sword.isSwinging = true;
        PlayerLoop.Frame();
        Assert.True(trail.emitting);
    }

    [Fact]
    public void 独眼SpawnsOneOpenAndOneShutEye()
    {
        var dugu = Game.Spawn(Game.Blueprint("Dugu Yijian"));
        Game.Run(0.05f);
        var eyes = dugu.GetComponentsInChildren<GooglyEye>();
        Assert.Equal(new[] { GooglyEye.EyeState.Idle, GooglyEye.EyeState.Dead }, eyes.Select(e => e.currentState));
        Assert.Equal(new[] { "EyeLeft", "EyeRight" }, eyes.Select(e => e.transform.parent.gameObject.name));
        Assert.Null(dugu.GetComponentInChildren<EyeSpawner>());
    }

    [Theory]
    [InlineData("TaiChi Master", "E_八极崩", 8f)]
    [InlineData("Dugu Yijian", "E_寒光九州", 3f)]
    public void MovesSpawnTheirExplosionWhenTheCooldownRunsOut(string unit, string explosion, float cooldown)
    {
        // at the unit's position, where no other unit stands
        int Spawned() => Object.FindObjectsOfType<Explosion>().Count(e => e.gameObject.name == explosion && e.transform.position.x == 7);
        // Counted before the spawn, so explosions already at x == 7 from earlier tests are not
        // credited to this unit.
        var spawned = Spawned();
        var body = Game.Blueprint(unit).Spawn(new Vector3(7, 0, 0));
        // The two runs bracket the cooldown. No new explosion may appear by 0.1 s before it, and
        // exactly one must appear by 0.1 s after it.
        Game.Run(cooldown - 0.1f);
        Assert.Equal(spawned, Spawned());
        Game.Run(0.2f);
        Assert.Equal(spawned + 1, Spawned());
        // Removes the unit so it cannot keep firing into later tests, which share the same game.
        Object.Destroy(body);
    }
}
