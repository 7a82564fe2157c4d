/*
 * DoEvent spawns objectTospawn at the root's position, unrotated.
 */
using UnityEngine;

namespace Martial_Mod
{
    public class 八极崩 : MonoBehaviour
    {
        public GameObject objectTospawn;

        private void DoEvent() => Object.Instantiate(objectTospawn, transform.root.position, Quaternion.identity);
    }
}
