using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200005C RID: 92
public class PanelSkillCancel : MonoBehaviour
{
    // Token: 0x0600017F RID: 383 RVA: 0x00012C3C File Offset: 0x00012C3C
    public void SetActiveText(bool active)
    {
        // Only the Text component is toggled. The panel object itself stays active.
        this.TxtRemainCount.enabled = active;
    }

    // Token: 0x0400016A RID: 362
    public Text TxtRemainCount;

    // Token: 0x0400016B RID: 363
    public Vector3 Offset;
}
