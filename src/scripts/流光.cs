/*
 * Gives a unit trails on both held objects that show only while swinging. Start copies a library
 * material, tints it grey and partly transparent, and attaches a trail to each hand's held object.
 * Update then switches emission on or off from the swing state each frame.
 */
using UnityEngine;
using Landfall.TABS;


namespace Martial_Mod
{
    public class 流光 : MonoBehaviour
    {
        private Unit self;

        private void Start()
        {
            self = this.transform.root.GetComponent<Unit>();
            // A new Material is copied from the SDic entry, so the tint with alpha 0.76 leaves the
            // stored material unchanged; both hands share this one instance.
            Material material = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            material.color= new Color(0.6f, 0.6f,0.6f,0.76f);
            addtrail(self.GetComponent<HoldingHandler>().rightObject,1.6f, 0.01f, new Material[] { material });
            addtrail(self.GetComponent<HoldingHandler>().leftObject, 1.6f, 0.01f, new Material[] { material }); 
        }

        private void Update()
        {
            // Checks only the first MeleeWeapon and toggles only the first TrailRenderer found
            // below this component's GameObject.
            if (GetComponentInChildren<MeleeWeapon>().isSwinging)
            {
                GetComponentInChildren<TrailRenderer>().emitting = true;
            }
            else
                GetComponentInChildren<TrailRenderer>().emitting = false;
        }

        /// <summary>
        /// Trail lifetime is fixed at 1 second, and emitting keeps its default. start is the width
        /// at the newest point and end the width at the tail, e.g. 1.6 narrowing to 0.01.
        /// </summary>
        public static void addtrail(GameObject @object,float start,float end,Material[] materials)
        {
            @object.AddComponent<TrailRenderer>();
            @object.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            @object.GetComponentInChildren<TrailRenderer>().time = 1;
            @object.GetComponentInChildren<TrailRenderer>().endWidth =end;
            @object.GetComponentInChildren<TrailRenderer>().startWidth = start;
            @object.GetComponentInChildren<TrailRenderer>().materials = materials;
            @object.GetComponentInChildren<TrailRenderer>().enabled = true;
            @object.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
            @object.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
            @object.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
            @object.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
            @object.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
            @object.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
            @object.GetComponentInChildren<TrailRenderer>().shadowBias = 0.1f;
        }
    }
}
