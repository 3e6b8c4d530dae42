// Stand-in para o motor Unity (nao e o Unity): os componentes de UI que os scripts leem, sem desenho.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float maxValue;
        public float value;
    }
}
