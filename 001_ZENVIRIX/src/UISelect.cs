/*
 * NGUI widget container that shows one of three child objects for its state: Disable when not
 * enabled, otherwise Select or Normal depending on selection. Both setters store their field and
 * then set the visuals from both flags, so the result does not depend on which flag was set last.
 * Start pushes the serialized values through these setters.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Select")]
public class UISelect : UIWidgetContainer {

    public GameObject Select;
    public GameObject Normal;
    public GameObject Disable;

    [SerializeField] private bool isSelect = false;
    public bool IsSelect
    {
        get { return isSelect; }
        set
        {
            isSelect = value;

            // While disabled, a selection change only updates the stored flag and keeps Select and
            // Normal hidden. Disable is left to IsEnable.
            if (isEnable == false)
            {
                if(Select != null)
                    Select.SetActive(false);

                if(Normal != null)
                    Normal.SetActive(false);
            }
            else
            {
                if(Select != null)
                    Select.SetActive(value);

                if(Normal != null)
                    Normal.SetActive(!value);
            }
        }
    }
    [SerializeField] private bool isEnable = true;
    public bool IsEnable
    {
        get { return isEnable; }
        set
        {
            isEnable = value;

            if (Disable != null)
                Disable.SetActive(!value);

            if (Select != null)
            {
                if (isSelect == false)
                    Select.SetActive(false);
                else
                    Select.SetActive(value);
            }
 
            if (Normal != null)
            {
                if (isSelect == true)
                    Normal.SetActive(false);
                else
                    Normal.SetActive(value);
            }
        }
    }

    void Start()
    {
        Collider col = GetComponent<Collider>();
        // A collider is added when missing, since NGUI delivers input events only to objects that
        // have one.
        if (col == null)
            NGUITools.AddWidgetCollider(this.gameObject);

        // IsEnable is the only setter that touches Disable, so both calls are needed to show the
        // serialized state.
        IsEnable = isEnable;
        IsSelect = isSelect;
    }
}
