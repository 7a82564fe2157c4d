/*
 * Builds throwaway units in a separate Parts faction and adds mod components to instantiated
 * copies of base prefabs, then runs frames and checks the results. Working on copies keeps the
 * shared prefabs that ModTests inspects untouched. The 工具箱 helpers are called directly on small
 * objects built inside each test.
 */
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.AI.Components.Modifiers;
using Martial_Mod;
using SLMA;
using SLMAcore;
using UnityEngine;
using Xunit;

// The Ban and Test builders, the battle components that no unit of the faction uses, and the toolbox.
public class PartsTests
{
    /// <summary>
    /// A separate faction at index 0, so blueprints made here never join Game.Faction or its
    /// three-unit list.
    /// </summary>
    static readonly Faction faction = SLMATool.CreateFaction("Parts", null, null, 0);
    /// <summary>
    /// Instantiates the prefab so a test can change it without touching the shared asset.
    /// </summary>
    static GameObject Copy(string category, string name) => Object.Instantiate(Game.Asset<GameObject>(category, name));

    [Fact]
    public void BanStealsItsTargetsLeftWeaponWhenItsMoveFires()
    {
        var ban = SLMATool.CreateUnit("Ban", null, faction, null);
        Units.Ban(ban);
        Assert.Equal("刀弹反", ban.objectsToSpawnAsChildren[1].name);
        Assert.Equal(256, ban.Entity.SpriteIcon.texture.width);
        // These are the first two renderers of the spawn eye object. The second must be red on
        // Ban's base while the Humanoid prefab's stays white.
        var eye = ban.UnitBase.GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentsInChildren<Renderer>();
        Assert.Equal((new Color(1, 1, 1), new Color(1, 0, 0)), (eye[0].materials[0].color, eye[1].materials[0].color));
        Assert.Equal(new Color(1, 1, 1), Game.Asset<GameObject>("bases", "Humanoid").GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentsInChildren<Renderer>()[1].materials[0].color);

        var thief = Game.Spawn(ban);
        var victim = Game.Spawn(Game.Blueprint("TaiChi Master"));
        // The target is set by hand so the thief has a unit to act on.
        thief.target = victim;
        var fist = victim.GetComponent<HoldingHandler>().leftObject;
        // Just under six seconds the left hand must still be empty. After 0.2 s more it must hold
        // the victim's own fist object, and the victim's hand must be empty.
        Game.Run(5.9f);
        Assert.Null(thief.GetComponent<HoldingHandler>().leftObject);
        Game.Run(0.2f);
        Assert.Same(fist, thief.GetComponent<HoldingHandler>().leftObject);
        Assert.Null(victim.GetComponent<HoldingHandler>().leftObject);
    }

    [Fact]
    public void TestBuildsAHeavySwordsmanWhoseSwordDrainsLife()
    {
        var test = SLMATool.CreateUnit("Test", null, faction, null);
        Units.Test(test);
        // Health, right weapon name and the single spawned child are checked together in one
        // tuple.
        Assert.Equal((1500f, "太虚剑", "11test"), (test.health, test.RightWeapon.name, test.objectsToSpawnAsChildren.Single().name));
        Assert.NotNull(Game.Spawn(test).GetComponent<HoldingHandler>().rightObject.GetComponent<吸血>());
    }

    [Fact]
    public void 爆炸SpawnsCopiesOfItsPickOnTwoHitsInThree()
    {
        var sword = Copy("weapons", "KingSword");
        var boom = sword.AddComponent<爆炸>();
        boom.ObjectToSpawn = new List<GameObject> { Game.Asset<GameObject>("explosions", "E_BoneSpell") };
        boom.numOfSpawn = 2;
        // One frame runs after the component is added, before any hit.
        PlayerLoop.Frame();
        var struck = new GameObject("struck");
        // The struck object sits at x = -9 so that only explosions from these hits are counted.
        struck.transform.position = new Vector3(-9, 0, 0);
        int Spawned() => Object.FindObjectsOfType<Explosion>().Count(e => e.gameObject.name == "E_BoneSpell" && e.transform.position.x == -9);
        // A fixed seed makes the 300 random rolls repeatable.
        UnityEngine.Random.InitState(3);
        for (int i = 0; i < 300; i++) sword.GetComponentInChildren<CollisionWeapon>().Hit(new Collision { transform = struck.transform });
        // With numOfSpawn = 2, spawns come in pairs and the total is even. Two hits in three over
        // 300 gives 200 pairs, and the range 180 to 220 allows ten percent either way.
        Assert.Equal(0, Spawned() % 2);
        Assert.InRange(Spawned() / 2, 180, 220);
    }

    [Fact]
    public void 肌肉WidensTheBody()
    {
        var body = Copy("bases", "Humanoid");
        body.AddComponent<肌肉>();
        PlayerLoop.Frame();
        var rig = body.GetComponent<UnitRig>();
        // The torso is widened on x and z and the leg on x and z, while y stays 1 on both.
        Assert.Equal(new Vector3(1.1f, 1, 1.3f), rig.m_torso.localScale);
        Assert.Equal(new Vector3(1.15f, 1, 1.15f), rig.m_legRight.localScale);
    }

    [Fact]
    public void 流光TrailsEachSpawnedUnitsWeaponsWhileSwinging()
    {
        var unit = SLMATool.CreateUnit("流光", null, faction, null);
        unit.RightWeapon = "流光剑".AddObject(Game.Asset<GameObject>("weapons", "KingSword"));
        unit.LeftWeapon = "流光拳".AddObject(Game.Asset<GameObject>("weapons", "Leg_Boxer"));
        unit.RightWeapon.AddComponent<流光>();
        // Two units are spawned. The blueprint's own sword must stay without a trail, while each
        // spawned right weapon and the second unit's left fist carry exactly one.
        var first = Game.Spawn(unit).GetComponent<HoldingHandler>();
        var hands = Game.Spawn(unit).GetComponent<HoldingHandler>();
        var sword = hands.rightObject;
        PlayerLoop.Frame();
        Assert.Equal((0, 1, 1, 1), (unit.RightWeapon.GetComponentsInChildren<TrailRenderer>().Length, first.rightObject.GetComponentsInChildren<TrailRenderer>().Length,
            sword.GetComponentsInChildren<TrailRenderer>().Length, hands.leftObject.GetComponentsInChildren<TrailRenderer>().Length));
        // Width of the trail on the second unit's left fist.
        Assert.Equal(1.6f, hands.leftObject.GetComponent<TrailRenderer>().startWidth);
        Assert.False(sword.GetComponent<TrailRenderer>().emitting);
        sword.GetComponentInChildren<MeleeWeapon>().isSwinging = true;
        PlayerLoop.Frame();
        Assert.True(sword.GetComponent<TrailRenderer>().emitting);
    }

    [Fact]
    public void 添加粒子CopiesLoopingParticlesInItsColourAndScale()
    {
        var holder = new GameObject("holder");
        var particles = holder.AddComponent<添加粒子>();
        particles.copy = Copy("explosions", "E_Storm_Thor");
        var layer = particles.copy.GetComponentInChildren<ParticleSystem>().transform;
        // Nests a copy of the first particle layer under itself so the test covers a layer inside
        // a layer.
        Object.Instantiate(layer.gameObject).transform.SetParent(layer);
        particles.color = new Color(1, 0, 0);
        particles.scale = new Vector3(2, 2, 2);
        PlayerLoop.Frame();
        var copies = holder.GetComponentsInChildren<ParticleSystem>();
        Assert.Equal(2, copies.Length);
        // Both copies loop and take the colour. The nested copy keeps scale one and stays under
        // the first copy, and the source layer still does not loop, so only the copies were
        // changed.
        Assert.All(copies, copy => Assert.Equal((true, new Color(1, 0, 0)), (copy.loop, copy.startColor)));
        Assert.Equal((new Vector3(2, 2, 2), Vector3.one, copies[0].transform), (copies[0].transform.localScale, copies[1].transform.localScale, copies[1].transform.parent));
        Assert.False(layer.GetComponent<ParticleSystem>().loop);
    }

    [Fact]
    public void RandomColorRecoloursEveryRendererEachFrame()
    {
        var staff = Copy("weapons", "MonkStaff");
        staff.AddComponent<工具箱.RandomColor>();
        PlayerLoop.Frame();
        // After one frame every material must share a single colour, otherwise Single throws.
        var colours = staff.GetComponentsInChildren<Renderer>().SelectMany(r => r.materials).Select(m => m.color).Distinct().ToArray();
        PlayerLoop.Frame();
        // The next frame must give the first material a different colour.
        Assert.NotEqual(colours.Single(), staff.GetComponentInChildren<Renderer>().materials[0].color);
    }

    [Fact]
    public void RandomSpawnGivesOnlyAMeleeWeaponOneOfItsObjects()
    {
        var blade = Copy("weapons", "Leg_Boxer").GetComponentInChildren<MeleeWeapon>().gameObject;
        // The root of the copied prefab, which is given the same list.
        var hilt = blade.transform.root.gameObject;
        var objects = new List<GameObject> { Copy("explosions", "E_BoneSpell"), Copy("explosions", "E_Storm_Thor") };
        blade.AddComponent<工具箱.RandomSpawn>().objectsToSpawn = objects;
        hilt.AddComponent<工具箱.RandomSpawn>().objectsToSpawn = objects;
        PlayerLoop.Frame();
        // The object holding MeleeWeapon gets a MeleeWeaponSpawn that holds one of the two listed
        // objects, and the root gets none.
        Assert.Contains(blade.GetComponent<MeleeWeaponSpawn>().objectToSpawn, objects);
        Assert.Null(hilt.GetComponent<MeleeWeaponSpawn>());
    }

    [Fact]
    public void SetCooldownSetsOnlyTheBaseCooldown()
    {
        var move = Copy("moves", "Head_up");
        var e = move.GetComponent<ConditionalEvent>().events[0];
        // Adds a second condition with value 10 before the cooldown call.
        e.SetMoveConditionalValue(EventCondition.ConditionType.IsClose, EventCondition.ValueType.DistanceToTarget, 10);
        工具箱.SetCooldown(move, 6);
        // Only the first condition takes 6, as both value and counter. The added one keeps 10 and
        // a counter of 0.
        Assert.Equal(new[] { (6f, 6f), (10f, 0f) }, e.conditions.Select(c => (c.value, c.counter)));
    }

    [Fact]
    public void SetColorWithAnIndexFallsBackToTheTeamColorOfThatMaterial()
    {
        var cloth = new GameObject("cloth");
        var first = cloth.AddComponent<TeamColor>();
        var second = cloth.AddComponent<TeamColor>();
        second.materialID = 1;
        // Index 1 picks the TeamColor whose materialID is 1, and the other keeps no material.
        cloth.SetColor(new Color(1, 0, 0), 1);
        Assert.Null(first.redMaterial);
        Assert.Equal(new Color(1, 0, 0), second.redMaterial.color);
        // Red and blue share one material object.
        Assert.Same(second.redMaterial, second.blueMaterial);
    }

    [Fact]
    public void AiSetsTheMovementOfEachKind()
    {
        var unit = new UnitBlueprint();
        var kinds = new List<System.Type>();
        foreach (var kind in new[] { 工具箱.类型.近, 工具箱.类型.远, 工具箱.类型.不停 })
        {
            // The same blueprint is reused each time. Single shows that each call leaves exactly
            // one movement component, replacing the previous one.
            工具箱.Ai(unit, kind);
            kinds.Add(unit.MovementComponents.Single().GetType());
        }
        // The expected movement type for each kind, in loop order.
        Assert.Equal(new[] { typeof(KeepPreferredDistance), typeof(KeepRangedDistance), typeof(NeverStopRunning) }, kinds);
    }

    [Fact]
    public void GetStreamObjReadsTheEmbeddedModelAndMaterial()
    {
        // The model name and the material name are passed separately, and here both are 太虚剑.
        var sword = 工具箱.GetStreamObj("太虚剑", "太虚剑");
        Assert.Equal(8, sword.GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.Equal(new Color(0.6f, 0.8f, 1), sword.GetComponent<MeshRenderer>().materials[0].color);
    }
}
