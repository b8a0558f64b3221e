/*
 * Caches the child name and value labels in Start, then writes a stat name and its integer value
 * into them; UpdateText must run after Start.
 */
using UnityEngine;

public class StatOptionLabelPair : BaseForm {

    UILabel statNameLabel;
    UILabel statValueLabel;

    void Start()
    {
        statNameLabel = transform.FindChild("nameLabel").GetComponent<UILabel>();
        statValueLabel = transform.FindChild("valueLabel").GetComponent<UILabel>();
    }

    public void UpdateText(string name, int value)
    {
        statNameLabel.text = name;
        statValueLabel.text = value.ToString();
    }
	
}
