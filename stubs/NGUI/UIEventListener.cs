// Stand-in for NGUI's UIEventListener (a Unity asset that no registry serves): calls onClick with
// its own object when the object gets the "OnClick" message that a tap sends.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary>The object's listener, added if it has none.</summary>
    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();

    void OnClick()
    {
        onClick?.Invoke(gameObject);
    }
}
