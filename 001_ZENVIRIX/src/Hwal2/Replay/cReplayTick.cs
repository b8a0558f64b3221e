/*
 * Holds the position and rotation vectors of a single replay tick.
 */
using UnityEngine;

namespace Hwal2.Replay
{    
    public class cReplayTick
    {
        public Vector3 pos;
        public Vector3 rot;        
    } //of class cReplayTick
}
