// Stand-in for the Unity engine, not the engine itself: its objects and components, with only the
// members that the garage scripts call. The frame that runs them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() => name;

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.Kept.Add(target as GameObject ?? ((Component)target).gameObject);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool active { get => activeSelf; set => SetActive(value); }
        public IReadOnlyList<Component> Components => components;

        /// <summary>
        /// Only sets the flag, whereas Unity also calls OnEnable or OnDisable on the object's
        /// enabled behaviours right away. Here a behaviour that was never woken gets Awake and
        /// OnEnable at the next RunFrame, and one already woken gets nothing.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return transform is T self ? self : default;
        }

        /// <summary>Calls the method, public or not, on each component that has it.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var component in components)
            {
                var method = Engine.Method(component.GetType(), methodName);
                if (method == null) continue;
                method.Invoke(component, null);
                received = true;
            }
            if (!received) throw new ArgumentException("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool turnedOn = value && !isEnabled;
                isEnabled = value;
                // Disabling calls no OnDisable here, unlike Unity.
                if (turnedOn && awoken && gameObject.activeSelf) Engine.Call(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing here, where Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class Transform : Component
    {
        System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

        public Vector3 position;

        public Vector3 forward
        {
            get
            {
                var f = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, rotation);
                return new Vector3(f.X, f.Y, f.Z);
            }
        }

        /// <summary>Turns by angle degrees round the axis, in local space.</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            var a = System.Numerics.Vector3.Normalize(new System.Numerics.Vector3(axis.x, axis.y, axis.z));
            rotation = System.Numerics.Quaternion.Normalize(
                rotation * System.Numerics.Quaternion.CreateFromAxisAngle(a, angle * MathF.PI / 180));
        }

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        /// <summary>As Unity's Euler angles: round z, then x, then y, on axes that stay fixed.</summary>
        public void Rotate(float x, float y, float z)
        {
            Rotate(Vector3.up, y);
            Rotate(Vector3.right, x);
            Rotate(new Vector3(0, 0, 1), z);
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    /// <summary>Physics is not rebuilt: rpm is whatever the host sets.</summary>
    public class WheelCollider : Component
    {
        public float steerAngle;
        public float rpm;
        public float suspensionDistance;
        public Vector3 center;
        public float mass;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
    }
}
