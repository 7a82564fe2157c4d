// Stand-in for BepInEx: the plug-in attribute and base class, and the host's loading of plug-ins.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID, Name, Version;
        public BepInPlugin(string GUID, string Name, string Version) { this.GUID = GUID; this.Name = Name; this.Version = Version; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour { }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        // Each plug-in class of the assembly is added to a GameObject of its own.
        public static void LoadPlugins(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BaseUnityPlugin)) && !t.IsAbstract))
            {
                var plugin = type.GetCustomAttribute<BepInPlugin>();
                // Here each plug-in gets its own object; BepInEx shares one manager object.
                if (plugin != null) new GameObject(plugin.GUID).AddComponent(type);
            }
        }
    }
}
