// Stand-in for the game engine's UI components and events (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems, UnityEngine.SceneManagement). Only the members that the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
        public int fontSize;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float maxValue;
        public float value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToList())
            {
                listener();
            }
        }

        /// <summary>
        /// Listeners on an object that was copied are bound to its copy.
        /// </summary>
        internal UnityEvent CopyFor(Dictionary<Object, Object> copies)
        {
            UnityEvent copy = new UnityEvent();
            foreach (UnityAction listener in listeners)
            {
                Object target;
                if (listener.Target is Object && copies.TryGetValue((Object)listener.Target, out target))
                {
                    copy.listeners.Add((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, listener.Method));
                }
                else
                {
                    copy.listeners.Add(listener);
                }
            }
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>
        /// Loads at the end of the frame: the objects not kept are destroyed and the scene's builder runs.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
