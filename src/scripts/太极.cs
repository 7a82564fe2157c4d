/*
 * Each frame, gives back half of any health lost since the previous frame, then records the
 * current health as the new baseline.
 */
using Landfall.TABS;
using UnityEngine;

namespace Martial_Mod
{
    public class 太极 : MonoBehaviour
    {
        private Unit unit;
        private float health;

        private void Start()
        {
            unit = GetComponent<Unit>();
            health = unit.data.health;
        }

        private void Update()
        {
            if (unit.data.health < health)
                unit.data.health += (health - unit.data.health) / 2;
            health = unit.data.health;
        }
    }
}
