// Stand-in for the Unity engine, the host of these scripts: only the members that src/ and the
// example start use. No rendering, sound or input device: the start sets the input and time, and
// each stand-in prints what it was given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        public string name;
        public bool activeSelf = true;
        public readonly Transform transform = new Transform();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Sends OnEnable or OnDisable when the state changes.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            SendMessage(value ? "OnEnable" : "OnDisable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
    }

    public class Transform {
        /// <summary>
        /// The turn about the z axis in degrees, added up.
        /// </summary>
        public float angle;

        public void RotateAround(Vector3 axis, float angle)
        {
            this.angle += axis.z * angle;
        }
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
    }

    public struct Vector3 {
        public float x, y, z;

        public static Vector3 forward => new Vector3 { z = 1 };
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input {
        public static Touch[] touches = new Touch[0];
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Screen {
        public static int width;
    }

    public static class AudioListener {
        public static bool pause;
    }

    public class AudioClip {
        public string name;
    }

    public class Sprite {
        public string name;
    }

    public class AudioSource : Component {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1;
        public float volume = 1;
        public bool ignoreListenerPause;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("one-shot: " + clip.name);
        }
    }

    public static class Debug {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }
    }
}
