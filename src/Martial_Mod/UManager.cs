/*
 * Builds one faction with a streamed sprite and adds three units to it, passing each new unit and
 * its icon to a statically imported helper.
 */
using Landfall.TABS;
using Martial_Mod;
using SLMAcore;
using UnityEngine;
using static Martial_Mod.工具箱;
using static Martial_Mod.Units;
namespace Martial_Mod
{
    public static class UManager
    {
        public static string modname;
        public static string modder;
        /// <summary>
        /// Runs before Init or any read of modname, so the Harmony id and log lines always see
        /// these values.
        /// </summary>
        static UManager()
        {
            modname = "Martial_Mod";
            modder = "ModderOne";
        }
        private static string 注释;
        public static void Init(DM.LandfallContentDatabase db)
        {
            var 白嫖党 = SLMATool.CreateFaction("Martial Mod", null, GetStreamSprite("太极.png"), 327);
            // The monk reuses the icon of the stock UNIT_ASIA_MONK blueprint from SLMALoader.SDic,
            // so that loader must be set up before Init.
            武僧(
                SLMATool.CreateUnit("SuperMonk", null, 白嫖党, null),
                ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ASIA_MONK"]).Entity.SpriteIcon
            );
            剑道宗师(
                SLMATool.CreateUnit("Dugu Yijian", null, 白嫖党, null),
                GetStreamSprite("独孤一剑.png")
            );
            武道宗师(
                SLMATool.CreateUnit("TaiChi Master", null, 白嫖党, null),
                GetStreamSprite("宗师.png")
            );
        }
    }
}
