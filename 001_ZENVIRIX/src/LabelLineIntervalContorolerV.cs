/*
 * Stacks named label rows vertically, setting each row's local y from a running total that uses
 * either one shared interval or each row's own offset. Rows are created by name with NewLile and
 * looked up with GetLine.
 */
using System.Collections.Generic;
using UnityEngine;

public class LabelLineIntervalContorolerV {

    private bool useGlobalInterval;
    private int lineToLineInterval;

    private GameObject rootObject;
    private Dictionary<string, LabelIntervalContorolerH> lines = new Dictionary<string,LabelIntervalContorolerH>();

    public LabelLineIntervalContorolerV(Transform parentTransform)
    {}

    public void SetInterval(int interval)
    { lineToLineInterval =  interval; }

    public void UseGlobalInterbalH(bool use)
    { useGlobalInterval = use; }

    public LabelIntervalContorolerH NewLile(string lineName)
    {
        LabelIntervalContorolerH newLine = new LabelIntervalContorolerH(lineName, rootObject.transform);
        // Dictionary.Add throws if a row with the same name already exists.
        lines.Add(lineName, newLine);
        return newLine;
    }

    /// <summary>
    /// Returns null for an unknown name.
    /// </summary>
    public LabelIntervalContorolerH GetLine(string lineName)
    {
        if (lines.ContainsKey(lineName))
        {
            return lines[lineName];
        }

        return null;

    }

    /// <summary>
    /// Rows are visited in dictionary enumeration order, and each row keeps its x and z;
    /// SetLocalPosition also re-runs that row's horizontal layout.
    /// </summary>
    public void Update()
    {
        int yPos = 0;
        foreach (LabelIntervalContorolerH line in lines.Values)
        {
            int offset = useGlobalInterval ? lineToLineInterval : line.GetLineOffset();
            line.SetLocalPosition(new Vector3(line.GetLocalPosition().x, yPos, line.GetLocalPosition().z));
            // Adds the offset to the running total, so rows are spaced by their offsets: offsets
            // 20, 20 give y = 0, 20, 40.
            yPos += offset;
        }
    }
}
