/*
 * Reads the blueprints and assets that the plug-in built during Game's start-up and checks their
 * stats, parts, meshes and moves. It then checks that base-game prefabs keep their original
 * values. No unit is spawned here; everything inspected is blueprint or prefab data.
 */
using System.Linq;
using Landfall.TABS;
using Martial_Mod;
using UnityEngine;
using Xunit;

// The mod loads and builds its faction and units.
public class ModTests
{
    [Fact]
    public void LoadingThePluginAddsTheFactionWithItsThreeUnits()
    {
        // Assert.Equal compares the sequences element by element, so the unit order matters as
        // well as the names.
        Assert.Equal(new[] { "SuperMonk", "Dugu Yijian", "TaiChi Master" }, Game.Faction.Units.Select(u => u.name));
        Assert.Equal(327, Game.Faction.index);
        Assert.Equal(256, Game.Faction.Entity.SpriteIcon.texture.width);
    }

    [Fact]
    public void SuperMonkCarriesALifeDrainingStaffInItsColours()
    {
        var monk = Game.Blueprint("SuperMonk");
        // forceCost is compared as an unsigned value, hence 1800u.
        Assert.Equal((1000f, 1800u, "UNIT_ASIA_MONK/Vocal"), (monk.health, monk.forceCost, monk.vocalRef));
        Assert.Equal(100f, monk.RightWeapon.GetComponent<吸血>().血);
        Assert.Equal(100f, monk.RightWeapon.GetComponentInChildren<CollisionWeapon>().damage);
        var slots = monk.RightWeapon.GetComponentInChildren<MeshRenderer>().materials;
        // The staff's renderer needs at least three material slots. Slot 1 is checked by name,
        // slots 0 and 2 by colour, and slot 2 carries alpha 0.1.
        Assert.Equal(new Color(2, 2, 2), slots[0].color);
        Assert.Equal("MonkStaff_1", slots[1].name);
        Assert.Equal(new Color(0, 1, 3, 0.1f), slots[2].color);
        Assert.Equal(new[] { "Chukonu_Walk", "KnightCharge" }, monk.objectsToSpawnAsChildren.Select(m => m.name));
    }

    [Fact]
    public void DuguYijianHasTheObjSwordAndOneEye()
    {
        var dugu = Game.Blueprint("Dugu Yijian");
        var mesh = dugu.RightWeapon.GetComponentInChildren<MeshFilter>().mesh;
        // 12 triangle indices make four triangles over 8 vertices.
        Assert.Equal((8, 12), (mesh.vertices.Length, mesh.triangles.Length));
        Assert.NotNull(dugu.UnitBase.GetComponent<剑魂>());
        Assert.NotNull(dugu.UnitBase.GetComponentInChildren<独眼>());
        Assert.Null(dugu.UnitBase.GetComponentInChildren<EyeSpawner>());
        Assert.Equal("UNIT_MEDIEVAL_THEKING/Death", dugu.deathRef);
        // The move checked is the third child object, at index 2.
        var move = dugu.objectsToSpawnAsChildren[2];
        Assert.Equal("E_寒光九州", move.GetComponent<寒光九州>().explosion.name);
        // SetMoveConditionalValue added the IsClose condition, then changed it
        var added = move.GetComponent<ConditionalEvent>().events[0].conditions.Skip(1).Single();
        Assert.Equal((EventCondition.ConditionType.IsClose, EventCondition.ValueType.DistanceToTarget, 10f), (added.conditionType, added.valueType, added.value));
    }

    [Fact]
    public void TaiChiMasterFistsSpawnExplosionsAndItsMoveBurstsIce()
    {
        var taichi = Game.Blueprint("TaiChi Master");
        string[] Spawns(GameObject fist) => fist.GetComponentsInChildren<MeleeWeaponSpawn>().Select(s => s.objectToSpawn.name).ToArray();
        // The spawn names are compared in component order, separately for the right fist and the
        // left fist.
        Assert.Equal(new[] { "阳之气", "阳雷" }, Spawns(taichi.RightWeapon));
        Assert.Equal(new[] { "阴之气", "阴雷" }, Spawns(taichi.LeftWeapon));
        // The right fist must have no MeshRenderer at all.
        Assert.Null(taichi.RightWeapon.GetComponentInChildren<MeshRenderer>());
        Assert.Equal("E_八极崩", taichi.objectsToSpawnAsChildren[1].GetComponent<八极崩>().objectTospawn.name);
        Assert.NotNull(taichi.UnitBase.GetComponent<太极>());
    }

    [Fact]
    public void TheBaseGamePrefabsAreUnchanged()
    {
        // Each value here is the unmodified game asset's. A failure means the shared prefab itself
        // was altered rather than a separate object.
        var boxer = Game.Asset<GameObject>("weapons", "Leg_Boxer");
        Assert.NotNull(boxer.GetComponentInChildren<MeshRenderer>());
        Assert.Empty(boxer.GetComponentsInChildren<MeleeWeaponSpawn>());
        Assert.Equal(50f, boxer.GetComponentInChildren<CollisionWeapon>().damage);
        Assert.All(Game.Asset<GameObject>("weapons", "MonkStaff").GetComponentInChildren<Renderer>().materials, m => Assert.Equal(new Color(1, 1, 1), m.color));
        var humanoid = Game.Asset<GameObject>("bases", "Humanoid");
        Assert.NotNull(humanoid.GetComponentInChildren<EyeSpawner>());
        // The Humanoid prefab's left arm keeps unit scale.
        Assert.Equal(Vector3.one, humanoid.GetComponent<Unit>().data.leftArm.localScale);
        Assert.Equal(1f, Game.Asset<GameObject>("moves", "SwordArtParry").GetComponent<Parry>().parryPower);
        // Head_up keeps its single condition, even though PartsTests adds a second one to a copy
        // of it.
        Assert.Single(Game.Asset<GameObject>("moves", "Head_up").GetComponent<ConditionalEvent>().events[0].conditions);
        Assert.Equal(2f, Game.Asset<GameObject>("explosions", "E_ExplosionIceGiant").GetComponent<Explosion>().radius);
    }
}
