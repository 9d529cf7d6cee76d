// Stand-in for Unity's UI (not Unity's code): the Image, Text and event system that src/ uses.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp(value, 0, 1); }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        // The host says which pointers are over UI.
        public readonly HashSet<int> pointersOverUI = new HashSet<int>();

        public bool IsPointerOverGameObject(int pointerId)
        {
            return pointersOverUI.Contains(pointerId);
        }
    }
}

// BikeMovement names this namespace and uses nothing from it.
namespace UnityEngine.UIElements
{
    public class VisualElement
    {
    }
}
