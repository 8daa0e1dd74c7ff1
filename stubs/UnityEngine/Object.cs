// Stand-in for the Unity engine: objects, components and transforms, holding only what the game's
// scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the whole hierarchy of original; references inside it point at the copies.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject or a Component can be copied here; any other Object, such as a
            // Sprite, fails this cast, unlike Unity, which clones it.
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = Copy(root, map);
            copy.transform.parent = null;
            foreach (var component in map.Values.OfType<Component>())
            {
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(Engine.Members))
                    {
                        var value = field.GetValue(component);
                        // Only fields that hold an Object themselves are pointed at the copies; an
                        // array or list of Objects stays the original's, unlike Unity, which gives
                        // the copy its own with references inside the hierarchy remapped.
                        if (value is Object reference && map.TryGetValue(reference, out var mapped)) field.SetValue(component, mapped);
                        else if (field.FieldType.Namespace == "UnityEngine.Events") field.SetValue(component, Activator.CreateInstance(field.FieldType));
                    }
                }
            }
            Engine.Refresh(copy);
            return (T)map[original];
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)source.MemberwiseClone();
            copy.live = true;
            Engine.objects.Add(copy);
            copy.components = new List<Component>();
            map[source] = copy;
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour) behaviour.state = new MonoBehaviour.State();
                copy.components.Add(clone);
                map[component] = clone;
            }
            copy.transform = (Transform)map[source.transform];
            copy.transform.children = new List<Transform>();
            foreach (var child in source.transform.children)
            {
                copy.transform.children.Add(Copy(child.gameObject, map).transform);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool live = true;
        private bool _activeSelf = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; internal set; }
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => live && _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            _activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        /// <summary>Calls the named method, private ones too, on every behaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; internal set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);

        /// <summary>Makes this the last child of parent; positions stay local.</summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            Engine.Refresh(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            // A root Transform has no parent here, so this throws, unlike Unity, which orders it
            // among the scene's roots.
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        internal class State
        {
            public bool awoken, enabled, started;
            public List<Routine> routines = new List<Routine>();
        }

        internal class Routine { public System.Collections.IEnumerator body; public int frame; public float time; }

        internal State state = new State();

        /// <summary>Runs routine to its first yield; null resumes it next frame, WaitForSeconds after that time.</summary>
        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            var entry = new Routine { body = routine };
            state.routines.Add(entry);
            Engine.Step(this, entry);
        }
    }
}
