namespace Hwal2.Replay
{
    /// <summary>
    /// Kind byte at the head of every replay record. Nothing marks corrupt data. FramePart and
    /// FrameEnd are never written on their own: they are the fragments parsed out of a Frame.
    /// Request and Response are the same kinds as PacketNoti and PacketResponse, named from the
    /// side of the call: a notification is a call the server makes, a response answers one of ours.
    /// </summary>
    public enum ERecordKind : byte
    {
        Nothing = 0,
        Tag,
        Frame,
        FrameSetup,
        InputTouch,
        PacketNoti,
        PacketResponse,
        Sync,
        FramePart,
        FrameEnd,

        Request = PacketNoti,
        Response = PacketResponse,
    }
}
