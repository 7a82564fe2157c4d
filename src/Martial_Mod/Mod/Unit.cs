/*
 * Static methods that each rewrite a UnitBlueprint passed in by the caller into one custom unit:
 * stats, body base, weapons, move list, eyes and clothing. Prefabs come from SLMALoader.SDic,
 * looked up first by category ("weapons", "moves", "explosions", "bases", "clothes", "materials",
 * "blueprints") and then by name. They pass through AddObject and the 工具箱 helpers before being
 * stored in blueprint fields. Move lists are appended to the blueprint's existing
 * objectsToSpawnAsChildren and then tuned by array index, so the append order decides which entry
 * each tweak reaches. Size, speed and mass are scaled with *=, so running a method twice on one
 * blueprint compounds them.
 */
using BepInEx;
using SLMA;
using Landfall.TABS;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
namespace Martial_Mod
{
    /// <summary>
    /// Holds no state; every method works only on the blueprint it is given and on SLMALoader.SDic.
    /// </summary>
    public static class Units
    {
		/// <summary>
		/// Sets the cost and health to fixed values and scales the size, speed and mass multipliers
		/// from their current values. For example, a size multiplier of 1 becomes 1.25. It also
		/// appends a Superboxer_DodgPunch move and replaces the right-hand weapon with a
		/// KingSword-based object.
		/// </summary>
		public static void Test(UnitBlueprint unitBlueprint)
		{
			unitBlueprint.forceCost = 1;
			unitBlueprint.health = 1500;
			unitBlueprint.sizeMultiplier *= 1.25f;
			unitBlueprint.movementSpeedMuiltiplier *= 1.4f;
			unitBlueprint.massMultiplier *= 20;
			unitBlueprint.holdinigWithTwoHands = true;
			// The array is copied into a list so that entries can be appended, then written back
			// as a new array; the children the blueprint already had stay at the front.
			List<GameObject> gameObjects = unitBlueprint.objectsToSpawnAsChildren.ToList();
			gameObjects.Add(
			"11test".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["Superboxer_DodgPunch"],
				true, HideFlags.DontSave, null, 873378, true
			));
			unitBlueprint.objectsToSpawnAsChildren = gameObjects.ToArray();
			unitBlueprint.RightWeapon = "太虚剑".AddObject((GameObject)SLMALoader.SDic["weapons"]["KingSword"], true, HideFlags.DontSave, null, 136984, true);
			// The component is added after the object is assigned to RightWeapon, so it goes onto
			// the same object that the blueprint holds.
			unitBlueprint.RightWeapon.AddComponent<吸血>();
		}
		/// <summary>
		/// Builds a costly, heavy unit with a custom icon and base. The move at index 0 is heavily
		/// reworked after the list is written back, so this method needs the blueprint to start
		/// with no children; otherwise index 0 would reach a different object.
		/// </summary>
		public static void Ban(UnitBlueprint unitBlueprint)
		{
			unitBlueprint.forceCost = 5000;
			unitBlueprint.health = 1500;
			unitBlueprint.sizeMultiplier *= 1.5f;
			unitBlueprint.movementSpeedMuiltiplier *= 1.6f;
			unitBlueprint.massMultiplier *= 50;
			unitBlueprint.Entity.SetSpriteIcon(工具箱.GetStreamSprite("ban.png"));
			unitBlueprint.UnitBase = "不死之身".AddObject((GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, null, 5838975, true);
			// The two colors are passed in the order the helper takes them; the string argument is
			// passed through as it stands.
			工具箱.SetEyesColor(unitBlueprint.UnitBase,"dawfawfwa",new Color(1,1,1),new Color(1,0,0));
			List<GameObject> gameObjects = unitBlueprint.objectsToSpawnAsChildren.ToList();
			gameObjects.Add(
			"偷窃!小子".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["BallAndChain_Jump"],
				true, HideFlags.DontSave, null, 529478, true
			));
			// Unlike its neighbours, this entry is fetched with GetObject rather than created. The
			// name matches the one 剑道宗师 gives to its SwordArtParry object.
			gameObjects.Add("刀弹反".GetObject());
			gameObjects.Add((GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
			gameObjects.Add(
			(GameObject)SLMALoader.SDic["moves"]["ProjectileDodge_Painter"]
			);
			unitBlueprint.objectsToSpawnAsChildren = gameObjects.ToArray();
			// AddComponent returns the new component, so 自己 is set on it directly; the next line
			// fetches the same component again to set 偷.
			unitBlueprint.objectsToSpawnAsChildren[0].AddComponent<偷窃小子>().自己 = HoldingHandler.HandType.Left;
			unitBlueprint.objectsToSpawnAsChildren[0].GetComponent<偷窃小子>().偷 = HoldingHandler.HandType.Left;
			// GetComponentInChildren also searches the object itself. This line and the next need
			// the first ConditionalEvent to hold at least one event, and that event to hold at
			// least one condition.
			unitBlueprint.objectsToSpawnAsChildren[0].GetComponentInChildren<ConditionalEvent>().events[0].moves = new Move[0];
			unitBlueprint.objectsToSpawnAsChildren[0].GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].counter = 100;
			// The prefab's dodge is neutralised twice over: its force is scaled to zero and the
			// component is disabled.
			unitBlueprint.objectsToSpawnAsChildren[0].GetComponentInChildren<DodgeMove>().forceMultiplier = 0;
			unitBlueprint.objectsToSpawnAsChildren[0].GetComponentInChildren<DodgeMove>().enabled = false;
			// Applies a 6-second cooldown to the move at index 0 through the shared helper, the
			// same call used for 武道宗师's move at index 1.
			工具箱.SetCooldown(unitBlueprint.objectsToSpawnAsChildren[0], 6f);

			unitBlueprint.UnitBase.AddComponent<吸血>();
			// Clothing prefabs, in order. m_propData below has the same count, five entries, in
			// matching order.
			unitBlueprint.m_props = new GameObject[]
			{(GameObject)SLMALoader.SDic["clothes"]["wilnyl_hair001"],
			(GameObject)SLMALoader.SDic["clothes"]["ElvisJacket001"],
			(GameObject)SLMALoader.SDic["clothes"]["good_smitepriest_pants001"],
			(GameObject)SLMALoader.SDic["clothes"]["CarolineShoes001"],
			(GameObject)SLMALoader.SDic["clothes"]["legacy_jacket001"]
			};
			// Each entry's m_colors and m_isTeamColor arrays have equal lengths, for example two
			// and two for the jacket. None of the colors here are team colors.
			unitBlueprint.m_propData = new PropItemData[] {
				new PropItemData {m_colors = new int[] {24},m_isTeamColor = new bool[] {false}},
				new PropItemData {m_colors = new int[] {5,5},m_isTeamColor = new bool[] {false,false}},
				new PropItemData {m_colors = new int[] {5},m_isTeamColor = new bool[] {false}},
				new PropItemData {m_colors = new int[] {6,6},m_isTeamColor = new bool[] {false,false}},
				new PropItemData {m_colors = new int[] {5,5,73},m_isTeamColor = new bool[] {false,false,false}},
			};
		}
		/// <summary>
		/// Builds a two-fisted unit. Each fist carries two hit spawners (a lightning explosion and
		/// a shock explosion), and four moves are tuned by index after they are appended. The
		/// sprite1 argument is passed only to 工具箱.UnitStats.
		/// </summary>
		public static void 武道宗师(UnitBlueprint unitBlueprint, Sprite sprite1)
		{
			// The light lightning explosion: radius 3, damage 150, teammates ignored. It is
			// recoloured through a private material copy.
			GameObject Explosion1 = "阳雷".AddObject((GameObject)SLMALoader.SDic["explosions"]["E_Storm_Thor"]);
			
			Explosion1.GetComponentInChildren<Explosion>().radius = 3;
			Explosion1.GetComponentInChildren<Explosion>().damage = 150f;
			Explosion1.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
			// new Material(source) makes a separate copy, so changing its color does not alter the
			// shared TABS_Red asset that the next explosion also copies.
			Material material = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]);
			material.color = new Color(2, 2, 2);
			ParticleSystemRenderer[] particleSystemRenderers = Explosion1.GetComponentsInChildren<ParticleSystemRenderer>();
			for (int n = 0; n < particleSystemRenderers.Length; n++)
			{
				// Assigning .materials with a one-element array replaces every sub-material of the
				// renderer with this one material; the trail uses it too.
				particleSystemRenderers[n].materials = new Material[] { material };
				particleSystemRenderers[n].trailMaterial = material;
			}
			LineRenderer[] lineRenderers = Explosion1.GetComponentsInChildren<LineRenderer>();
			for (int n = 0; n < lineRenderers.Length; n++)
			{
				// Line renderers take the material's color as both gradient ends, so their color
				// is uniform along their length.
				lineRenderers[n].endColor = material.color;
				lineRenderers[n].startColor = material.color;
				lineRenderers[n].materials = new Material[] { material  };
			}
			// A second copy of the same E_Storm_Thor prefab with a larger radius (5 against 3) and
			// a dark material.
			GameObject Explosion2 = "阴雷".AddObject((GameObject)SLMALoader.SDic["explosions"]["E_Storm_Thor"]);
			Explosion2.GetComponentInChildren<Explosion>().radius = 5;
			Explosion2.GetComponentInChildren<Explosion>().damage = 150f;
			Explosion2.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
			Material material1 = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]);
			material1.color = new Color(0.3f, 0.3f, 0.3f);
			ParticleSystemRenderer[] particleSystemRenderers1 = Explosion2.GetComponentsInChildren<ParticleSystemRenderer>();
			for (int n = 0; n < particleSystemRenderers1.Length; n++)
			{
				particleSystemRenderers1[n].materials = new Material[] { material1 };
				particleSystemRenderers1[n].trailMaterial = material1;
			}
			LineRenderer[] lineRenderers1 = Explosion2.GetComponentsInChildren<LineRenderer>();
			for (int n = 0; n < lineRenderers1.Length; n++)
			{
				lineRenderers1[n].endColor = material1.color;
				lineRenderers1[n].startColor = material1.color;
				lineRenderers1[n].materials = new Material[] { material1 };
			}
			// Only the sprite is passed by name; the other AddObject parameters keep their
			// defaults, unlike the explicit arguments in Test and Ban.
			GameObject RightWeapon = "阳之拳".AddObject((GameObject)SLMALoader.SDic["weapons"]["Leg_Boxer"],sprite: 工具箱.GetStreamSprite("宗师.png"));
			// The Leg_Boxer prefab's meshes and particle effects are removed; the trail added
			// below is the fist's visible effect.
			工具箱.DestoryAll<MeshRenderer>(RightWeapon);
			工具箱.DestoryAll<ParticleSystem>(RightWeapon);
			工具箱.DestoryAll<ParticleSystemRenderer>(RightWeapon);
			// The hit sound is taken from the PlaySoundEffect on the E_ExplosionIceGiant prefab.
			RightWeapon.GetComponent<CollisionSound>().SoundEffectRef = ((GameObject)SLMALoader.SDic["explosions"]["E_ExplosionIceGiant"]).GetComponent<PlaySoundEffect>().SoundRef;
			工具箱.AddTrailRenderer(RightWeapon, 0.3f, 0.1f, 0.01f, new Color(0.3f, 0.3f, 0.3f), new Color(0.3f, 0.3f, 0.3f), new Color(0.3f, 0.3f, 0.3f));
			// internalCooldown and the collision cooldown are both 0.5, so the melee and collision
			// timers run at the same rate.
			RightWeapon.GetComponentInChildren<MeleeWeapon>().internalCooldown = 0.5f;
			RightWeapon.GetComponentInChildren<CollisionWeapon>().damage = 100;
			RightWeapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.5f;
			RightWeapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 1000;
			// Mirror of the right fist. The only difference is a brighter trail color (1.3 against
			// 0.3 per channel).
			GameObject LeftWeapon = "阴之拳".AddObject((GameObject)SLMALoader.SDic["weapons"]["Leg_Boxer"],sprite: 工具箱.GetStreamSprite("宗师.png"));
			工具箱.DestoryAll<MeshRenderer>(LeftWeapon);
			工具箱.DestoryAll<ParticleSystem>(LeftWeapon);
			工具箱.DestoryAll<ParticleSystemRenderer>(LeftWeapon);
			LeftWeapon.GetComponent<CollisionSound>().SoundEffectRef = ((GameObject)SLMALoader.SDic["explosions"]["E_ExplosionIceGiant"]).GetComponent<PlaySoundEffect>().SoundRef;
			工具箱.AddTrailRenderer(LeftWeapon, 0.3f, 0.1f, 0.01f, new Color(1.3f, 1.3f, 1.3f), new Color(1.3f, 1.3f, 1.3f), new Color(1.3f, 1.3f, 1.3f));
			LeftWeapon.GetComponentInChildren<MeleeWeapon>().internalCooldown = 0.5f;
			LeftWeapon.GetComponentInChildren<CollisionWeapon>().damage = 100;
			LeftWeapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.5f;
			LeftWeapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 1000;
			// Both shock explosions share radius 2, force 15 and 2.5x scale. This one deals 100
			// damage with an upward shake; the right-hand one deals 150 with a forward shake.
			GameObject Explosion3 = "阴之气".AddObject((GameObject)SLMALoader.SDic["explosions"]["E_ExplosionSamuraiGiant"]);
			Explosion3.transform.localScale *= 2.5f;
			Explosion3.GetComponentInChildren<Explosion>().radius = 2;
			Explosion3.GetComponentInChildren<Explosion>().force = 15f;
			Explosion3.GetComponentInChildren<Explosion>().damage = 100;
			Explosion3.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
			Explosion3.GetComponentInChildren<AddScreensShake>().amount *= 3;
			Explosion3.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Up;
			GameObject Explosion4 = "阳之气".AddObject((GameObject)SLMALoader.SDic["explosions"]["E_ExplosionSamuraiGiant"]);
			Explosion4.transform.localScale *= 2.5f;
			Explosion4.GetComponentInChildren<Explosion>().radius = 2;
			Explosion4.GetComponentInChildren<Explosion>().force = 15f;
			Explosion4.GetComponentInChildren<Explosion>().damage = 150;
			Explosion4.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
			Explosion4.GetComponentInChildren<AddScreensShake>().amount *= 3;
			Explosion4.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Forward;
			// Runs after the weapons are built but before they are attached; it sets the unit's
			// stats and passes sprite1.
			工具箱.UnitStats(unitBlueprint,1000,8500,1.5f,1.33f,1.35f,30f,false,"UNIT_MEDIEVAL_THEKING","UNIT_MEDIEVAL_THEKING",sprite1);
			unitBlueprint.RightWeapon = RightWeapon;
			unitBlueprint.LeftWeapon = LeftWeapon;
			// Each AddComponent call adds a separate MeleeWeaponSpawn, so this weapon carries two
			// spawners, one for Explosion4 and one for Explosion1.
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>().objectToSpawn = Explosion4;
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>().objectToSpawn = Explosion1;
			// GetComponent returns one of the two spawners, so only that one gets the 5.5-second
			// cd; the other keeps its default.
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().gameObject.GetComponent<MeleeWeaponSpawn>().cd = 5.5f;
			unitBlueprint.LeftWeapon.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>().objectToSpawn = Explosion3;
			unitBlueprint.LeftWeapon.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>().objectToSpawn = Explosion2;
			// The left fist follows the same rule with 6.6 seconds, so the two fists are out of
			// step.
			unitBlueprint.LeftWeapon.GetComponentInChildren<CollisionWeapon>().gameObject.GetComponent<MeleeWeaponSpawn>().cd = 6.6f;
			// The base is replaced after the weapons are assigned; 太极 is added to the new base and
			// not to the Humanoid prefab's other copies.
			unitBlueprint.UnitBase = "不灭霸体".AddObject((GameObject)SLMALoader.SDic["bases"]["Humanoid"],sprite:工具箱.GetStreamSprite("宗师.png"));
			unitBlueprint.UnitBase.AddComponent<太极>();

			List<GameObject> gameObjects = unitBlueprint.objectsToSpawnAsChildren.ToList();
			gameObjects.Add(
			(GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
			gameObjects.Add(
			"八极崩".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["Superboxer_DodgPunch"],
				sprite: 工具箱.GetStreamSprite("宗师.png")
			));
			gameObjects.Add(
			"弹反1".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["SwordArtParry"],
				sprite: 工具箱.GetStreamSprite("宗师.png")
			));
			gameObjects.Add(
			"弹反2".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["BlockAlways"],
				sprite: 工具箱.GetStreamSprite("宗师.png")
			));
			// If the blueprint started empty, the indices are [0] Chukonu_Walk, [1] 八极崩, [2] 弹反1
			// and [3] 弹反2; the lines below depend on that.
			unitBlueprint.objectsToSpawnAsChildren = gameObjects.ToArray();
			// float.MaxValue sets the parry power to the float maximum, and the parry's DodgeMove
			// force is raised by half; for example, 10 becomes 15.
			unitBlueprint.objectsToSpawnAsChildren[2].GetComponent<Parry>().parryPower = float.MaxValue;
			unitBlueprint.objectsToSpawnAsChildren[2].GetComponent<Parry>().force = 166;
			unitBlueprint.objectsToSpawnAsChildren[2].GetComponent<DodgeMove>().forceMultiplier *= 1.5f;
			// Only the BlockAlways copy at index 3 is changed, so that its BlockMove stops
			// projectiles.
			unitBlueprint.objectsToSpawnAsChildren[3].GetComponent<BlockMove>().stopProjectile = true;
			// A translucent copy of the ice material (alpha 0.2) is made for 八极崩's explosion.
			Material material3 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
			material3.color = new Color(0, 2, 3, 0.2f);
			GameObject Explosion = "E_八极崩".AddObject((GameObject)SLMALoader.SDic["explosions"]["E_ExplosionIceGiant"]);
			Explosion.transform.localScale *= 1.3f;
			Explosion.GetComponentInChildren<Explosion>().radius = 3.5f;
			Explosion.GetComponentInChildren<Explosion>().force = 200f;
			Explosion.GetComponentInChildren<Explosion>().damage = 200;
			Explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
			Explosion.GetComponentInChildren<AddScreensShake>().amount *= 5;
			Explosion.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Up;
			// Gives every renderer in the explosion the single translucent material, through the
			// material-array overload of the helper.
			工具箱.RendererColorChanger(Explosion.GetComponentsInChildren<Renderer>(), new Material[] { material3 });
			// The 8-second cooldown and the 八极崩 component both go on index 1. The explosion set up
			// above is handed to that component as objectTospawn.
			工具箱.SetCooldown(unitBlueprint.objectsToSpawnAsChildren[1],8);
			unitBlueprint.objectsToSpawnAsChildren[1].AddComponent<八极崩>().objectTospawn = Explosion;
			// Six clothing prefabs. m_propData below has six matching entries, all marked as team
			// colors.
			unitBlueprint.m_props = new GameObject[]
			{(GameObject)SLMALoader.SDic["clothes"]["Asia_Hair006"],
			(GameObject)SLMALoader.SDic["clothes"]["mongolian_moustache_001"],
			(GameObject)SLMALoader.SDic["clothes"]["Asia_Clothing001"],
			(GameObject)SLMALoader.SDic["clothes"]["Asia_dobokpants001"],
			(GameObject)SLMALoader.SDic["clothes"]["good_sunmage_shoes001"],
			(GameObject)SLMALoader.SDic["clothes"]["Asia_Belt004"],
			};
			unitBlueprint.m_propData = new PropItemData[] {
				new PropItemData {m_colors = new int[] {40,-1},m_isTeamColor = new bool[] {true,true}},
				new PropItemData {m_colors = new int[] {-1},m_isTeamColor = new bool[] {true}},
				new PropItemData {m_colors = new int[] {41,47},m_isTeamColor = new bool[] {true,true}},
				new PropItemData {m_colors = new int[] {41,48},m_isTeamColor = new bool[] {true,true}},
				new PropItemData {m_colors = new int[] {41},m_isTeamColor = new bool[] {true}},
				new PropItemData {m_colors = new int[] {46},m_isTeamColor = new bool[] {true}}
			};
		}
		/// <summary>
		/// Builds a one-armed sword unit: the left arm is hidden, the sword's mesh is swapped out,
		/// six moves are appended, and the eye spawner is replaced with a two-eye setup. As in
		/// 武道宗师, the indices used below assume the blueprint started with no children.
		/// </summary>
		public static void 剑道宗师(UnitBlueprint unitBlueprint, Sprite sprite1)
		{
			工具箱.UnitStats(unitBlueprint,800,6000,2f,1.35f,1.4f,35f,false,"UNIT_MEDIEVAL_THEKING","UNIT_MEDIEVAL_THEKING",sprite1);
			unitBlueprint.UnitBase = "亘古剑体".AddObject((GameObject)SLMALoader.SDic["bases"]["Humanoid"],
			sprite:工具箱.GetStreamSprite("独孤一剑.png"));
			// Multiplying a localScale by 0 turns it into zero on every axis. The arm, hand and
			// rig arm are collapsed so that the left arm does not show.
			unitBlueprint.UnitBase.GetComponent<Unit>().data.leftArm.localScale *= 0;
			unitBlueprint.UnitBase.GetComponent<Unit>().data.leftHand.localScale *= 0;
			unitBlueprint.UnitBase.GetComponent<UnitRig>().m_armLeft.localScale *= 0;
			unitBlueprint.UnitBase.AddComponent<剑魂>();
			unitBlueprint.RightWeapon = "独孤一剑".AddObject((GameObject)SLMALoader.SDic["weapons"]["Leg_WizardSword"],sprite:工具箱.GetStreamSprite("独孤一剑.png"));
			// Both weapon timers are 0.45, and each hit deals 200 damage with an impact force of
			// 3000.
			unitBlueprint.RightWeapon.GetComponentInChildren<MeleeWeapon>().internalCooldown = 0.45f;
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().damage = 200;
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.45f;
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 3000;
			MeshFilter[] meshes = unitBlueprint.RightWeapon.GetComponentsInChildren<MeshFilter>();
			for(int i = 0;i < meshes.Length;i++)
			{
				// The rotation is set rather than added to, so every mesh child ends up with the
				// same 25-degree tilt around Z, whatever tilt it had before.
				meshes[i].gameObject.transform.localScale *= 0.6f;
				meshes[i].gameObject.transform.localRotation = Quaternion.Euler(0,0,25);
				// GetStreamObj is called once for each MeshFilter, and the first mesh it returns
				// replaces the mesh of that filter.
				meshes[i].mesh = 工具箱.GetStreamObj(unitBlueprint.RightWeapon, "太虚剑", "太虚剑").GetComponentInChildren<MeshFilter>().mesh;
			}
			工具箱.RendererColorChanger(unitBlueprint.RightWeapon.GetComponentsInChildren<MeshRenderer>(),new Color(0, 2, 3));

			List<GameObject> gameObjects = unitBlueprint.objectsToSpawnAsChildren.ToList();
			gameObjects.Add(
			(GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
			gameObjects.Add(
			"刀弹反".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["SwordArtParry"],
				sprite: 工具箱.GetStreamSprite("宗师.png")
			));
			gameObjects.Add(
			"寒光九州".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["Head_up"],
				sprite: 工具箱.GetStreamSprite("独孤一剑.png")
			));
			gameObjects.Add(
			"寒光一剑".AddObject(
				(GameObject)SLMALoader.SDic["moves"]["Move_Shogun_Slash"],
				sprite: 工具箱.GetStreamSprite("独孤一剑.png")
			));
			gameObjects.Add((GameObject)SLMALoader.SDic["moves"]["ProjectileDodge_Quickdraw"]);
			gameObjects.Add((GameObject)SLMALoader.SDic["moves"]["Fencer_Dodge"]);
			// If the blueprint started empty, the indices are [0] Chukonu_Walk, [1] 刀弹反, [2] 寒光九州,
			// [3] 寒光一剑, [4] ProjectileDodge_Quickdraw and [5] Fencer_Dodge.
			unitBlueprint.objectsToSpawnAsChildren = gameObjects.ToArray();
			// The explosion covers a large area (radius 5, 2x scale) but deals only 10 damage,
			// with 1.5 times its prefab's force. It is handed to 寒光九州 below.
			var Explosion = "E_寒光九州".AddObject((GameObject)SLMALoader.SDic["explosions"]["E_BoneSpell"]);
			Explosion.transform.localScale *= 2;
			Explosion.GetComponentInChildren<AddScreensShake>().amount *= 3;
			Explosion.GetComponentInChildren<Explosion>().radius = 5;
			Explosion.GetComponentInChildren<Explosion>().force *= 1.5f;
			Explosion.GetComponentInChildren<Explosion>().damage = 10;
			Explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
			工具箱.RendererColorChanger(Explosion.GetComponentsInChildren<Renderer>(),new Color(0,1,2));
			// The parry at index 1 is tuned like 武道宗师's but pushes harder (force 200 against 166).
			unitBlueprint.objectsToSpawnAsChildren[1].GetComponent<Parry>().parryPower = float.MaxValue;
			unitBlueprint.objectsToSpawnAsChildren[1].GetComponent<Parry>().force = 200;
			unitBlueprint.objectsToSpawnAsChildren[1].GetComponent<DodgeMove>().forceMultiplier *= 1.5f;
			unitBlueprint.objectsToSpawnAsChildren[2].AddComponent<寒光九州>().explosion = Explosion;
			// Both calls change the first event of the Head_up move's ConditionalEvent: one sets a
			// 0.6 target lifetime percent value and the other a 10-unit distance, both with the
			// IsClose condition type.
			工具箱.SetMoveConditionalValue(unitBlueprint.objectsToSpawnAsChildren[2].GetComponent<ConditionalEvent>().events[0],
			EventCondition.ConditionType.IsClose,EventCondition.ValueType.TargetLifetimePercent,0.6f);
			工具箱.SetMoveConditionalValue(unitBlueprint.objectsToSpawnAsChildren[2].GetComponent<ConditionalEvent>().events[0],
			EventCondition.ConditionType.IsClose,EventCondition.ValueType.DistanceToTarget,10);
			工具箱.SetColor(unitBlueprint.objectsToSpawnAsChildren[3],new Color(0,2,3));
			foreach (var p in unitBlueprint.objectsToSpawnAsChildren[3].GetComponentsInChildren<ParticleSystem>())
			{
				p.time *= 2;
				// A gravity modifier of -25 turns gravity around, so the slash's particles
				// accelerate upward.
				p.gravityModifier = -25;
			}

			// Two copies of the base's eye object: one held in the Dead state with its dead part
			// at half size, the other Idle with its blink part scaled to zero.
			var big = "闭眼".AddObject(unitBlueprint.UnitBase.GetComponentInChildren<EyeSpawner>().eyeObject);
			var sam = "睁眼".AddObject(unitBlueprint.UnitBase.GetComponentInChildren<EyeSpawner>().eyeObject);
			big.GetComponentInChildren<GooglyEye>().dead.gameObject.transform.localScale *= 0.5f;
			big.GetComponentInChildren<GooglyEye>().SetState(GooglyEye.EyeState.Dead);
			sam.GetComponentInChildren<GooglyEye>().blink.gameObject.transform.localScale *= 0;
			sam.GetComponentInChildren<GooglyEye>().SetState(GooglyEye.EyeState.Idle);
			// 独眼 goes onto the EyeSpawner's own object. It receives both eye copies plus the
			// spawner's eyeSetCurve and eyeSets, and every read from EyeSpawner comes before the
			// DestoryAll call.
			var b = unitBlueprint.UnitBase.GetComponentInChildren<EyeSpawner>().gameObject.AddComponent<独眼>();
			b.eyeObject2 = big;
			b.eyeObject1 = sam;
			b.eyeSetCurve = unitBlueprint.UnitBase.GetComponentInChildren<EyeSpawner>().eyeSetCurve;
			b.eyeSets = unitBlueprint.UnitBase.GetComponentInChildren<EyeSpawner>().eyeSets;
			工具箱.DestoryAll<EyeSpawner>(unitBlueprint.UnitBase);
			// Six clothing prefabs with six matching m_propData entries, all marked as team
			// colors.
			unitBlueprint.m_props = new GameObject[]
			{(GameObject)SLMALoader.SDic["clothes"]["davinci_hair001"],
			(GameObject)SLMALoader.SDic["clothes"]["Asia_Shirt003"],
			(GameObject)SLMALoader.SDic["clothes"]["Tribal_Cape001"],
			(GameObject)SLMALoader.SDic["clothes"]["good_gauntlet_pants001"],
			(GameObject)SLMALoader.SDic["clothes"]["Ancient_Sandals_Low"],
			(GameObject)SLMALoader.SDic["clothes"]["Asia_Belt003"],

			};
			unitBlueprint.m_propData = new PropItemData[] {
				new PropItemData {m_colors = new int[] {-1},m_isTeamColor = new bool[] {true}},
				new PropItemData {m_colors = new int[] {66,44},m_isTeamColor = new bool[] {true,true}},
				new PropItemData {m_colors = new int[] {51,52},m_isTeamColor = new bool[] {true,true}},
				new PropItemData {m_colors = new int[] {71,43,43},m_isTeamColor = new bool[] {true,true,true}},
				new PropItemData {m_colors = new int[] {-1},m_isTeamColor = new bool[] {true}},
				new PropItemData {m_colors = new int[] {42},m_isTeamColor = new bool[] {true}}
			};

		}
		/// <summary>
		/// A simpler monk unit that works from a vanilla MonkStaff: it recolours the staff, adds
		/// 吸血, and appends two moves without tuning any of them by index.
		/// </summary>
		public static void 武僧(UnitBlueprint unitBlueprint, Sprite sprite1)
		{
			工具箱.UnitStats(unitBlueprint,1000,1800,1.5f,2,2,50,true,"UNIT_ASIA_MONK","UNIT_ASIA_MONK",sprite1);
			unitBlueprint.RightWeapon = "僧杖".AddObject((GameObject)SLMALoader.SDic["weapons"]["MonkStaff"],
			sprite: ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ASIA_MONK"]).Entity.SpriteIcon);
			工具箱.SetColor(unitBlueprint.RightWeapon, new Color(2,2,2), 0);
			// Two SetColor calls with different last arguments, 0 and 2; the second color has
			// alpha 0.1.
			工具箱.SetColor(unitBlueprint.RightWeapon, new Color(0,1,3,0.1f), 2);
			// 血 is set on the component AddComponent returns, in the same statement that adds it.
			unitBlueprint.RightWeapon.AddComponent<吸血>().血 = 100f;
			// The timers differ here: 0.65 for the melee cooldown and 0.45 for the collision
			// cooldown.
			unitBlueprint.RightWeapon.GetComponentInChildren<MeleeWeapon>().internalCooldown = 0.65f;
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().damage = 100;
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.45f;
			unitBlueprint.RightWeapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 800;

			List<GameObject> gameObjects = unitBlueprint.objectsToSpawnAsChildren.ToList();
			gameObjects.Add(
			(GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
			gameObjects.Add(
			(GameObject)SLMALoader.SDic["moves"]["KnightCharge"]);
			unitBlueprint.objectsToSpawnAsChildren = gameObjects.ToArray();
			unitBlueprint.m_props = new GameObject[]
			{(GameObject)SLMALoader.SDic["clothes"]["Asia_Hat001"],
			(GameObject)SLMALoader.SDic["clothes"]["Asia_dobokpants001"],
			(GameObject)SLMALoader.SDic["clothes"]["good_glaive_torso001"]
			};
			// Three entries matching the three props; each color array has the same length as its
			// team-color array.
			unitBlueprint.m_propData = new PropItemData[] {
				new PropItemData {m_colors = new int[] {-1,40,-1},m_isTeamColor = new bool[] {true,true,true}},
				new PropItemData {m_colors = new int[] {47,41},m_isTeamColor = new bool[] {true,true}},
				new PropItemData {m_colors = new int[] {47,49,41},m_isTeamColor = new bool[] {true,true,true}}
				
			};
		}
	}
}
