/*
 * Each time this collision effect fires, it adds 血 to the health of the Unit at this object's
 * root, which Start looks up once.
 */
using UnityEngine;
using Landfall.TABS;


namespace Martial_Mod
{
    public class 吸血 : CollisionWeaponEffect
    {

        private Unit unit;
        public float 血;
        public void Start() => unit = this.transform.root.GetComponent<Unit>();

        

        public override void DoEffect(Transform hitTransform, Collision collision) => unit.data.health = unit.data.health+ this.血;

    }
}
