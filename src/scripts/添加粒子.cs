/*
 * Start clones the particle effects found in copy under a new child named poolp, at this object's
 * position and rotation, then rescales each clone, sets it to loop and recolours its start colour.
 */
using System;
using UnityEngine;

namespace Martial_Mod
{
    public class 添加粒子:MonoBehaviour
    {
        public GameObject copy;
        public Vector3 scale;
        public Color color;
        private void Start()
        {
            GameObject pool = new GameObject("poolp");
            pool.transform.SetParent(transform);
            foreach (var o in copy.GetComponentsInChildren<ParticleSystemRenderer>())
            {
                // Skips renderers nested under another particle renderer, because cloning the
                // ancestor already brings them along; with B under A, only A is cloned.
                if (Array.Exists(copy.GetComponentsInChildren<ParticleSystemRenderer>(), p => p != o && o.transform.IsChildOf(p.transform))) continue;
                GameObject clone = UnityEngine.Object.Instantiate(o.gameObject, transform.position, transform.rotation, pool.transform);
                clone.transform.localScale = this.scale;
                foreach (var ps in clone.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.loop = true;
                    ps.startColor = color;
                }
            }
        }
    }
}
