// A stand-in for the Unity engine: only what Explorer and its host use.
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    public bool activeSelf = true;

    public void SetActive(bool value) => activeSelf = value;
}

public class MonoBehaviour
{
    public GameObject gameObject = new();

    /// <summary>
    /// Unlike Unity, which calls the method on every script of the GameObject, public ones
    /// included, this stub invokes only this object's non-public method and throws if there is
    /// none.
    /// </summary>
    public void SendMessage(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
}

public enum KeyCode
{
    A, D, E, J, K, L, O, P, Q, R, S, W, LeftShift
}

public static class Input
{
    public static Vector2 mousePosition;
    private static KeyCode[] held = { }, pressed = { };

    // Keys not held the frame before count as pressed.
    public static void Hold(KeyCode[] keys)
    {
        pressed = keys.Except(held).ToArray();
        held = keys;
    }

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public static class Screen
{
    public static int width = 800, height = 600;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * t;
    public static float Sin(float f) => MathF.Sin(f);
    public static float Cos(float f) => MathF.Cos(f);
}

public record struct Vector2(float x, float y)
{
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);

    public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
}

public record struct Vector4(float x, float y, float z, float w);

public class Material
{
    public Dictionary<string, object> values = new();

    public void SetVector(string name, Vector4 value) => values[name] = value;
    public void SetFloat(string name, float value) => values[name] = value;
    public void SetInt(string name, int value) => values[name] = value;
}
