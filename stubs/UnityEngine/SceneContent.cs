// Part of the engine stand-in: what a scene whose content is blank holds in a component's serialized
// fields (scenes and prefabs are not written here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity leaves an unassigned GameObject or component field null; this stub fills it with a new
    /// child of the owner named after the field, or, for a component, with one found on the owner
    /// or its ancestors.
    /// </summary>
    internal static class SceneContent
    {
        private static int _assetDepth;
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
            && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
            && !typeof(Delegate).IsAssignableFrom(f.FieldType);

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (IsSerialized(f)) yield return f;
        }

        internal static void Fill(Component c)
        {
            if (c.GetType().Assembly == typeof(Object).Assembly) return;
            FillFields(c, c.gameObject, 0);
        }

        internal static void FillAsset(ScriptableObject so) => FillFields(so, null, 0);

        private static void FillFields(object target, GameObject owner, int depth)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                var current = f.GetValue(target);
                if (current != null && !(current is Object o && !o)) continue;
                var value = Blank(f.FieldType, f.Name, owner, depth);
                if (value != null) f.SetValue(target, value);
            }
        }

        private static object Blank(Type type, string name, GameObject owner, int depth)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type.IsAbstract || type.IsInterface) return null;
            if (type == typeof(GameObject))
                return owner == null ? null : Child(owner, name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (owner == null || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
                // A Transform field names a point or part of its own: every object has a Transform.
                if (type == typeof(Transform)) return Child(owner, name).transform;
                for (var t = owner.transform; t != null; t = t.parent)
                {
                    var existing = t.gameObject.GetComponent(type);
                    if (existing != null) return existing;
                }
                var child = Child(owner, name);
                // A button as the editor makes it carries an Image.
                if (typeof(UI.Button).IsAssignableFrom(type)) child.AddComponent<UI.Image>();
                return child.AddComponent(type);
            }
            // Unity leaves an unassigned asset field null; here it gets the Resources asset named
            // after its type, or else a new one, nested at most four deep.
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (_assetDepth > 3) return null;
                _assetDepth++;
                try
                {
                    return Resources.Load(type.Name, type) ?? ScriptableObject.CreateInstance(type);
                }
                finally
                {
                    _assetDepth--;
                }
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            if (!type.IsValueType && type.IsDefined(typeof(SerializableAttribute), false) && depth < 7
                && type.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(type))
            {
                var instance = Activator.CreateInstance(type);
                FillFields(instance, owner, depth + 1);
                return instance;
            }
            return null;
        }

        private static GameObject Child(GameObject owner, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go;
        }
    }
}
