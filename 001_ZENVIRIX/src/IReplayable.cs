/*
 * Writes state to a binary writer and reads it back, so both sides need the same field order.
 */
using System.IO;

public interface IReplayable
{
    void RecordTo(BinaryWriter bw);
    void SetFrom(BinaryReader br);
}
