using UnityEngine;

namespace Martial_Mod
{
    public class 寒光九州 : MonoBehaviour
    {
        public new GameObject gameObject;

        private void DoEvent() => Object.Instantiate(gameObject, transform.root.position, Quaternion.identity);
    }
}
