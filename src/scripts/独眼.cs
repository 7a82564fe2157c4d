/*
 * On start, picks one eye set by evaluating eyeSetCurve at a random value from 0 to 1 and
 * truncating the result to an index.
 */
using Landfall.TABS;
using UnityEngine;

namespace Martial_Mod
{
    public class 独眼 : MonoBehaviour
    {
        public GameObject eyeObject1;
        public GameObject eyeObject2;
        public AnimationCurve eyeSetCurve;
        public EyeSpawner.EyeSet[] eyeSets;

        private void Start()
        {
            // The curve's output must stay within eyeSets' bounds.
            EyeSpawner.EyeSet eyeSet = eyeSets[(int)eyeSetCurve.Evaluate(UnityEngine.Random.value)];
            Object.Instantiate(eyeObject1, eyeSet.eyes[0].position, eyeSet.eyes[0].rotation, eyeSet.eyes[0]);
            Object.Instantiate(eyeObject2, eyeSet.eyes[1].position, eyeSet.eyes[1].rotation, eyeSet.eyes[1]);
        }
    }
}
