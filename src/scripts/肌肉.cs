/*
 * On Start, widens the unit's torso, arms, wrists and legs by setting their local scale. x and z
 * grow by 15 percent (the torso by 10 and 30 percent) while y is set to 1, so the parts thicken
 * without lengthening.
 */
using Landfall.TABS;
using UnityEngine;

namespace Martial_Mod
{
    public class 肌肉 : MonoBehaviour
    {
        public void Start()
        {
            UnitRig unit = transform.root.GetComponentInChildren<UnitRig>();
            unit.m_torso.transform.localScale = new Vector3(1.1f, 1, 1.3f);
            unit.m_armRight.transform.localScale = new Vector3(1.15f, 1, 1.15f);
            unit.m_armLeft.transform.localScale = new Vector3(1.15f, 1, 1.15f);
            unit.m_wristLeft.transform.localScale = new Vector3(1.15f, 1, 1.15f);
            unit.m_wristRight.transform.localScale = new Vector3(1.15f, 1, 1.15f);
            unit.m_legLeft.transform.localScale = new Vector3(1.15f, 1, 1.15f);
            unit.m_legRight.transform.localScale = new Vector3(1.15f, 1, 1.15f);
        }
    }
}
