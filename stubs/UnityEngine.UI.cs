// Stand-in for Unity's UI, which cannot run here.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
