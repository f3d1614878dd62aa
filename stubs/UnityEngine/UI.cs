// A stand-in for Unity's UI controls.
namespace UnityEngine.UI;

public class Slider : MonoBehaviour
{
    /// <summary>
    /// Unlike Unity's Slider, value here is never clamped.
    /// </summary>
    public float value;
}

public class Toggle : MonoBehaviour
{
    public bool isOn;
}

public class Text : MonoBehaviour
{
}
