// Stand-in for Unity's UI (UnityEngine.UI), with only the members that the game's scripts and the
// example call. Nothing is drawn.

namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}

public class Image : Component
{
    float fill = 1;

    public float fillAmount
    {
        get => fill;
        set => fill = Mathf.Clamp01(value);
    }
}

public class Button : Component
{
    public Events.UnityEvent onClick;
}
