/*
 * Draws an arrow's trail as a LineRenderer polyline built from points added one at a time. Init
 * must run before Activate, AddPathPoint or DisappearInOrder, because it fetches the LineRenderer
 * and creates the lists. Each new point can be pulled halfway back toward the previous raw point,
 * and the oldest point is dropped once the count passes MaxTrailPointCount. Optional smoothing
 * replaces middle points with the midpoints of their neighbors. DisappearInOrder removes points
 * oldest first, either one per frame or all at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ArrowTrail : MonoBehaviour {
    public int MaxTrailPointCount;
    public Transform arrowObj;
    public bool IsActive { get; private set; }
    
    LineRenderer lineRdr;
    List<Vector3> listPathPos;
    List<TempOutlierElement> listTempPos;
    Vector3 tempPrevPos = Vector3.zero;

    void Start() {
    }

    public void Init() {
        lineRdr = GetComponent<LineRenderer>();
        listPathPos = new List<Vector3>();
        listTempPos = new List<TempOutlierElement>();
    }

    /// <summary>
    /// Turning the trail on or off always clears the path, so a reused trail starts empty.
    /// </summary>
    public void Activate(bool on) {
        lineRdr.enabled = on;
        IsActive = on;
        ClearPath();
    }

    public void SetWidth(float _start, float _end) {
        lineRdr.SetWidth(_start, _end);
    }
    
    public void DisappearInOrder(bool deleteAllOnce, Action onDone) {
        StartCoroutine(Cor_ClearPoint(deleteAllOnce, onDone));
    }

    /// <summary>
    /// With HalfBackTracking, the first point after a clear is only remembered. Each later point is
    /// the midpoint of the previous and current raw points: raw (0,0,2) then (0,0,4) adds (0,0,3).
    /// A raw point exactly at Vector3.zero is treated as having no previous point.
    /// </summary>
    public void AddPathPoint(Vector3 localpos) {
        Vector3 adjustedPos = Vector3.zero;

        if (UnitySingleton<ArrowSettings>.Instance.HalfBackTracking) {
            if (tempPrevPos == Vector3.zero) {
                tempPrevPos = localpos;
                return;
            }

            adjustedPos = Vector3.Lerp(tempPrevPos, localpos, 0.5f);
            tempPrevPos = localpos;
        }
        else {
            adjustedPos = localpos;
        }

        listPathPos.Add(adjustedPos);

        // Keeps at most MaxTrailPointCount points by dropping the oldest one.
        if (listPathPos.Count > MaxTrailPointCount) {
            listPathPos.RemoveAt(0);
        }

        // For each interior point, the midpoint of its two neighbors is stored by index in
        // listTempPos, and all stored midpoints are then written back. Example: (0,0,0), (1,5,0),
        // (2,0,0) turns the middle point into (1,0,0).
        if (UnitySingleton<ArrowSettings>.Instance.RepositionOutlier && listPathPos.Count > 2) {
            for (int i = 0; i < listPathPos.Count - 2; i++) {
                Vector3 oldest = listPathPos[i];
                Vector3 middle = listPathPos[i + 1];
                Vector3 newest = listPathPos[i + 2];

                Vector3 midMid = Vector3.Lerp(oldest, newest, 0.5f);

                var found = listTempPos.Find(ele => ele.index == i + 1);
                if (found != null) {
                    found.fixedPos = midMid;
                }
                else {
                    listTempPos.Add(new TempOutlierElement(i + 1, midMid));
                }
            }

            for (int i = 0; i < listTempPos.Count; i++) {
                listPathPos[listTempPos[i].index] = listTempPos[i].fixedPos;
            }
        }

        UpdatePathPoint();
    }

    /// <summary>
    /// The vertex count is zeroed here because UpdatePathPoint returns early on an empty list and
    /// would leave the old vertices drawn.
    /// </summary>
    void ClearPath() {
        lineRdr.SetVertexCount(0);
        listPathPos.Clear();
        listTempPos.Clear();
        tempPrevPos = Vector3.zero;
    }

    /// <summary>
    /// onDone runs once clearing finishes. With deleteAllOnce that is the same frame; otherwise it
    /// is after one frame per removed point.
    /// </summary>
    IEnumerator Cor_ClearPoint(bool deleteAllOnce, Action onDone) {
        if (deleteAllOnce) {
            listPathPos.Clear();
        }
        else {
            while (listPathPos.Count > 0) {
                listPathPos.RemoveAt(0);
                UpdatePathPoint();
                yield return null;
            }
        }
        if (onDone != null) {
            onDone();
        }
    }

    /// <summary>
    /// Copies the whole list into the renderer on each call, and returns early before Init or when
    /// the list is empty.
    /// </summary>
    void UpdatePathPoint() {
        if (lineRdr == null) {
            return;
        }


        if (listPathPos.Count == 0) {
            return;
        }

        lineRdr.SetVertexCount(listPathPos.Count);
        for (int k = 0; k < listPathPos.Count; k++) {
            lineRdr.SetPosition(k, listPathPos[k]);
        }
    }

    /// <summary>
    /// Pairs a path index with the smoothed position to write at that index.
    /// </summary>
    class TempOutlierElement {
        public int index;
        public Vector3 fixedPos;

        public TempOutlierElement(int index, Vector3 pos) {
            this.index = index;
            this.fixedPos = pos;
        }
    }
}
