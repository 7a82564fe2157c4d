/*
 * Adds a cyan-blue trail to the unit's first melee weapon and shows it only while that weapon is
 * swinging, checked every frame.
 */
using Landfall.TABS;
using UnityEngine;

namespace Martial_Mod
{
    public class 剑魂 : MonoBehaviour
    {
        private MeleeWeapon sword;
        private TrailRenderer trail;

        private void Start()
        {
            sword = transform.root.GetComponentInChildren<MeleeWeapon>();
            // The new Material is a copy, so recolouring it leaves the loaded material unchanged.
            Material material = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            material.color = new Color(0, 2, 3);
            流光.addtrail(sword.gameObject, 1.6f, 0.01f, new Material[] { material });
            trail = sword.GetComponent<TrailRenderer>();
        }

        private void Update() => trail.emitting = sword.isSwinging;
    }
}
