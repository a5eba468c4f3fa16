// Stand-in for the Unity engine's objects: GameObject, components, MonoBehaviour and its
// coroutines, and the editor attributes. Host.cs runs them frame by frame as Unity's player does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The game destroys only GameObjects: the object leaves its parent and the frame loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.SetParent(null);
            Host.FBehaviours.RemoveAll(behaviour => behaviour.gameObject == gameObject);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> FComponents = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
        }

        /// <summary>
        /// Awake runs at once on an active object, else when the object is first activated.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            FComponents.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Host.FBehaviours.Add(behaviour);
                if (activeSelf)
                {
                    behaviour.Wake();
                }
            }
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                foreach (Component component in FComponents)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && !behaviour.FIsAwake)
                    {
                        behaviour.Wake();
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// No rotation or scale: a child's position is its parent's plus its localPosition.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        private Transform FParent;
        private List<Transform> FChildren = new List<Transform>();

        public Vector3 position
        {
            get { return FParent == null ? localPosition : FParent.position + localPosition; }
            set { localPosition = FParent == null ? value : value - FParent.position; }
        }

        public int childCount
        {
            get { return FChildren.Count; }
        }

        public Transform GetChild(int index)
        {
            return FChildren[index];
        }

        public void SetParent(Transform parent)
        {
            if (FParent != null)
            {
                FParent.FChildren.Remove(this);
            }
            FParent = parent;
            if (parent != null)
            {
                parent.FChildren.Add(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool FIsAwake, FIsStarted;
        internal List<Coroutine> FCoroutines = new List<Coroutine>();

        internal void Wake()
        {
            FIsAwake = true;
            Call("Awake");
        }

        /// <summary>
        /// Calls a method of the script by name, private ones too, as Unity calls Awake, Start,
        /// Update and animation events; a script without it is skipped.
        /// </summary>
        internal object Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return info == null ? null : info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Begin((IEnumerator)Call(methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            FCoroutines.RemoveAll(routine => routine.FName == methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            FCoroutines.Remove(routine);
        }

        private Coroutine Begin(IEnumerator routine, string name)
        {
            Coroutine coroutine = new Coroutine();
            coroutine.FRoutine = routine;
            coroutine.FName = name;
            FCoroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        /// <summary>
        /// Runs the coroutine to its next yield; it moves on again in a later frame, once a
        /// WaitForSeconds is over.
        /// </summary>
        internal void Step(Coroutine coroutine)
        {
            coroutine.FFrame = Host.FFrame;
            if (!coroutine.FRoutine.MoveNext())
            {
                FCoroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.FRoutine.Current as WaitForSeconds;
            coroutine.FWakeTime = wait == null ? 0f : Time.time + wait.FSeconds;
        }
    }

    public class Coroutine
    {
        internal IEnumerator FRoutine;
        internal string FName;
        internal int FFrame;
        internal float FWakeTime;
    }

    public class WaitForSeconds
    {
        internal float FSeconds;

        public WaitForSeconds(float seconds)
        {
            FSeconds = seconds;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}
