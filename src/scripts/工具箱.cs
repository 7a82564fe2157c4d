/*
 * Static helpers for setting up units and weapons. They recolour renderers and team materials,
 * attach configured trail renderers, and load sprites and OBJ models embedded as manifest
 * resources. They also adjust blocking, cooldown and movement-condition values, and fill in a
 * UnitBlueprint's stats and AI movement. Each helper acts on the components it finds under the
 * GameObject it is given, so callers must pass objects that already carry the needed parts, such
 * as BlockMove, ConditionalEvent, EyeSpawner or TeamColor. Two nested MonoBehaviours add per-frame
 * random recolouring and a one-time random melee spawn choice, and the enum 类型 picks which
 * movement component Ai installs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Landfall.TABS;
using Landfall.TABS.AI;
using Landfall.TABS.AI.Components.Modifiers;
using UnityEngine;
using SLMA.UPool;
using OBJImporter;
namespace Martial_Mod
{
    public static class 工具箱
    {
        /// <summary>
        /// Starts empty from the static constructor and is then overwritten with the same fixed
        /// text by several helpers.
        /// </summary>
        public static string 注释;

        /// <summary>
        /// Tints every material slot of every renderer. Reading materials gives each renderer its
        /// own material instances, so the shared assets are not recoloured. An empty array does
        /// nothing.
        /// </summary>
        public static void RendererColorChanger(Renderer[] renderers, Color color)
        {
            for (int r = 0; r < renderers.Length; r++)
            {
                foreach (Material material in renderers[r].materials)
                {
                    material.color = color;
                }
            }
            注释="by ExampleAuthor";
        }
        /// <summary>
        /// Same per-slot tint as the Renderer overload, typed for MeshRenderer arrays.
        /// </summary>
        public static void RendererColorChanger(MeshRenderer[] renderers, Color color)
        {
            for (int r = 0; r < renderers.Length; r++)
            {
                foreach (Material material in renderers[r].materials)
                {
                    material.color = color;
                }
            }
            注释 = "by ExampleAuthor";
        }
        /// <summary>
        /// Same per-slot tint as the Renderer overload, typed for SkinnedMeshRenderer arrays.
        /// </summary>
        public static void RendererColorChanger(SkinnedMeshRenderer[] renderers, Color color)
        {
            for (int r = 0; r < renderers.Length; r++)
            {
                foreach (Material material in renderers[r].materials)
                {
                    material.color = color;
                }
            }
            注释 = "by ExampleAuthor";
        }
        /// <summary>
        /// Gives every renderer the same material array, replacing all its slots, so afterwards
        /// each renderer's slot count equals color.Length.
        /// </summary>
        public static void RendererColorChanger(Renderer[] renderers, Material[] color)
        {
            for (int p = 0; p < renderers.Length; p++)
            {
                renderers[p].materials = color;
            }
            注释 = "by ExampleAuthor";
        }
        /// <summary>
        /// MeshRenderer version of the array swap: each renderer receives the same array.
        /// </summary>
        public static void RendererColorChanger(MeshRenderer[] renderers, Material[] color)
        {
            for (int p = 0; p < renderers.Length; p++)
            {
                renderers[p].materials = color;
            }
            注释 = "by ExampleAuthor";
        }
        /// <summary>
        /// SkinnedMeshRenderer version of the array swap: each renderer receives the same array.
        /// </summary>
        public static void RendererColorChanger(SkinnedMeshRenderer[] renderers, Material[] color)
        {
            for (int p = 0; p < renderers.Length; p++)
            {
                renderers[p].materials = color;
            }
            注释 = "by ExampleAuthor";
        }
        
        /// <summary>
        /// Runs once before the class is first used, so 注释 has a value before any helper writes it.
        /// </summary>
        static 工具箱()
        {
            注释 = "";
        }
        /// <summary>
        /// Loads a manifest resource embedded in this assembly as a sprite. The name must be the
        /// full resource name: if the resource is missing, the stream is null and the Length read
        /// throws.
        /// </summary>
        public static Sprite GetStreamSprite(string name)
        {
            注释 = "by ExampleAuthor";
            using (Stream imageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                // The 4×4 size is only a starting point, because LoadImage resizes the texture to
                // the decoded image's dimensions. The sprite then covers the whole texture with
                // its pivot at the centre (0.5, 0.5).
                Texture2D spriteTexture = new Texture2D(4, 4);
                byte[] buffer = new byte[imageStream.Length];
                imageStream.Read(buffer, 0, (int)imageStream.Length);
                ImageConversion.LoadImage(spriteTexture, buffer);
                return Sprite.Create(spriteTexture, new Rect(0, 0, spriteTexture.width, spriteTexture.height), new Vector2(0.5f, 0.5f));
            }
        }
        /// <summary>
        /// Writes four blocking settings to the first BlockMove found under gameObject, including
        /// on gameObject itself. Each line repeats the lookup and gets the same component, and a
        /// missing BlockMove throws.
        /// </summary>
        public static void SetBlock(GameObject gameObject,float Angle,float Power,int projectiles,float time)
        {
            gameObject.GetComponentInChildren<BlockMove>().blockAngle = Angle;
            gameObject.GetComponentInChildren<BlockMove>().blockPower = Power;
            gameObject.GetComponentInChildren<BlockMove>().projectilesPerBlock = projectiles;
            gameObject.GetComponentInChildren<BlockMove>().timeBetweenMeleeBlocks = time;
        }
        /// <summary>
        /// Only the first event of the first ConditionalEvent is touched. Every Base_Cooldown
        /// condition in it gets both value and counter set to Cooldown, and other conditions are
        /// left alone. If no such condition exists nothing is added, unlike
        /// SetMoveConditionalValue.
        /// </summary>
        public static void SetCooldown(GameObject gameObject,float Cooldown)
        {
            ConditionalEventInstance conditionalEventInstance = gameObject.GetComponentInChildren<ConditionalEvent>().events[0];
            foreach (EventCondition condition in conditionalEventInstance.conditions)
            {
                if (condition.conditionType == EventCondition.ConditionType.Base_Cooldown)
                {
                    condition.value = Cooldown;
                    condition.counter = Cooldown;
                }
            }
        }
        
        public static void AddTrailRenderer(GameObject @object, float time, float startWidth, float endWidth, Color startColor, Color endColor, Color color)
        {
            @object.AddComponent<TrailRenderer>();
            @object.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            // time is how many seconds each trail point lasts. The widths and colours run from the
            // newest point to the tail.
            @object.GetComponentInChildren<TrailRenderer>().time = time;
            @object.GetComponentInChildren<TrailRenderer>().endWidth = endWidth;
            @object.GetComponentInChildren<TrailRenderer>().startWidth = startWidth;
            @object.GetComponentInChildren<TrailRenderer>().startColor = startColor;
            @object.GetComponentInChildren<TrailRenderer>().endColor = endColor;
            // Reading material here creates an instance for this trail, so the tint does not reach
            // the shared default material.
            @object.GetComponentInChildren<TrailRenderer>().material.color = color;
            @object.GetComponentInChildren<TrailRenderer>().emitting = true;
            @object.GetComponentInChildren<TrailRenderer>().enabled = true;
            @object.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
            @object.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
            @object.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
            @object.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
            // A new trail point is added each time the object moves 0.1 units. View alignment
            // keeps the strip facing the camera.
            @object.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
            @object.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
            @object.GetComponentInChildren<TrailRenderer>().shadowBias = 0.1f;
        }
        //Blueprint 更改teamcolor颜色
        public static void ChangerTeamColor(GameObject gameObject,Color color)
        {
            // Both team materials are cloned before tinting, so the colour lands on copies and the
            // source materials stay unchanged. Afterwards the blue and red sides show the same
            // colour.
            TeamColor[] teamColor = gameObject.GetComponentsInChildren<TeamColor>();
            foreach (var Color in teamColor)
            {
                Color.blueMaterial = new Material(Color.blueMaterial);
                Color.redMaterial = new Material(Color.redMaterial);
                Color.blueMaterial.color = color;
                Color.redMaterial.color = color;
            }
        }
        /// <summary>
        /// Replaces the blueprint's whole movement list with a single component chosen by type: 近
        /// gives KeepPreferredDistance, 远 gives KeepRangedDistance and 不停 gives NeverStopRunning.
        /// The three checks are exclusive, so exactly one list is assigned for any declared value.
        /// </summary>
        public static void Ai(UnitBlueprint unit,类型 type)
        {
            if(type == 类型.近)
            unit.MovementComponents = new List<IMovementComponent> { new KeepPreferredDistance() };
            if (type == 类型.远)
                unit.MovementComponents = new List<IMovementComponent> { new KeepRangedDistance() };
            if (type == 类型.不停)
                unit.MovementComponents = new List<IMovementComponent> { new NeverStopRunning() };
        }
        /// <summary>
        /// Tints every slot of each SkinnedMeshRenderer under unit, using the instances that
        /// materials returns. It then recolours team materials on cloned copies, so both the body
        /// meshes and any TeamColor parts end up in color.
        /// </summary>
        public static void SetUnitColor(GameObject unit,Color color)
        {
            SkinnedMeshRenderer[] skinnedMeshRenderer = unit.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var i in skinnedMeshRenderer)
            {
                Material[] material = i.materials;
                foreach(var a in material)
                {
                a.color = color;
                }
            }
            TeamColor[] teamColor = unit.GetComponentsInChildren<TeamColor>();
            foreach (var Color in teamColor)
            {
                Color.blueMaterial = new Material(Color.blueMaterial);
                Color.redMaterial = new Material(Color.redMaterial);
                Color.blueMaterial.color = color;
                Color.redMaterial.color = color;
            }
        }
        /// <summary>
        /// Assigning material replaces only the first slot of each SkinnedMeshRenderer, and other
        /// slots keep their materials. Both team materials then become the passed material itself,
        /// so later edits to that asset show on every part using it.
        /// </summary>
        public static void SetUnitColor(GameObject unit, Material material)
        {
            SkinnedMeshRenderer[] skinnedMeshRenderer = unit.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var i in skinnedMeshRenderer)
            {
                i.material = material;
            }
            TeamColor[] teamColor = unit.GetComponentsInChildren<TeamColor>();
            foreach (var Color in teamColor)
            {
                Color.blueMaterial = new Material(Color.blueMaterial);
                Color.redMaterial = new Material(Color.redMaterial);
                Color.blueMaterial = material;
                Color.redMaterial = material;
            }
        }
        /// <summary>
        /// Material counterpart of ChangerTeamColor: blue and red both end up referencing the
        /// passed material, not a copy of it.
        /// </summary>
        public static void ChangerTeamColor(GameObject gameObject, Material material)
        {
            TeamColor[] teamColor = gameObject.GetComponentsInChildren<TeamColor>();
            foreach (var Color in teamColor)
            {
                Color.blueMaterial = new Material(Color.blueMaterial);
                Color.redMaterial = new Material(Color.redMaterial);
                Color.blueMaterial = material;
                Color.redMaterial = material;
            }
        }
        /// <summary>
        /// Particle renderer version of the per-slot tint; unlike the other overloads it does not
        /// write 注释.
        /// </summary>
        public static void RendererColorChanger(ParticleSystemRenderer[] renderers, Color color)
        {
            for (int r = 0; r < renderers.Length; r++)
            {
                foreach (Material material in renderers[r].materials)
                {
                    material.color = color;
                }

            }
        }
        /// <summary>
        /// Particle renderer version of the array swap: each renderer receives the same array.
        /// </summary>
        public static void RendererColorChanger(ParticleSystemRenderer[] renderers, Material[] color)
        {
            for (int p = 0; p < renderers.Length; p++)
            {
                renderers[p].materials = color;
            }
        }
        /// <summary>
        /// Hands the EyeSpawner's eye object to MyPool.AddObject under name and stores the returned
        /// object back as the spawner's eye object, so the colour edits below go to that returned
        /// object.
        /// </summary>
        public static void SetEyesColor(GameObject Object1, string name, Color eye1, Color eye2)
        {
            GameObject eyeObject = MyPool.AddObject(name, Object1.GetComponentInChildren<EyeSpawner>().eyeObject, true);
            Object1.GetComponentInChildren<EyeSpawner>().eyeObject = eyeObject;
            // Material 0 of the first renderer gets eye1 and material 0 of the second gets eye2.
            // The eye object therefore needs at least two renderers, or the index throws.
            Object1.GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentsInChildren<Renderer>()[0].materials[0].color = eye1;
            Object1.GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentsInChildren<Renderer>()[1].materials[0].color = eye2;
        }
        /// <summary>
        /// Extension that destroys every T on game and its active children; the first lookup just
        /// skips the loop when there are none. Destroy is deferred to the end of the frame, so the
        /// components can still be read during the current frame.
        /// </summary>
        public static void DestoryAll<T>(this GameObject game) where T : UnityEngine.Object
        {
            if (game.GetComponentInChildren<T>())
            {

                foreach (var t in game.GetComponentsInChildren<T>())
                {
                    UnityEngine.Object.Destroy(t);
                }
            }
            注释 = "by ExampleAuthor";
        }
        /// <summary>
        /// Transform overload of AddTrailRenderer with identical settings. The trail is added to
        /// the transform's GameObject and found through the same self-first search.
        /// </summary>
        public static void AddTrailRenderer(Transform @object, float time, float startWidth, float endWidth, Color startColor, Color endColor, Color color)
        {
            @object.gameObject.AddComponent<TrailRenderer>();
            @object.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            @object.GetComponentInChildren<TrailRenderer>().time = time;
            @object.GetComponentInChildren<TrailRenderer>().endWidth = endWidth;
            @object.GetComponentInChildren<TrailRenderer>().startWidth = startWidth;
            @object.GetComponentInChildren<TrailRenderer>().startColor = startColor;
            @object.GetComponentInChildren<TrailRenderer>().endColor = endColor;
            @object.GetComponentInChildren<TrailRenderer>().material.color = color;
            @object.GetComponentInChildren<TrailRenderer>().emitting = true;
            @object.GetComponentInChildren<TrailRenderer>().enabled = true;
            @object.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
            @object.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
            @object.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
            @object.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
            @object.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
            @object.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
            @object.GetComponentInChildren<TrailRenderer>().shadowBias = 0.1f;
        }
        /// <summary>
        /// Health, cost, size range and two-hand holding are set outright, but speed and mass
        /// multiply the existing multipliers. Calling twice therefore compounds them: speed 1.5 on
        /// a multiplier of 1 gives 1.5, and a second call gives 2.25.
        /// </summary>
        public static void UnitStats(UnitBlueprint unitBlueprint,float health,uint cost,float speed, float minSize ,float maxSize , float mass, bool holding , string vocal_id, string death_id, Sprite sprite)
        {
            unitBlueprint.health = health;
            unitBlueprint.forceCost = cost;
            unitBlueprint.movementSpeedMuiltiplier *= speed;
            unitBlueprint.minSizeRandom = minSize;
            unitBlueprint.maxSizeRandom = maxSize;
            unitBlueprint.massMultiplier *= mass;
            unitBlueprint.holdinigWithTwoHands = holding;
            // Voice and death references are copied from other blueprints looked up by id in
            // SLMALoader.SDic["blueprints"]. The entry found must be a UnitBlueprint, or the cast
            // throws.
            unitBlueprint.vocalRef = ((UnitBlueprint)(SLMALoader.SDic["blueprints"][vocal_id])).vocalRef;
            unitBlueprint.deathRef = ((UnitBlueprint)(SLMALoader.SDic["blueprints"][death_id])).deathRef;
            unitBlueprint.Entity.SetSpriteIcon(sprite);
        }
        public static GameObject GetStreamObj(GameObject parent,string Objname,string Mtlname)//用于从inlined resource中获取obj,并返回gameObject
        {
            // The .obj and .mtl extensions are appended here, so callers pass bare resource names.
            Stream OBJStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Objname + ".obj");
            Stream MTLStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Mtlname + ".mtl");
            OBJLoader objLoader = new OBJLoader();
            GameObject gameObject = objLoader.Load(OBJStream,MTLStream);
            // SetParent keeps the world position, so the model stays where the loader placed it
            // instead of snapping to parent.
            gameObject.transform.SetParent(parent.transform);
            return gameObject;
        }
        //Vector3运算
        public static Vector3 AddV3(Vector3 vector3,float x,float y,float z)
        {
            // Offsets each component separately, e.g. (1, 2, 3) with x 0, y 1, z -1 gives (1, 3,
            // 2).
            return new Vector3(vector3.x + x, vector3.y + y, vector3.z + z);
        }
        //上色
        public static void SetColor(this GameObject gameObject, Color 颜色)
        {
            注释 = "by ExampleAuthor";
            // One new Standard-shader material is built and shared by every renderer found.
            Material material = new Material(Shader.Find("Standard"));
            material.SetColor("_Color", 颜色);
            
            // Mode 3, SrcAlpha/OneMinusSrcAlpha blending, the alpha-blend keyword and render queue
            // 3000 (the Transparent queue) make the material alpha-blended. The alpha of 颜色
            // therefore sets how see-through the object is.
            material.SetFloat("_Mode", 3f);
            material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            material.EnableKeyword("_ALPHABLEND_ON");
            material.renderQueue = 3000;
            // Renderers take priority: TeamColor parts are recoloured only when no Renderer exists
            // under gameObject.
            if (gameObject.GetComponentInChildren<Renderer>())
            {
                Renderer[] renderer = gameObject.GetComponentsInChildren<Renderer>();
                foreach (var i in renderer)
                {
                    i.material = material;
                    // Rebuilding the array keeps the slot count but puts the same material in
                    // every slot, e.g. three slots end as three references to the new material.
                    List<Material> list = new List<Material>();
                    foreach (var e in i.materials)
                    {
                            list.Add(material);
                    }
                    i.materials = list.ToArray();
                }
            }
            else if (gameObject.GetComponentInChildren<TeamColor>())
            {
                TeamColor[] teamColor = gameObject.GetComponentsInChildren<TeamColor>();
                foreach (var i in teamColor)
                {
                   
                        i.blueMaterial = material;
                        i.redMaterial = material;
                    
                }
            }
        }
        /// <summary>
        /// Same load as the parented overload, but returns the model unparented wherever OBJLoader
        /// creates it.
        /// </summary>
        public static GameObject GetStreamObj(string Objname, string Mtlname)//用于从inlined resource中获取obj,并返回gameObject
        {
            Stream OBJStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Objname + ".obj");
            Stream MTLStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Mtlname + ".mtl");
            OBJLoader objLoader = new OBJLoader();
            return objLoader.Load(OBJStream, MTLStream);
        }
        /// <summary>
        /// Extension that sets valueType and value on every condition of the given type. When none
        /// matches, it appends one new condition with those fields, rebuilding the array through a
        /// list because arrays cannot grow.
        /// </summary>
        public static void SetMoveConditionalValue(this ConditionalEventInstance conditionalEventInstance,EventCondition.ConditionType type, EventCondition.ValueType valuet,float value)
        {
            注释 = "by ExampleAuthor";
            bool found = false;
            foreach (EventCondition condition in conditionalEventInstance.conditions)
            {
                if (condition.conditionType == type)
                {
                    condition.valueType = valuet;
                    condition.value = value;
                    found = true;
                }
            }
            // E.g. [Base_Cooldown] set with another type becomes a two-element array; repeating
            // the call then updates that element instead of adding a third.
            if (!found)
            {
                List<EventCondition> list = conditionalEventInstance.conditions.ToList<EventCondition>();
                list.Add(new EventCondition {conditionType = type, valueType = valuet, value = value });
                conditionalEventInstance.conditions = list.ToArray();
            }
        }

        //上色
        public static void SetColor(this GameObject gameObject, Color 颜色, int index)
        {
            注释 = "by ExampleAuthor";
            // Builds the same transparent Standard material as the single-argument SetColor.
            Material material = new Material(Shader.Find("Standard"));
            material.SetColor("_Color", 颜色);

            material.SetFloat("_Mode", 3f);
            material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            material.EnableKeyword("_ALPHABLEND_ON");
            material.renderQueue = 3000;
            if (gameObject.GetComponentInChildren<Renderer>())
            {
                Renderer[] renderer = gameObject.GetComponentsInChildren<Renderer>();
                foreach (var i in renderer)
                {
                    // Only the slot at position index is replaced and the others keep their
                    // materials. Index 1 on three slots gives [old0, new, old2], while an index at
                    // or past the slot count leaves the renderer's materials as they were.
                    List<Material> list = new List<Material>();
                    int o = 0;
                    foreach (var e in i.materials)
                    {
                        if (o == index)
                        {
                            list.Add(material);
                            o++;
                        }
                        else
                        {
                            list.Add(e);
                            o++;
                        }
                    }
                    i.materials = list.ToArray();
                }
            }
            else if (gameObject.GetComponentInChildren<TeamColor>())
            {
                // With no Renderer present, only TeamColor parts whose materialID equals index
                // take the new material, on both sides.
                TeamColor[] teamColor = gameObject.GetComponentsInChildren<TeamColor>();
                foreach (var i in teamColor)
                {
                    if (i.materialID==index)
                    {
                        i.blueMaterial = material;
                        i.redMaterial = material;
                    }
                }
            }
        }

        /// <summary>
        /// Every frame picks one random opaque colour (the three-argument Color keeps alpha at 1)
        /// and writes it to all material slots of all renderers below this object.
        /// </summary>
        public class RandomColor : MonoBehaviour
        {
            public void Update()
            {
                Color a = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
                Renderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<Renderer>();
                for (int r = 0; r < componentsInChildren.Length; r++)
                {
                    foreach (Material material in componentsInChildren[r].materials)
                    {
                        material.color = a;
                    }
                }

                // MeshRenderer and SkinnedMeshRenderer derive from Renderer, so these passes
                // revisit renderers already covered above and write the same colour a.
                MeshRenderer[] componentsInChildren2 = base.gameObject.GetComponentsInChildren<MeshRenderer>();
                for (int p = 0; p < componentsInChildren2.Length; p++)
                {
                    foreach (Material material in componentsInChildren2[p].materials)
                    {
                        material.color = a;
                    }
                }

                SkinnedMeshRenderer[] componentsInChildren3 = base.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int q = 0; q < componentsInChildren3.Length; q++)
                {
                    foreach (Material material in componentsInChildren3[q].materials)
                    {
                        material.color = a;
                    }
                }
            }
        }

        /// <summary>
        /// On Start, when this GameObject has a MeleeWeapon, adds a MeleeWeaponSpawn whose
        /// objectToSpawn is picked at random. The choice is made once per instance, and without a
        /// MeleeWeapon nothing is added.
        /// </summary>
        public class RandomSpawn : MonoBehaviour
        {
            public void Start()
            {
                if (base.GetComponent<MeleeWeapon>())
                {
                    MeleeWeaponSpawn meleeWeaponSpawn = base.gameObject.AddComponent<MeleeWeaponSpawn>();
                    // The integer Random.Range excludes its upper bound, so indices run from 0 to
                    // Count - 1. An empty list gives index 0 and throws.
                    meleeWeaponSpawn.objectToSpawn = this.objectsToSpawn[UnityEngine.Random.Range(0, this.objectsToSpawn.Count)];
                }
            }
            public List<GameObject> objectsToSpawn = new List<GameObject>();
        }

        /// <summary>
        /// Selects which movement component Ai installs on a blueprint.
        /// </summary>
        public enum 类型
        {
            不停,
            远,
            近,
        }
    }
}
