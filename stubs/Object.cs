// Stand-in for the Unity engine (UnityEngine.Object), not Unity itself: only what the game's
// scripts call, run by the frame loop in Engine.cs.

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        // As in Unity, a destroyed object tests false, so `if (!_me)` catches both null and destroyed.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>Clones a GameObject, or a component's GameObject, with all its components, and
        /// returns the clone of the same type as the original.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }

        /// <summary>Destroys the object t seconds from now; a GameObject leaves the scene.</summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.After(t, () =>
            {
                obj.destroyed = true;
                if (obj is GameObject go)
                    Engine.scene.Remove(go);
            });
        }
    }
}
