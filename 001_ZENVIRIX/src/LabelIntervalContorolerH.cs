/*
 * Lays out one row of NGUI labels from left to right under its own GameObject, spacing them by
 * their widths plus a fixed gap and giving all of them the same height. Labels are added with
 * AddLabel, and Update, which SetLocalPosition also triggers, recomputes the layout.
 */
using System.Collections.Generic;
using UnityEngine;


public class LabelIntervalContorolerH{

    private int labelToLabelInterval;
    private int lineOffset;
    private int height;
    private GameObject rootObject;


    private List<UILabel> labels = new List<UILabel>();

    public LabelIntervalContorolerH(string lineName, Transform parentTransform)
    {
        rootObject = new GameObject(lineName);
        rootObject.transform.SetParent(parentTransform);
    }

    /// <summary>
    /// Runs ProcessText on every label first so widths reflect the current text, then sets every
    /// label to the tallest height recorded by AddLabel.
    /// </summary>
    private void Resize()
    {
        foreach (UILabel label in labels)
        {
            label.ProcessText();
        }
        foreach (UILabel label in labels)
        {
            label.height = height;
        }

        
    }

    public void SetInterval(int interval)
    { labelToLabelInterval = interval; }

    public void SetLineOffset(int offset)
    { lineOffset = offset; }

    public int GetLineOffset()
    { return lineOffset; }


    public void SetLocalPosition(Vector3 position)
    {
        if (rootObject != null)
        {
            rootObject.transform.localPosition = new Vector3(position.x, position.y, position.z);
            Update();
        }
    }

    public Vector3 GetLocalPosition()
    {
        if(rootObject != null)
        {
            return rootObject.transform.localPosition;
        }

        return Vector3.zero;
    }

    public void AddLabel(UILabel addLabel)
    {
        if (addLabel != null)
        {
            // ResizeFreely lets the label's width follow its text, which the horizontal spacing in
            // Update depends on.
            addLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
            labels.Add(addLabel);

            // The row height only grows; removing a label doesn't lower it.
            if (addLabel.height > height)
            {
                height = addLabel.height;
            }
        }
    }

    public void RemoveLabel(UILabel deleteLabel)
    {
        labels.Remove(deleteLabel);
    }

    /// <summary>
    /// With widths 50 and 80 and an interval of 10, the labels land at x = 0 and 60; their y and z
    /// are left unchanged.
    /// </summary>
    public void Update()
    {
        Resize();

        float identDist = 0f;
        foreach (UILabel label in labels)
        {
            Vector3 pos = label.transform.localPosition;
            pos.Set(
                identDist,
                label.transform.localPosition.y, 
                label.transform.localPosition.z);
            label.transform.localPosition = pos;

            identDist += label.width + labelToLabelInterval;
        }
    }
}
