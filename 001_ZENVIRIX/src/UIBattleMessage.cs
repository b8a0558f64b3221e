/*
 * Makes sure the GameObject has a UIBattleMessageContainer and forwards message text to it.
 */
using UnityEngine;

public class UIBattleMessage : MonoBehaviour
{
    UIBattleMessageContainer contianer;

    void Awake()
    {
        contianer = NGUITools.AddMissingComponent<UIBattleMessageContainer>(this.gameObject);
    }

    public void UpdateMessage(string message)
    {
        if (contianer == null)
            return;
        contianer.UpdateMessage(message);
    }
}
