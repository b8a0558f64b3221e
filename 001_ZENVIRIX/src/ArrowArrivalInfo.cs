/*
 * Payload of one arrow hit: target, position, direction, color, id.
 */
using UnityEngine;

public class ArrowArrivalInfo
{
    public ArrowTargetInfo targetInfo;
    public Vector3 hitPos;
    public int arrowId;
    public ColorVal4 hitColor;
    public Vector3 hitDir;
}
