/*
 * When DoEvent runs, moves the weapon held in the target's hand selected by 偷 into this unit's
 * hand selected by 自己.
 */
using Landfall.TABS;
using UnityEngine;

namespace Martial_Mod
{
    public class 偷窃小子 : MonoBehaviour
    {
        public HoldingHandler.HandType 自己;
        public HoldingHandler.HandType 偷;

        private void DoEvent()
        {
            Unit target = transform.root.GetComponent<Unit>().target;
            if (!target)
                return;
            HoldingHandler 对手 = target.GetComponent<HoldingHandler>();
            HoldingHandler 我 = transform.root.GetComponent<HoldingHandler>();
            // Any hand type other than Left counts as the right hand, here and for 自己.
            GameObject weapon = 偷 == HoldingHandler.HandType.Left ? 对手.leftObject : 对手.rightObject;
            if (!weapon)
                return;
            // The target's hand is cleared first, so only one unit holds the weapon.
            if (偷 == HoldingHandler.HandType.Left)
                对手.leftObject = null;
            else
                对手.rightObject = null;
            weapon.transform.SetParent(我.transform);
            if (自己 == HoldingHandler.HandType.Left)
                我.leftObject = weapon;
            else
                我.rightObject = weapon;
        }
    }
}
