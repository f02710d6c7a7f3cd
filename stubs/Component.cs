// Stand-in for the Unity engine (UnityEngine.Component and MonoBehaviour), not Unity itself.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

        public Collider collider => gameObject.GetComponent<Collider>();

        public Animation animation => gameObject.GetComponent<Animation>();

        public AudioSource audio => gameObject.GetComponent<AudioSource>();

        public string tag => gameObject.tag;
    }

    /// <summary>A script: the frame loop calls its Start, Update and OnGUI by name.</summary>
    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>Calls the method of that name after time seconds, as Unity looks it up by name.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.After(time, () =>
            {
                MethodInfo method = Engine.Method(GetType(), methodName);
                if (method == null)
                    Debug.Log("Invoke: " + GetType().Name + " has no method " + methodName);
                else
                    Engine.Call(this, method);
            }, this, methodName);
        }

        /// <summary>Whether an Invoke of that method is still to run.</summary>
        public bool IsInvoking(string methodName)
        {
            return Engine.Pending(this, methodName);
        }

        /// <summary>Runs the routine up to its first yield now, and on from each WaitForSeconds
        /// once that time has passed.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.After(routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => StartCoroutine(routine));
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
