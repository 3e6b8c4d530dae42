// Stand-in para o motor Unity (nao e o Unity): objetos, componentes, cenas e o quadro do motor,
// so com o que os scripts e o host chamam.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        readonly List<Component> components = new List<Component>();
        readonly Scene scene = SceneManager.GetActiveScene();

        // Cada objeto novo tem seu Transform e pertence a cena ativa
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            scene.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        // O proprio objeto primeiro, depois os filhos (pelo Transform.parent)
        public T GetComponentInChildren<T>() where T : Component
        {
            T component = GetComponent<T>();
            // Inactive children are searched too, unlike Unity's default, which skips them.
            foreach (Transform child in scene.components.OfType<Transform>())
            {
                if (component == null && child.parent == transform)
                    component = child.gameObject.GetComponentInChildren<T>();
            }
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;
        public Transform parent;

        public void Rotate(Vector3 axis, float angle)
        {
            eulerAngles = eulerAngles + axis * angle;
        }
    }

    public class MonoBehaviour : Component
    {
        // 0: falta o Awake, 1: falta o Start, 2: recebe Update
        internal int stage;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        internal static void Advance(float step)
        {
            deltaTime = step;
            time += step;
        }
    }

    // O quadro do motor, que o host chama a cada passo
    public static class Engine
    {
        static readonly string[] messages = { "Awake", "Start", "Update" };
        static readonly Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

        // Avanca o Time; nos objetos ativos, na ordem em que os componentes entraram:
        // Awake dos que nao acordaram, Start dos que nao comecaram, Update de todos
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            for (int i = 0; i < messages.Length; ++i)
            {
                foreach (MonoBehaviour behaviour in SceneManager.GetActiveScene().components.OfType<MonoBehaviour>().ToArray())
                {
                    // Unity skips objects whose parent is inactive too; this stub checks only the
                    // object's own activeSelf.
                    if (behaviour.gameObject.activeSelf && behaviour.stage == i)
                    {
                        behaviour.stage = Math.Min(i + 1, 2);
                        // An exception thrown here ends the whole frame, unlike Unity, which logs
                        // it and goes on with the other scripts.
                        Message(behaviour.GetType(), messages[i])?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    }
                }
            }
        }

        // A mensagem no tipo ou na base mais proxima que a declara, privada inclusive
        static MethodInfo Message(Type type, string name)
        {
            MethodInfo method;
            if (!found.TryGetValue((type, name), out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                found[(type, name)] = method;
            }
            return method;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name { get; internal set; }

        internal readonly List<Component> components = new List<Component>();

        public GameObject[] GetRootGameObjects()
        {
            return components.OfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
        }
    }

    public static class SceneManager
    {
        // A lista de cenas das build settings: o host registra quem constroi cada nome
        public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();

        static Scene activeScene = new Scene();

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        // Os objetos da cena ativa saem e os da cena pedida entram
        public static void LoadScene(string sceneName)
        {
            Action build;
            if (!sceneBuilders.TryGetValue(sceneName, out build))
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // The new scene replaces the old one at once, unlike Unity, which loads it on the next
            // frame.
            activeScene = new Scene { name = sceneName };
            build();
        }
    }
}
