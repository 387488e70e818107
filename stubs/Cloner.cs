// Stand-in for Unity's Instantiate: clones a whole hierarchy as the engine's serializer would.
// It is not Unity: a plain replacement written from the callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Copies a GameObject hierarchy: each clone runs its field initialisers, then gets the serialized
    /// fields (public or [SerializeField]) of its original, with references into the cloned hierarchy
    /// pointed at the clones.
    /// </summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
                return (Object)Copy(original, new Dictionary<Object, Object>(), original.GetType(), true, 0);
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneObjects(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            foreach (var pair in map)
                if (pair.Value is Component c) c.OnCloned();
            Transform t = clone.transform;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            Engine.RefreshActivation(clone);
            return original is GameObject ? (Object)clone : map[original];
        }

        static GameObject CloneObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeSelfValue = source.activeSelfValue;
            go.components.Clear();
            map[source] = go;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneObjects(child.gameObject, map);
                childClone.transform.parentTransform = go.transform;
                go.transform.children.Add(childClone.transform);
            }
            return go;
        }

        static bool Serialized(FieldInfo f, bool engineType)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) return false;
            if (engineType) return true;
            return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && SerializableType(f.FieldType);
        }

        static bool SerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Nested containers such as int[][] or List<List<int>> count as serializable in this
            // stub, while Unity's serializer skips jagged arrays and nested lists.
            if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            if (typeof(UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
            return !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute)) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IDictionary).IsAssignableFrom(t);
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (Serialized(f, engineType)) f.SetValue(to, Copy(f.GetValue(from), map, f.FieldType, !engineType, 0));
            }
        }

        /// <summary>A serialized copy of a field's value: references remapped, arrays, lists and plain classes copied.</summary>
        static object Copy(object value, Dictionary<Object, Object> map, Type type, bool serialized, int depth)
        {
            if (value == null)
            {
                // A null field nested deeper than six levels stays null here; Unity's serializer
                // allows nesting up to ten levels.
                if (!serialized || depth > 6) return null;
                if (type == typeof(string)) return "";
                if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
                // A null plain serializable class stays null in this stub, while Unity's
                // serializer gives the clone a new instance.
                return null;
            }
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || value is Delegate || depth > 6) return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(vt.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map, vt.GetElementType(), serialized, depth + 1), i);
                return copy;
            }
            if (value is IList list && vt.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(vt);
                foreach (object item in list) copy.Add(Copy(item, map, vt.GetGenericArguments()[0], serialized, depth + 1));
                return copy;
            }
            if (value is IDictionary dict)
            {
                var copy = (IDictionary)Activator.CreateInstance(vt);
                foreach (DictionaryEntry e in dict) copy[e.Key] = Copy(e.Value, map, typeof(object), false, depth + 1);
                return copy;
            }
            if (value is UnityEventBase ev) return ev.CloneWith(map);
            if (vt.IsValueType && vt.Namespace == "UnityEngine") return value;
            object clone = vt.IsValueType ? value : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt);
            // Every instance field of a plain class is copied here, including private fields and
            // dictionaries; Unity copies only the class's serialized fields and leaves the rest at
            // the values its constructor sets.
            for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (!f.IsStatic && !f.IsLiteral && !f.IsNotSerialized)
                        f.SetValue(clone, Copy(f.GetValue(value), map, f.FieldType, serialized, depth + 1));
            return clone;
        }
    }
}
