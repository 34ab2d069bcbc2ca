// Stand-in for NGUI's UILabel (a Unity asset that no registry serves): the text it shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}
