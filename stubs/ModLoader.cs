// Stand-in for the mod loader: the plugin's base class and attributes, nothing of its loading.
using System;
using UnityEngine;

namespace BepInEx
{
    public abstract class BaseUnityPlugin : MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInProcess : Attribute
    {
        public BepInProcess(string processName)
        {
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
    }
}
