// Plain stand-in for the game engine: the members the scripts call, and the running scene, whose
// live objects the host drives by named messages. No physics, rendering or asset loading.
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new(0, 0);
}

// Holds the Euler angles, in degrees, rather than a real quaternion.
public record struct Quaternion(float x, float y, float z)
{
    public static Quaternion identity => new(0, 0, 0);
}

public class GameObject
{
    // The running scene's live objects; a new object stays out of it until the host adds it.
    public static readonly List<GameObject> live = [];
    public string name;
    List<Component> components = [];

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
    }

    public Transform transform => GetComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

    public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

    internal GameObject Copy()
    {
        var copy = new GameObject(name + "(Clone)");
        copy.components = components.ConvertAll(component => component.Copy(copy));
        return copy;
    }

    // Calls the method of that name on each script, after its Start if it has had none; what a
    // script throws is printed on one line and the game goes on.
    public void SendMessage(string method, object value = null)
    {
        foreach (var script in components.OfType<MonoBehaviour>().ToList())
        {
            if (!script.started)
            {
                script.started = true;
                Call(script, "Start", null);
            }
            if (method != "Start") Call(script, method, value);
        }
    }

    static void Call(MonoBehaviour script, string method, object value)
    {
        var target = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            target?.Invoke(script, target.GetParameters().Length == 0 ? null : [value]);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine($"{script.name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
        }
    }
}

public class Component
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public string name
    {
        get => gameObject.name;
        set => gameObject.name = value;
    }

    internal Component Copy(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        copy.started = false;
        return copy;
    }
}

public class MonoBehaviour : Component
{
    public static T Instantiate<T>(T original, Vector2 position, Quaternion rotation) where T : Component
    {
        var copy = original.gameObject.Copy();
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        GameObject.live.Add(copy);
        return (T)copy.GetComponent(original.GetType());
    }

    public static void Destroy(GameObject obj) => GameObject.live.Remove(obj);
}

public class Transform : Component
{
    public Vector2 position;
    public Quaternion rotation;

    public void Rotate(float x, float y, float z) => rotation = new(rotation.x + x, rotation.y + y, rotation.z + z);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class Sprite
{
    public string name;
}

public class Collision2D
{
    public GameObject gameObject;
    public Vector2 relativeVelocity;
}

public enum TouchPhase { Moved }

public struct Touch
{
    public TouchPhase phase;
    public Vector2 position;
}

public static class Input
{
    public static Touch[] touches = [];
}

// The main camera: orthographic, at the origin, showing 10 world units of height (orthographicSize
// 5) on a 1280 by 720 pixel screen.
public class Camera
{
    public static readonly Camera main = new();
    const float width = 1280, height = 720, orthographicSize = 5;

    public Vector2 ScreenToWorldPoint(Vector2 pixel)
    {
        var unitsPerPixel = 2 * orthographicSize / height;
        return new((pixel.x - width / 2) * unitsPerPixel, (pixel.y - height / 2) * unitsPerPixel);
    }
}

public static class Time
{
    public static int renderedFrameCount;
}
