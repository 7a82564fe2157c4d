// Small working replacement for the SLMA modding library, written from Martial_Mod's calls: the asset dictionary built from the
// game's content database, creating factions and units in that database, and a pool of prefab copies kept out of the running scene.
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using SLMA.UPool;
using UnityEngine;

public class SLMALoader
{
    static SLMALoader instance;

    // category → name → asset
    public static Dictionary<string, Dictionary<string, object>> SDic;

    public static SLMALoader GetInstance()
    {
        if (instance != null) return instance;
        var db = DM.ContentDatabase.Instance().LandfallContentDatabase;
        Dictionary<string, object> ByName(IEnumerable<Object> assets) => assets.ToDictionary(a => a.name, a => (object)a);
        SDic = new Dictionary<string, Dictionary<string, object>>
        {
            ["blueprints"] = ByName(db.Units), ["weapons"] = ByName(db.Weapons), ["moves"] = ByName(db.CombatMoves),
            ["explosions"] = ByName(db.Explosions), ["materials"] = ByName(db.Materials), ["bases"] = ByName(db.UnitBases),
            ["clothes"] = ByName(db.CharacterProps),
        };
        return instance = new SLMALoader();
    }
}

namespace SLMAcore
{
    public static class SLMATool
    {
        public static Faction CreateFaction(string name, UnitBlueprint[] units, Sprite icon, int index)
        {
            var faction = new Faction { name = name, Units = units ?? new UnitBlueprint[0], index = index, Entity = { Name = name, SpriteIcon = icon } };
            DM.ContentDatabase.Instance().LandfallContentDatabase.Factions.Add(faction);
            return faction;
        }

        // A copy of baseBlueprint, or with no base a unit on the game's Humanoid base; it spawns nothing as children yet.
        public static UnitBlueprint CreateUnit(string name, UnitBlueprint baseBlueprint, Faction faction, Sprite icon)
        {
            var unit = baseBlueprint ? Object.Instantiate(baseBlueprint) : new UnitBlueprint { UnitBase = (GameObject)SLMALoader.SDic["bases"]["Humanoid"] };
            unit.name = name;
            unit.Entity = new DatabaseEntity { Name = name, SpriteIcon = icon };
            unit.objectsToSpawnAsChildren = new GameObject[0];
            faction.Units = faction.Units.Append(unit).ToArray();
            DM.ContentDatabase.Instance().LandfallContentDatabase.Units.Add(unit);
            return unit;
        }
    }
}

namespace SLMA.UPool
{
    public static class MyPool
    {
        static GameObject root;
        internal static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

        // A copy of source under an inactive root, so that nothing on it runs; it is found again by its name.
        public static GameObject AddObject(string name, GameObject source, bool active)
        {
            if (!root)
            {
                root = new GameObject("SLMA pool");
                root.SetActive(false);
            }
            var copy = Object.Instantiate(source, root.transform);
            copy.name = name;
            copy.SetActive(active);
            return objects[name] = copy;
        }
    }
}

namespace SLMA
{
    public static class PoolExtensions
    {
        // sprite and id name the item in the game's unit creator, which the game stand-in does not have: they are not kept.
        public static GameObject AddObject(this string name, GameObject source, bool active = true, HideFlags hideFlags = HideFlags.HideAndDontSave,
            Sprite sprite = null, int id = 0, bool pooled = true)
        {
            var copy = MyPool.AddObject(name, source, active);
            copy.hideFlags = hideFlags;
            if (!pooled) MyPool.objects.Remove(name);
            return copy;
        }

        public static GameObject GetObject(this string name) => MyPool.objects.TryGetValue(name, out var o) ? o : null;
    }
}
