/*
 * On each weapon hit, spawns numOfSpawn copies of one prefab chosen once in Start, at the hit
 * object's position with random rotations. A draw from 0 to 75 must be at most 50, so this happens
 * with chance 50/75, about two in three.
 */
using Landfall.TABS;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Martial_Mod
{
    public class 爆炸 : CollisionWeaponEffect
    {
        public void Start()
        {
            this.spawn = this.ObjectToSpawn[UnityEngine.Random.Range(0, this.ObjectToSpawn.Count)];
        }

        public override void DoEffect(Transform hitTransform, Collision collision)
        {
            if (50f >= UnityEngine.Random.Range(0f, 75f))
            {
                for (int i = 0; i < this.numOfSpawn; i++)
                {
                    UnityEngine.Object.Instantiate<GameObject>(this.spawn, collision.transform.position, Quaternion.LookRotation(UnityEngine.Random.insideUnitSphere));
                }
            }
        }

        private GameObject spawn;

        public List<GameObject> ObjectToSpawn = new List<GameObject>();

        public int numOfSpawn;
    }
}
