// Stand-in for the call that the mod loader's Harmony fork adds; the patching itself is Lib.Harmony's.
using System;

namespace HarmonyLib
{
    public static class HarmonyFork
    {
        extension(Harmony)
        {
            // Makes a Harmony instance and applies the Harmony-attributed patches of the given class.
            public static Harmony CreateAndPatchAll(Type type, string harmonyInstanceId = null)
            {
                Harmony harmony = new Harmony(harmonyInstanceId ?? type.FullName);
                harmony.CreateClassProcessor(type).Patch();
                return harmony;
            }
        }
    }
}
