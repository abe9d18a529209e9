// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events) and for TextMeshPro
// (TMPro): only the members that the scripts in src/ and the example call. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);

        // A listener whose target object has been destroyed is skipped, as the engine does.
        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
                if (!(call.Target is Object target) || target)
                    call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Behaviour
    {
        public string text;
        public float fontSize;
    }
}
