// Stand-in for what Unity's Instantiate does: it copies a whole GameObject hierarchy the way Unity's
// serializer would. For the scripts' MonoBehaviours: public and [SerializeField] fields are copied
// (base classes too), arrays, List<T> and [Serializable] class instances are copied anew (not shared),
// references to GameObjects and Components inside the hierarchy point at their clones, references to
// anything else stay; a null string, array, list or [Serializable] object comes out empty, not null, as
// from Unity's serializer; other fields ([NonSerialized], static, readonly, non-serializable types,
// multi-dimensional arrays...) keep what the fresh instance's constructor gave them. The stand-in's own
// components copy all their settings (not their [NonSerialized] runtime state). The root's name gets
// "(Clone)". Then Awake and OnEnable run for every active object of the clone, before Instantiate returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static T Instantiate<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.go;
            if (source == null) throw new ArgumentException("Only GameObjects and Components can be instantiated: " + original);

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = Shell(source, map, pairs);
            Func<object, object> remap = o => o != null && map.TryGetValue(o, out object m) ? m : o;
            foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, remap);

            root.name = source.RawName + "(Clone)";
            Transform t = root.tr;
            if (parent == null)
            {
                t.localPos = source.tr.position;
                t.localRot = source.tr.rotation;
            }
            else
            {
                parent.Check();
                t.parentT = parent;
                parent.children.Add(t);
            }
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            if (!root.isAsset && root.ActiveInHierarchy) EngineLoop.ActivationChanged(root);
            return (T)map[original];
        }

        // The clone's objects and components, with their transforms' values; fields come after.
        static GameObject Shell(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(source.RawName) { rawTag = source.rawTag, active = source.active };
            if (source.tr is RectTransform rect)
            {
                go.ReplaceTransform(new RectTransform());
                ((RectTransform)go.tr).sizeDelta = rect.sizeDelta;
            }
            go.tr.localPos = source.tr.localPos;
            go.tr.localRot = source.tr.localRot;
            go.tr.localScl = source.tr.localScl;
            map[source] = go;
            map[source.tr] = go.tr;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in source.tr.children)
            {
                GameObject childCopy = Shell(child.go, map, pairs);
                childCopy.tr.parentT = go.tr;
                go.tr.children.Add(childCopy.tr);
            }
            return go;
        }

        static void CopyFields(Component source, Component copy, Func<object, object> remap)
        {
            if (source is Behaviour b) ((Behaviour)copy).enabledFlag = b.enabledFlag;
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool own = t.Assembly == engine;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (own && !f.IsInitOnly && !NotSerialized(f)) f.SetValue(copy, CopyOwn(f.GetValue(source), remap));
                    else if (!own && Serialized(f)) f.SetValue(copy, Copy(f.GetValue(source), f.FieldType, remap, 0));
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !NotSerialized(f) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                && Serializable(f.FieldType);
        }

        static bool NotSerialized(FieldInfo f) { return f.IsDefined(typeof(NonSerializedAttribute), false); }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
            if (IsList(t)) return Element(t.GetGenericArguments()[0]);
            if (t.Assembly == engine) return t.IsValueType || typeof(UnityEvent).IsAssignableFrom(t);
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly && !t.Assembly.GetName().Name.StartsWith("System");
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
        static bool Element(Type t) { return !t.IsArray && !IsList(t) && Serializable(t); }

        // A serialized value of the scripts, as Unity's serializer gives it back: a null string, array,
        // list or [Serializable] object comes back empty ("", no elements, fields at their defaults),
        // not null (nesting stops at depth 10).
        static object Copy(object value, Type type, Func<object, object> remap, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type)) return value == null ? null : remap(value);
            if (type == typeof(string)) return value ?? "";
            if (type.IsPrimitive || type.IsEnum) return value;
            if (typeof(UnityEvent).IsAssignableFrom(type)) return value == null ? Activator.CreateInstance(type) : ((UnityEvent)value).Clone(remap);
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                var source = (Array)value;
                Array copy = Array.CreateInstance(element, source == null ? 0 : source.Length);
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(source.GetValue(i), element, remap, depth), i);
                return copy;
            }
            if (IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                var copy = (IList)Activator.CreateInstance(type);
                if (value != null) foreach (object item in (IList)value) copy.Add(Copy(item, element, remap, depth));
                return copy;
            }
            if (type.Assembly == engine) return value;
            if (depth >= 10) return type.IsValueType ? Activator.CreateInstance(type) : null;
            object instance = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (Serialized(f)) f.SetValue(instance, Copy(f.GetValue(value ?? instance), f.FieldType, remap, depth + 1));
            return instance;
        }

        // A setting of the stand-in's own components: lists and arrays anew, references remapped.
        static object CopyOwn(object value, Func<object, object> remap)
        {
            switch (value)
            {
                case Object o: return remap(o);
                case UnityEvent e: return e.Clone(remap);
                case Array source when source.Rank == 1:
                    Array copy = Array.CreateInstance(source.GetType().GetElementType(), source.Length);
                    for (int i = 0; i < source.Length; i++) copy.SetValue(CopyOwn(source.GetValue(i), remap), i);
                    return copy;
                case IList list when IsList(list.GetType()):
                    var copied = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) copied.Add(CopyOwn(item, remap));
                    return copied;
                default: return value;
            }
        }
    }
}
