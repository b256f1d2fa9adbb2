// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour: the parts a script sees
// (gameObject, transform, GetComponent..., enabled, coroutines, Invoke, print). Lifecycle calls
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit)
// are made by EngineLoop.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        internal void Check()
        {
            if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        public GameObject gameObject { get { Check(); return go; } }
        public Transform transform { get { Check(); return go.tr; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { Check(); return enabledFlag; }
            set
            {
                Check();
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb) EngineLoop.Refresh(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;     // Awake has run
        internal bool live;       // OnEnable has run and OnDisable has not since
        internal int startState;  // 0 not yet enabled, 1 Start pending, 2 started

        public Coroutine StartCoroutine(IEnumerator routine) { Check(); return Scheduler.Start(this, routine); }
        public void StopCoroutine(Coroutine routine) { Scheduler.Stop(routine); }
        public void StopCoroutine(IEnumerator routine) { Scheduler.Stop(this, routine); }
        public void StopAllCoroutines() { Scheduler.StopAll(this); }

        // Calls the method of that name (any visibility, no parameters) after time seconds of scaled time.
        public void Invoke(string methodName, float time) { Check(); Scheduler.Invoke(this, methodName, time); }

        public static void print(object message) { Debug.Log(message); }
    }
}
