// Stand-in for the NGUI label: the text, colour and font size that the scripts write.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color;
    public int fontSize;
}
