// Stand-in for the Unity engine (not Unity's code): Object, the serialization attributes and
// ScriptableObject, written from how the game's scripts use them and from Unity's documented
// behaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { }

    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        // Set when the engine has really removed the object; from then on it compares equal to null.
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Copies a GameObject (a prefab or a live one) and its components into the current scene,
        /// as Unity does: public and [SerializeField] fields are copied, references to the
        /// original's own components point at the copy's, everything else starts as constructed.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            if (source is null) throw new NotSupportedException("the stand-in instantiates GameObjects only");
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            var map = new Dictionary<Object, Object> { [source] = copy, [source.transform] = copy.transform };
            foreach (var c in source.components)
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(n);
                map[c] = n;
            }
            foreach (var c in source.components)
            {
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                        object v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                        f.SetValue(map[c], v);
                    }
                }
            }
            return (T)(Object)copy;
        }

        /// <summary>
        /// Removes a GameObject at the end of the frame, or once t seconds of scaled time have
        /// passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go is null) return;
            Engine.ScheduleDestroy(go, t);
        }
    }

    /// <summary>
    /// Asset type: its instances are shared by every scene and never destroyed by a scene change.
    /// </summary>
    public class ScriptableObject : Object { }
}
