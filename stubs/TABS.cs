// Stand-in for Totally Accurate Battle Simulator (TABS): the game types and fields that Martial_Mod reaches, the game's start
// (TABSGame.Start: its services and a content database of base-game prefabs) and its plain part of a battle: spawning a unit
// from a blueprint, a unit's target, melee hits and moves on cooldown. ConditionalEvent judges only Base_Cooldown conditions;
// the other conditions are kept, not judged.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.AI;
using UnityEngine;

public interface ISaveLoaderService { }

public class ServiceLocator : MonoBehaviour
{
    static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
    public static void RegisterService<T>(T service) => services[typeof(T)] = service;
    public static T GetService<T>() => services.TryGetValue(typeof(T), out var s) ? (T)s : default;
}

namespace DM
{
    public class ContentDatabase
    {
        static readonly ContentDatabase instance = new ContentDatabase();
        public LandfallContentDatabase LandfallContentDatabase = new LandfallContentDatabase();
        public static ContentDatabase Instance() => instance;
    }

    public class LandfallContentDatabase
    {
        public List<Faction> Factions = new List<Faction>();
        public List<UnitBlueprint> Units = new List<UnitBlueprint>();
        public List<GameObject> Weapons = new List<GameObject>(), CombatMoves = new List<GameObject>(), Explosions = new List<GameObject>(),
            UnitBases = new List<GameObject>(), CharacterProps = new List<GameObject>();
        public List<Material> Materials = new List<Material>();
    }
}

namespace Landfall.TABS.AI
{
    public interface IMovementComponent { }
}

namespace Landfall.TABS.AI.Components.Modifiers
{
    public struct KeepPreferredDistance : IMovementComponent { }
    public struct KeepRangedDistance : IMovementComponent { }
    public struct NeverStopRunning : IMovementComponent { }
}

namespace Landfall.TABS
{
    public static class TABSGame
    {
        static readonly string[] moves = { "Superboxer_DodgPunch", "BallAndChain_Jump", "Chukonu_Walk", "ProjectileDodge_Painter", "SwordArtParry",
            "BlockAlways", "Head_up", "Move_Shogun_Slash", "ProjectileDodge_Quickdraw", "Fencer_Dodge", "KnightCharge" };
        static readonly string[] clothes = { "wilnyl_hair001", "ElvisJacket001", "good_smitepriest_pants001", "CarolineShoes001", "legacy_jacket001",
            "Asia_Hair006", "mongolian_moustache_001", "Asia_Clothing001", "Asia_dobokpants001", "good_sunmage_shoes001", "Asia_Belt004",
            "davinci_hair001", "Asia_Shirt003", "Tribal_Cape001", "good_gauntlet_pants001", "Ancient_Sandals_Low", "Asia_Belt003", "Asia_Hat001",
            "good_glaive_torso001" };

        // The game's start: the base-game content, out of the running scene under an inactive root, then its services.
        public static void Start()
        {
            var content = new GameObject("Landfall content");
            content.SetActive(false);
            var db = DM.ContentDatabase.Instance().LandfallContentDatabase;
            GameObject Prefab(string name, Transform parent, params Type[] components)
            {
                var g = new GameObject(name);
                g.transform.SetParent(parent ?? content.transform);
                foreach (var t in components) g.AddComponent(t);
                return g;
            }
            Material Mat(string name) => new Material(Shader.Find("Standard")) { name = name };
            void Particles(Transform parent) => Prefab("Particles", parent, typeof(ParticleSystem), typeof(ParticleSystemRenderer)).GetComponent<Renderer>().materials = new[] { Mat("Particle") };

            db.Materials.AddRange(new[] { Mat("M_viking_ice_Transparent"), Mat("TABS_Red") });
            foreach (var (name, slots) in new[] { ("KingSword", 1), ("Leg_Boxer", 1), ("Leg_WizardSword", 1), ("MonkStaff", 3) })
            {
                var weapon = Prefab(name, null, typeof(CollisionSound));
                var blade = Prefab("Blade", weapon.transform, typeof(MeleeWeapon), typeof(CollisionWeapon), typeof(MeshFilter), typeof(MeshRenderer));
                blade.GetComponent<MeshRenderer>().materials = Enumerable.Range(0, slots).Select(i => Mat(name + "_" + i)).ToArray();
                Particles(blade.transform);
                db.Weapons.Add(weapon);
            }
            foreach (var name in moves)
            {
                var move = Prefab(name, null, typeof(ConditionalEvent), typeof(DodgeMove));
                move.GetComponent<ConditionalEvent>().events = new[] { new ConditionalEventInstance { conditions = new[] {
                    new EventCondition { conditionType = EventCondition.ConditionType.Base_Cooldown, value = 3, counter = 3 } } } };
                Particles(move.transform);
                db.CombatMoves.Add(move);
            }
            db.CombatMoves.Find(m => m.name == "SwordArtParry").AddComponent<Parry>();
            db.CombatMoves.Find(m => m.name == "BlockAlways").AddComponent<BlockMove>();
            foreach (var name in new[] { "E_Storm_Thor", "E_ExplosionIceGiant", "E_ExplosionSamuraiGiant", "E_BoneSpell" })
            {
                var explosion = Prefab(name, null, typeof(Explosion), typeof(AddScreensShake), typeof(PlaySoundEffect));
                explosion.GetComponent<PlaySoundEffect>().SoundRef = name + "/Sound";
                Particles(explosion.transform);
                Prefab("Line", explosion.transform, typeof(LineRenderer));
                db.Explosions.Add(explosion);
            }
            foreach (var name in clothes) db.CharacterProps.Add(Prefab(name, null, typeof(MeshRenderer)));

            var humanoid = Prefab("Humanoid", null, typeof(Unit), typeof(UnitRig), typeof(HoldingHandler));
            Transform Part(string name, Transform parent) => Prefab(name, parent ?? humanoid.transform).transform;
            var rig = humanoid.GetComponent<UnitRig>();
            rig.m_torso = Part("Torso", null);
            rig.m_armLeft = Part("ArmLeft", rig.m_torso);
            rig.m_armRight = Part("ArmRight", rig.m_torso);
            rig.m_wristLeft = Part("WristLeft", rig.m_armLeft);
            rig.m_wristRight = Part("WristRight", rig.m_armRight);
            rig.m_legLeft = Part("LegLeft", null);
            rig.m_legRight = Part("LegRight", null);
            var data = humanoid.GetComponent<Unit>().data;
            data.leftArm = rig.m_armLeft;
            data.leftHand = Part("HandLeft", rig.m_wristLeft);
            var head = Part("Head", rig.m_torso);
            var eye = Prefab("Eye", null, typeof(GooglyEye), typeof(MeshRenderer));
            eye.GetComponent<MeshRenderer>().materials = new[] { Mat("EyeWhite") };
            Prefab("Pupil", eye.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>().materials = new[] { Mat("Pupil") };
            eye.GetComponent<GooglyEye>().dead = Part("Dead", eye.transform);
            eye.GetComponent<GooglyEye>().blink = Part("Blink", eye.transform);
            var eyes = head.gameObject.AddComponent<EyeSpawner>();
            eyes.eyeObject = eye;
            eyes.eyeSetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
            eyes.eyeSets = new[] { new EyeSpawner.EyeSet { eyes = new[] { Part("EyeLeft", head), Part("EyeRight", head) } } };
            db.UnitBases.Add(humanoid);

            foreach (var (name, weapon) in new[] { ("UNIT_ASIA_MONK", "MonkStaff"), ("UNIT_MEDIEVAL_THEKING", "KingSword") })
            {
                var texture = new Texture2D(128, 128);
                db.Units.Add(new UnitBlueprint
                {
                    name = name, UnitBase = humanoid, RightWeapon = db.Weapons.Find(w => w.name == weapon),
                    vocalRef = name + "/Vocal", deathRef = name + "/Death",
                    Entity = { Name = name, SpriteIcon = Sprite.Create(texture, new Rect(0, 0, 128, 128), new Vector2(0.5f, 0.5f)) }
                });
            }

            ServiceLocator.RegisterService<ISaveLoaderService>(new SaveLoader());
            new GameObject("ServiceLocator").AddComponent<ServiceLocator>();
        }

        class SaveLoader : ISaveLoaderService { }
    }

    [Serializable]
    public class DatabaseEntity
    {
        public string Name;
        public Sprite SpriteIcon;
        public void SetSpriteIcon(Sprite sprite) => SpriteIcon = sprite;
    }

    public class Faction : UnityEngine.Object
    {
        public DatabaseEntity Entity = new DatabaseEntity();
        public UnitBlueprint[] Units = new UnitBlueprint[0];
        public int index;
    }

    [Serializable]
    public class PropItemData
    {
        public int[] m_colors;
        public bool[] m_isTeamColor;
    }

    public class UnitBlueprint : UnityEngine.Object
    {
        public DatabaseEntity Entity = new DatabaseEntity();
        public uint forceCost = 100;
        public float health = 100, sizeMultiplier = 1, movementSpeedMuiltiplier = 1, massMultiplier = 1, minSizeRandom = 1, maxSizeRandom = 1;
        public bool holdinigWithTwoHands;
        public string vocalRef, deathRef;
        public GameObject UnitBase, RightWeapon, LeftWeapon;
        public GameObject[] objectsToSpawnAsChildren = new GameObject[0], m_props = new GameObject[0];
        public PropItemData[] m_propData = new PropItemData[0];
        public List<IMovementComponent> MovementComponents = new List<IMovementComponent>();

        // A unit in the running scene: a copy of its base with its weapons in hand and its moves under it.
        public GameObject Spawn(Vector3 position)
        {
            var root = UnityEngine.Object.Instantiate(UnitBase, position, Quaternion.identity);
            var unit = root.GetComponent<Unit>();
            unit.unitBlueprint = this;
            unit.data.health = health;
            var hands = root.GetComponent<HoldingHandler>();
            if (RightWeapon) hands.rightObject = UnityEngine.Object.Instantiate(RightWeapon, root.transform);
            if (LeftWeapon) hands.leftObject = UnityEngine.Object.Instantiate(LeftWeapon, root.transform);
            foreach (var o in objectsToSpawnAsChildren) UnityEngine.Object.Instantiate(o, root.transform);
            return root;
        }
    }

    [Serializable]
    public class DataHandler
    {
        public float health;
        public Transform leftArm, leftHand;
    }

    public class Unit : MonoBehaviour
    {
        public DataHandler data = new DataHandler();
        public UnitBlueprint unitBlueprint;
        [NonSerialized] public Unit target;
    }

    public class UnitRig : MonoBehaviour
    {
        public Transform m_torso, m_armRight, m_armLeft, m_wristLeft, m_wristRight, m_legLeft, m_legRight;
    }

    public class HoldingHandler : MonoBehaviour
    {
        public enum HandType { Right, Left }
        public GameObject rightObject, leftObject;
    }

    public class MeleeWeapon : MonoBehaviour
    {
        public float internalCooldown = 1;
        public bool isSwinging;
    }

    public class CollisionWeapon : MonoBehaviour
    {
        public float damage = 50, cooldown = 1, onImpactForce;

        // A strike: the unit struck loses damage, and each effect on the weapon that struck is done.
        public void Hit(Collision collision)
        {
            var struck = collision.transform.root.GetComponent<Unit>();
            if (struck) struck.data.health -= damage;
            var weapon = transform;
            while (weapon.parent && !weapon.parent.GetComponent<Unit>()) weapon = weapon.parent;
            foreach (var effect in weapon.GetComponentsInChildren<CollisionWeaponEffect>()) effect.DoEffect(collision.transform, collision);
        }
    }

    public abstract class CollisionWeaponEffect : MonoBehaviour
    {
        public abstract void DoEffect(Transform hitTransform, Collision collision);
    }

    public class CollisionSound : MonoBehaviour { public string SoundEffectRef; }
    public class PlaySoundEffect : MonoBehaviour { public string SoundRef; }

    public class MeleeWeaponSpawn : MonoBehaviour
    {
        public GameObject objectToSpawn;
        public float cd;
    }

    [Serializable] public class Move { }

    [Serializable]
    public class EventCondition
    {
        public enum ConditionType { Base_Cooldown, IsClose }
        public enum ValueType { TargetLifetimePercent, DistanceToTarget }
        public ConditionType conditionType;
        public ValueType valueType;
        public float value, counter;
    }

    [Serializable]
    public class ConditionalEventInstance
    {
        public EventCondition[] conditions = new EventCondition[0];
        public Move[] moves = new Move[0];
    }

    public class ConditionalEvent : MonoBehaviour
    {
        public ConditionalEventInstance[] events = new ConditionalEventInstance[0];

        void Update()
        {
            foreach (var e in events)
            {
                var cooldowns = e.conditions.Where(c => c.conditionType == EventCondition.ConditionType.Base_Cooldown).ToArray();
                foreach (var c in cooldowns) c.counter -= Time.deltaTime;
                if (cooldowns.Length == 0 || cooldowns.Any(c => c.counter > 0)) continue;
                foreach (var c in cooldowns) c.counter = c.value;
                gameObject.SendMessage("DoEvent");
            }
        }
    }

    public class DodgeMove : MonoBehaviour { public float forceMultiplier = 1; }
    public class Parry : MonoBehaviour { public float parryPower = 1, force = 100; }

    public class BlockMove : MonoBehaviour
    {
        public bool stopProjectile;
        public float blockAngle, blockPower, timeBetweenMeleeBlocks;
        public int projectilesPerBlock;
    }

    public class Explosion : MonoBehaviour
    {
        public float radius = 2, damage = 50, force = 10;
        public bool ignoreTeamMates;
    }

    public class AddScreensShake : MonoBehaviour
    {
        public enum ShakeDirection { Up, Forward }
        public float amount = 1;
        public ShakeDirection shakeDirection;
    }

    public class TeamColor : MonoBehaviour
    {
        public Material blueMaterial, redMaterial;
        public int materialID;
    }

    public class EyeSpawner : MonoBehaviour
    {
        [Serializable] public class EyeSet { public Transform[] eyes; }
        public GameObject eyeObject;
        public AnimationCurve eyeSetCurve;
        public EyeSet[] eyeSets;
    }

    public class GooglyEye : MonoBehaviour
    {
        public enum EyeState { Idle, Dead }
        public Transform dead, blink;
        public EyeState currentState;
        public void SetState(EyeState state) => currentState = state;
    }
}
