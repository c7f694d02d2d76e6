// Stand-in for the Unity engine: only what the game's scripts call, so that they run outside Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void DontDestroyOnLoad(Object target)
        {
            // Nothing to do here: no scene is unloaded.
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method, public or private, on each component in the order they were added.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, null);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Int keys kept in PlayerPrefs.txt in the working folder, read back on first use.
    public static class PlayerPrefs
    {
        private const string path = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> getValues()
        {
            if (values == null)
            {
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(line => line.Split('='))
                        .ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                    : new Dictionary<string, int>();
            }
            return values;
        }

        public static int GetInt(string key)
        {
            return getValues().TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            getValues()[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(path, getValues().Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
