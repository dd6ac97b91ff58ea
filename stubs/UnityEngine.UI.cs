// Stand-in for Unity's UI Text: it prints each new text.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    string shown;

    public string text
    {
        get => shown;
        set
        {
            if (value != shown)
            {
                Engine.Log(gameObject.name + " shows " + value);
            }
            shown = value;
        }
    }
}
