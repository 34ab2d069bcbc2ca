// Stand-in for NGUI's TypewriterEffect (a Unity asset that no registry serves): types the text of
// the UILabel on its object, charsPerSecond characters a second.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    private UILabel label;
    private string fullText;
    private float startTime;

    /// <summary>Starts the typing again from an empty text.</summary>
    public void ResetToBeginning()
    {
        label = GetComponent<UILabel>();
        fullText ??= label.text;
        label.text = "";
        startTime = Time.time;
    }

    void Update()
    {
        if (fullText == null)
            ResetToBeginning();
        int shown = (int)((Time.time - startTime) * charsPerSecond);
        label.text = fullText.Substring(0, System.Math.Min(shown, fullText.Length));
    }
}
