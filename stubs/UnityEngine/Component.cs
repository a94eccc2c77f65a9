// Stand-in for Unity's Component, Behaviour and MonoBehaviour. Lifecycle messages (Awake,
// OnEnable, Start, Update, OnDisable) are found by reflection, private ones and base types' too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    (this as MonoBehaviour)?.Sync();
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private bool awoken;

        // Active and enabled in the hierarchy, as last announced by OnEnable/OnDisable.
        internal bool live;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(c);
            c.Resume();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Sync()
        {
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                Send("Awake");
            }
            bool now = enabled && gameObject.activeInHierarchy;
            if (now != live)
            {
                live = now;
                Send(now ? "OnEnable" : "OnDisable");
            }
            if (!gameObject.activeInHierarchy)
            {
                // As in Unity, an inactive object's coroutines end.
                foreach (Coroutine c in EngineLoop.coroutines)
                {
                    if (c.owner == this)
                    {
                        c.done = true;
                    }
                }
            }
        }

        internal object Send(string message)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            // Exceptions from the message reach the caller unwrapped, so one thrown in Update
            // breaks off the rest of that Step. Unity logs it and goes on with the other
            // behaviours.
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
