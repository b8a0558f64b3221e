// Stand-in for the Unity engine's uGUI (UnityEngine.UI): graphics and selectables (state is kept; nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [field: SerializeField] public virtual Color color { get; set; } = Color.white;
        [field: SerializeField] public virtual Material material { get; set; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Selectable : UIBehaviour
    {
        [field: SerializeField] public bool interactable { get; set; } = true;
    }
}
