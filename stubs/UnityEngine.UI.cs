// Stand-in for Unity's UI, events and scene manager (UnityEngine.UI, UnityEngine.Events, UnityEngine.SceneManagement):
// what the scripts read and set; nothing is drawn, and an AudioSource only says what it plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private List<Action> listeners = new List<Action>();

        public void AddListener(Action call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in listeners.ToList()) call();
        }

        // Para Instantiate: los oyentes de la copia apuntan a los componentes copiados
        internal UnityEvent Copy(Dictionary<Object, Object> copies)
        {
            UnityEvent copy = new UnityEvent();
            foreach (Action call in listeners)
            {
                copy.listeners.Add(call.Target is Object target && copies.TryGetValue(target, out Object moved)
                    ? (Action)Delegate.CreateDelegate(typeof(Action), moved, call.Method)
                    : call);
            }
            return copy;
        }
    }
}

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("playing " + (clip == null ? "nothing" : clip.name));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class GridLayoutGroup : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Como en Unity, la escena se carga al comenzar el cuadro siguiente
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
