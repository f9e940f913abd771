// Stand-in for Unity's UI Text (Unity is not rebuilt): nothing is rendered.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}
