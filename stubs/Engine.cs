// Stand-in for the engine: only the members that the plugin, its tests and its example call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> live = new List<Object>();

        public Object()
        {
            live.Add(this);
        }

        // Finds the live object of type T that was created last, or null when there is none.
        public static T FindObjectOfType<T>() where T : Object
        {
            return live.FindLast(o => o is T) as T;
        }
    }

    public class GameObject : Object
    {
    }

    public class MonoBehaviour : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
        public float maxValue;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
