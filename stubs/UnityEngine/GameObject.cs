// Stand-in for Unity's UnityEngine.GameObject: name, tag, active state, components, Find and SendMessage.
// A GameObject made while EngineLoop.BuildingAssets is true is an asset (a prefab part): it gets no
// lifecycle calls, is not found by Find and takes no part in physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal readonly bool isAsset;
        internal bool active = true;
        internal string rawTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            base.name = name;
            isAsset = EngineLoop.BuildingAssets;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            EngineLoop.Register(this);
        }

        internal void Check()
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
        }

        internal string RawName { get { return base.name; } }
        public override string name { get { Check(); return base.name; } set { Check(); base.name = value; } }
        /// <summary>
        /// Any string is accepted and stored as the tag in this stub, unlike Unity, which rejects a
        /// tag that is not defined in the project's tag list.
        /// </summary>
        public string tag { get { Check(); return rawTag; } set { Check(); rawTag = value; } }
        public Transform transform { get { Check(); return tr; } }
        public bool activeSelf { get { Check(); return active; } }
        internal bool ActiveInHierarchy { get { return active && (tr.parentT == null || tr.parentT.go.ActiveInHierarchy); } }

        public void SetActive(bool value)
        {
            Check();
            if (active == value) return;
            bool before = ActiveInHierarchy;
            active = value;
            if (before != ActiveInHierarchy) EngineLoop.ActivationChanged(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Check();
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(tr is RectTransform)) ReplaceTransform(new RectTransform());
                return tr;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in rc.types)
                    if (req != null && Find(req) == null) AddComponent(req);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb) EngineLoop.Refresh(mb);
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            EngineLoop.Register(c);
        }

        // A RectTransform takes the Transform's place (AddComponent<RectTransform>, or a UI Graphic added).
        internal void ReplaceTransform(Transform nt)
        {
            Transform old = tr;
            nt.go = this;
            nt.localPos = old.localPos; nt.localRot = old.localRot; nt.localScl = old.localScl;
            nt.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = nt;
            nt.children.AddRange(old.children);
            foreach (Transform child in nt.children) child.parentT = nt;
            components[components.IndexOf(old)] = nt;
            tr = nt;
            old.destroyed = true;
        }

        internal Component Find(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            Check();
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type) { Check(); return Find(type); }

        public T[] GetComponents<T>()
        {
            Check();
            var list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            Check();
            var list = new List<T>();
            foreach (GameObject go in EngineLoop.Subtree(this))
                if (includeInactive || go.ActiveInHierarchy)
                    foreach (Component c in go.components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            Check();
            // Parents are searched whether or not they are active in this stub, unlike Unity,
            // whose GetComponentInParent() skips components on inactive GameObjects unless it is
            // asked to include them.
            for (Transform t = tr; t != null; t = t.parentT)
                foreach (Component c in t.go.components) if (c is T found) return found;
            return default(T);
        }

        // Active scene objects only.
        public static GameObject Find(string name)
        {
            // The whole name is compared in this stub, so a name with '/' never matches, unlike
            // Unity, which treats such a name as a path down the hierarchy.
            foreach (GameObject go in EngineLoop.objects)
                if (!go.destroyed && !go.isAsset && go.RawName == name && go.ActiveInHierarchy) return go;
            return null;
        }

        // Calls the method of that name (any visibility) on every MonoBehaviour of this object.
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Check();
            if (!ActiveInHierarchy || isAsset) return;
            if (!EngineLoop.Dispatch(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
