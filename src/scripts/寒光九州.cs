/*
 * DoEvent spawns the explosion prefab unrotated at its root object's position.
 */
using UnityEngine;

namespace Martial_Mod
{
    public class 寒光九州 : MonoBehaviour
    {
        public GameObject explosion;

        private void DoEvent() => Object.Instantiate(explosion, transform.root.position, Quaternion.identity);
    }
}
