/*
 * Starts a coroutine from Awake that waits for a ServiceLocator and a save-loader service, then
 * sets up SLMALoader, registers the units through UManager.Init and applies every Harmony patch in
 * this assembly.
 */
using SLMAcore;
using BepInEx;
using HarmonyLib;
using UnityEngine;
namespace Martial_Mod
{
    [BepInPlugin("Martial_Mod", "Martial_Mod", "1.0.0")]
    class Loader : BaseUnityPlugin
    {
        void Awake() => StartCoroutine("call");
        System.Collections.IEnumerator call()
        {
            yield return new WaitUntil(() => FindObjectOfType<ServiceLocator>() != null);
            yield return new WaitUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null);
            // WaitForSecondsRealtime ignores Time.timeScale, so this pause still ends while the
            // game is paused.
            yield return new WaitForSecondsRealtime(0.3f);
            SLMALoader.GetInstance();
            UManager.Init(DM.ContentDatabase.Instance().LandfallContentDatabase);
            new Harmony(UManager.modname).PatchAll();
            Debug.Log("Loaded " + UManager.modname + " Successfully");
            Debug.Log(UManager.modname + "is made in ExampleTeam by ModderTwo");
            Debug.Log(UManager.modder + "wished you a pleasant trip");
        }
    }
}
