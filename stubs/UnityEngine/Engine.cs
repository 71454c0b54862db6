// Stand-in for the game engine's player loop (UnityEngine): frames on virtual time, Awake/Start/Update,
// coroutines, Invoke, scene loads and the copy behind Instantiate. The start drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const float FrameTime = 0.05f;

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string sceneToLoad;
        static float time;

        public static bool quitRequested;

        /// <summary>
        /// True when no Start, coroutine, Invoke or scene load is pending.
        /// </summary>
        public static bool Idle
        {
            get
            {
                return coroutines.Count == 0 && invokes.Count == 0 && sceneToLoad == null
                    && !components.OfType<MonoBehaviour>().Any(b => !b.started && Running(b));
            }
        }

        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            invokes.Clear();
            keysDown.Clear();
            sceneToLoad = null;
            time = 0f;
            quitRequested = false;
            AudioListener.volume = 1f;
        }

        /// <summary>
        /// A key pressed now reads as down for the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void Frame()
        {
            // Time is virtual: every frame adds 0.05 s whatever real time has passed, unlike
            // Unity's measured frame time.
            time += FrameTime;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.started && Running(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            // Coroutines keep running here while their object is inactive; Unity stops them when
            // the object is deactivated.
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.waitFor != null ? coroutine.waitFor.done : time >= coroutine.resumeAt)
                {
                    Resume(coroutine);
                }
            }
            foreach (Tuple<MonoBehaviour, string, float> call in invokes.Where(i => i.Item3 <= time).ToList())
            {
                invokes.Remove(call);
                Call(call.Item1, call.Item2);
            }
            keysDown.Clear();
            if (sceneToLoad != null)
            {
                LoadScene();
            }
        }

        static bool Running(MonoBehaviour behaviour)
        {
            // Only the object's active state counts; behaviours here have no enabled flag as they
            // do in Unity.
            return objects.Contains(behaviour.gameObject) && behaviour.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour target, string method)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return;
            }
            // An exception from Awake, Start, Update or an Invoke leaves the frame at once here,
            // while Unity logs it and goes on with the other scripts.
            try
            {
                info.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Awake, once, for each behaviour of this object and its children that is now active.
        /// </summary>
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            // Starts even on an inactive object, which Unity refuses with an error.
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.waitFor = coroutine.routine.Current as Coroutine;
            coroutine.resumeAt = time + (wait != null ? wait.seconds : 0f);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(Tuple.Create(owner, method, time + delay));
        }

        static void LoadScene()
        {
            string scene = sceneToLoad;
            sceneToLoad = null;
            // Objects are dropped without OnDestroy being called, which Unity calls for each
            // destroyed behaviour.
            objects.RemoveAll(o => !Root(o).kept);
            components.RemoveAll(c => !objects.Contains(c.gameObject));
            coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
            invokes.RemoveAll(i => !objects.Contains(i.Item1.gameObject));
            Console.WriteLine("[scene] " + scene);
            SceneManager.builders[scene]();
        }

        static GameObject Root(GameObject gameObject)
        {
            return gameObject.transform.parent == null ? gameObject : Root(gameObject.transform.parent.gameObject);
        }

        public static IEnumerable<GameObject> Tree(GameObject gameObject)
        {
            return new[] { gameObject }.Concat(gameObject.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        /// <summary>
        /// Copies the tree with its components; references into the original tree (fields, Button
        /// listeners) point at the copies.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, copies);
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        Object mapped;
                        if (value is Object && copies.TryGetValue((Object)value, out mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                        else if (value is UnityEvent)
                        {
                            field.SetValue(component, ((UnityEvent)value).CopyFor(copies));
                        }
                    }
                }
            }
            Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name) { active = original.active };
            // Only anchoredPosition and sizeDelta of the transform are copied; Unity copies the
            // whole component.
            RectTransform from = (RectTransform)original.transform;
            RectTransform to = (RectTransform)copy.transform;
            to.anchoredPosition = from.anchoredPosition;
            to.sizeDelta = from.sizeDelta;
            copies[original] = copy;
            copies[from] = to;
            if (parent != null)
            {
                to.parent = parent;
                parent.children.Add(to);
            }
            foreach (Component component in original.components.Skip(1))
            {
                Component componentCopy = component.Copy();
                componentCopy.gameObject = copy;
                copy.components.Add(componentCopy);
                components.Add(componentCopy);
                copies[component] = componentCopy;
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, to, copies);
            }
            return copy;
        }
    }
}
