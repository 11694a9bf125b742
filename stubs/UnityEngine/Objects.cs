// A stand-in for the Unity engine: the one scene, its objects, the keys the host holds and the player loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    public int layer;
    public Transform transform;
    internal List<Component> components = new List<Component>();

    public GameObject()
    {
        transform = AddComponent<Transform>();
        Scene.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one;
    public Quaternion rotation;

    public void LookAt(Transform target)
    {
        rotation = Quaternion.LookRotation(target.position - position);
    }
}

public class Camera : Component
{
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        Scene.Resume(this, routine);
    }

    public void StopAllCoroutines()
    {
        Scene.waiting.RemoveAll(w => w.owner == this);
    }
}

public class WaitForSeconds
{
    public float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

public static class Input
{
    public static HashSet<string> held = new HashSet<string>();
    static HashSet<string> last = new HashSet<string>(), down = new HashSet<string>();

    internal static void NextFrame()
    {
        down = new HashSet<string>(held.Except(last));
        last = new HashSet<string>(held);
    }

    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Key("right") - Key("left") : Key("up") - Key("down");
    /// <summary>
    /// The button name is ignored here and only the held jump key counts, unlike Unity, which reads
    /// the named button from its input settings.
    /// </summary>
    public static bool GetButton(string buttonName) => held.Contains("jump");
    public static bool GetButtonDown(string buttonName) => down.Contains("jump");
    static float Key(string key) => held.Contains(key) ? 1 : 0;
}

public static class Scene
{
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<(MonoBehaviour owner, IEnumerator routine, float wakeAt)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
    static float time;

    public static void Clear()
    {
        objects.Clear();
        waiting.Clear();
        Input.held.Clear();
        Input.NextFrame();
        time = 0;
    }

    // One frame: Start where due, FixedUpdate, the physics step, Update, the coroutines that are due, LateUpdate.
    public static void Frame()
    {
        Input.NextFrame();
        time += Time.deltaTime;
        // Only Start is sent to new behaviours here; Awake and OnEnable are never called, unlike
        // Unity, which calls them when the component is added.
        List<MonoBehaviour> starting = Find<MonoBehaviour>().Where(b => !b.started).ToList();
        starting.ForEach(b => b.started = true);
        Send("Start", starting);
        Send("FixedUpdate", Find<MonoBehaviour>());
        Physics.Step();
        Send("Update", Find<MonoBehaviour>());
        foreach(var due in waiting.Where(w => w.wakeAt <= time).ToList()){
            waiting.Remove(due);
            Resume(due.owner, due.routine);
        }
        Send("LateUpdate", Find<MonoBehaviour>());
    }

    internal static List<T> Find<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if(routine.MoveNext()){
            // A routine that yields null or anything other than WaitForSeconds fails this cast
            // here, unlike Unity, which waits one frame for null.
            waiting.Add((owner, routine, time + ((WaitForSeconds)routine.Current).seconds));
        }
    }

    static void Send(string message, List<MonoBehaviour> behaviours)
    {
        foreach(MonoBehaviour behaviour in behaviours){
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
