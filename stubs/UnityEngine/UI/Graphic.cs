// Stand-in for the Unity engine's uGUI (UnityEngine.UI): graphics and selectables (state is kept; nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [field: SerializeField] public virtual Color color { get; set; } = Color.white;
        [field: SerializeField] public bool raycastTarget { get; set; } = true;
        [field: SerializeField] public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public virtual void SetAllDirty() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [field: SerializeField] public bool maskable { get; set; } = true;
    }

    public class Selectable : UIBehaviour
    {
        [field: SerializeField] public bool interactable { get; set; } = true;
        [field: SerializeField] public Graphic targetGraphic { get; set; }
        public virtual bool IsInteractable() { return interactable; }
    }
}
