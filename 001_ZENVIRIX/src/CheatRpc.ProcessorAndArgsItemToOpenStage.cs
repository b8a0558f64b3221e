/*
 * Server-side handling and wire structs for a set of cheat RPC calls carried over Thrift. Each
 * Process method in Processor decodes one call's args struct from the input protocol and passes it
 * to the optional hook. It then invokes the matching method on the service implementation and
 * writes a Reply message back under the caller's sequence id. The args and result classes read
 * themselves field by field, skipping anything unexpected, and on write emit only fields whose
 * Isset flag is on. Each result struct carries only an optional Hwal2Exception, because these
 * calls return no value.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class CheatRpc {
  public partial class Processor : Thrift.TProcessor {
    /// <summary>
    /// Handles one incoming call in a fixed order: decode args, close the request message, run the
    /// hook and the implementation, then write and flush the reply. The later Process methods
    /// follow the same sequence and differ only in the struct types and the arguments they forward.
    /// </summary>
    public void SendCheatClearStat_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatClearStat_args args = new CheatRpc.SendCheatClearStat_args();
      // The args must be read before ReadMessageEnd so the protocol consumes the whole request
      // body. Any bytes left over would be misread as the start of the next message on the same
      // transport.
      args.Read(iprot);
      iprot.ReadMessageEnd();
      // The result is created before the call so there is always a struct to send, even when the
      // implementation throws.
      CheatRpc.SendCheatClearStat_result result = new CheatRpc.SendCheatClearStat_result();
      try
      {
        // The hook is optional. When it is present, it sees the decoded args before the
        // implementation runs.
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // This call takes no arguments, so the args struct is read only to consume the request
        // body and to give the hook something to inspect.
        iface_.SendCheatClearStat();
      }
      catch (Hwal2Exception ex)
      {
        // Only Hwal2Exception is turned into a reply field. Any other exception leaves this method
        // before a reply is written, and the caller waiting on this seqid gets no answer from
        // here.
        result.Ex = ex;
      }
      // The reply reuses the request's seqid. For example, a request sent with seqid 7 is answered
      // with a Reply tagged 7, which lets the client match it to its pending call.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatClearStat", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Flush pushes the buffered reply onto the transport. Without it, the bytes could stay
      // buffered and the client would keep waiting.
      oprot.Transport.Flush();
    }

    public void SendCheatArenaWinninStreak_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatArenaWinninStreak_args args = new CheatRpc.SendCheatArenaWinninStreak_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatArenaWinninStreak_result result = new CheatRpc.SendCheatArenaWinninStreak_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Count is forwarded as read. If the request omitted field Count, the args struct holds
        // its default value and that default is forwarded instead.
        iface_.SendCheatArenaWinninStreak(args.Count);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatArenaWinninStreak", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatArenaWinCount_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatArenaWinCount_args args = new CheatRpc.SendCheatArenaWinCount_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatArenaWinCount_result result = new CheatRpc.SendCheatArenaWinCount_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatArenaWinCount(args.Count);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatArenaWinCount", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatCharacterExp_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatCharacterExp_args args = new CheatRpc.SendCheatCharacterExp_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatCharacterExp_result result = new CheatRpc.SendCheatCharacterExp_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatCharacterExp(args.Count);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatCharacterExp", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatArenaToken_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatArenaToken_args args = new CheatRpc.SendCheatArenaToken_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatArenaToken_result result = new CheatRpc.SendCheatArenaToken_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatArenaToken(args.Count);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatArenaToken", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatArenaTotalPoint_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatArenaTotalPoint_args args = new CheatRpc.SendCheatArenaTotalPoint_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatArenaTotalPoint_result result = new CheatRpc.SendCheatArenaTotalPoint_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // The forwarded value is the Point read from the request args.
        iface_.SendCheatArenaTotalPoint(args.Point);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatArenaTotalPoint", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatRivalRankingResult_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatRivalRankingResult_args args = new CheatRpc.SendCheatRivalRankingResult_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatRivalRankingResult_result result = new CheatRpc.SendCheatRivalRankingResult_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Rank is passed through unchanged. Any range checking is left to the implementation.
        iface_.SendCheatRivalRankingResult(args.Rank);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatRivalRankingResult", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatTimeBoxCount_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatTimeBoxCount_args args = new CheatRpc.SendCheatTimeBoxCount_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatTimeBoxCount_result result = new CheatRpc.SendCheatTimeBoxCount_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Two values are forwarded in the order Arena, then Star. This order must match the
        // parameter order of the implementation's method.
        iface_.SendCheatTimeBoxCount(args.Arena, args.Star);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatTimeBoxCount", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatClearTutorial_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatClearTutorial_args args = new CheatRpc.SendCheatClearTutorial_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatClearTutorial_result result = new CheatRpc.SendCheatClearTutorial_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Like SendCheatClearStat, this call has no arguments to forward.
        iface_.SendCheatClearTutorial();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatClearTutorial", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatBotMatching_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatBotMatching_args args = new CheatRpc.SendCheatBotMatching_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatBotMatching_result result = new CheatRpc.SendCheatBotMatching_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // All five decoded fields are forwarded positionally. Reordering them here would silently
        // mix up the values, since none are named at the call.
        iface_.SendCheatBotMatching(args.On, args.Mirror, args.Targetplayer, args.Aicontrol, args.Aiaccuracy);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatBotMatching", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatOptionPoint_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatOptionPoint_args args = new CheatRpc.SendCheatOptionPoint_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatOptionPoint_result result = new CheatRpc.SendCheatOptionPoint_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatOptionPoint(args.Point);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatOptionPoint", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatClearInven_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatClearInven_args args = new CheatRpc.SendCheatClearInven_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatClearInven_result result = new CheatRpc.SendCheatClearInven_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // This call has no arguments to forward.
        iface_.SendCheatClearInven();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatClearInven", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatAggroPoint_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheatRpc.SendCheatAggroPoint_args args = new CheatRpc.SendCheatAggroPoint_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatAggroPoint_result result = new CheatRpc.SendCheatAggroPoint_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatAggroPoint(args.Point);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCheatAggroPoint", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Every Process method above has this signature, so any of them can be stored and invoked
    /// through one delegate type.
    /// </summary>
    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
  }


  /// <summary>
  /// Holds the arguments of a SendCheatItem call: a single list of CheatItem structs under field ID
  /// 1.
  /// </summary>
  public class SendCheatItem_args : TBase, TAbstractBase
  {
    /// <summary>
    /// Stays null until ItemList is assigned, and Write skips the field while it is null.
    /// </summary>
    private List<CheatItem> _itemList;

    /// <summary>
    /// Reads fields until the Stop marker, dispatching on field ID. Any field with an unknown ID or
    /// an unexpected type is skipped rather than treated as an error, so messages with extra fields
    /// can still be read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The Stop field ends the struct. It carries no ID or value, so the loop exits before
        // ReadFieldEnd.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The type is checked as well as the ID. A field 1 sent with a different type is
            // skipped, and ItemList keeps its previous value.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier value, so reading the same field twice keeps
                // only the last list. A list header with Count 0 still yields an empty, non-null
                // list marked as set.
                ItemList = new List<CheatItem>();
                Thrift.Protocol.TList _list472 = iprot.ReadListBegin();
                // The loop runs exactly the element count given in the list header. For a count of
                // 3, three CheatItem structs are read in sequence, and each one consumes its own
                // fields.
                for( int _i473 = 0; _i473 < _list472.Count; ++_i473)
                {
                  CheatItem _elem474;
                  _elem474 = new CheatItem();
                  _elem474.Read(iprot);
                  ItemList.Add(_elem474);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // Skip consumes the whole value of the mismatched type, so the next ReadFieldBegin
              // starts at the following field.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped the same way.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field read is closed before the next one begins, which keeps protocols that track
        // nesting in step.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits field 1 only when it is present. The struct is always terminated with a Stop field.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatItem_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are needed. The flag alone can be true for a null list, because the setter
      // marks a field as set even when it is assigned null.
      if (ItemList != null && __isset.itemList) {
        field.Name = "itemList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares the element type Struct and the current element count. The
          // reader relies on that count, so the list must not change while it is being written.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ItemList.Count));
          foreach (CheatItem _iter475 in ItemList)
          {
            _iter475.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop field is what ends the reader's loop on the other side. Without it, the reader
      // would run past this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Assigning any value, including null, flips the Isset flag. That flag is how Write tells
    /// "assigned" apart from "left at default".
    /// </summary>
    public List<CheatItem> ItemList {
      get {
        return _itemList;
      }
      set {
        __isset.itemList = true;
        this._itemList = value;
      }
    }


    /// <summary>
    /// One flag per field records whether it was assigned. This struct is public, so callers can
    /// also set or clear the flags directly.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool itemList;
    }
  }

  /// <summary>
  /// Reply struct for SendCheatItem. It carries only an optional Hwal2Exception in field ID 1.
  /// </summary>
  public class SendCheatItem_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct)
            {
              // A new exception object is created and filled from the stream, replacing any
              // earlier value.
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatItem_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      // The exception is written only when it was both assigned and non-null. Assigning null sets
      // the flag, but nothing is emitted.
      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Returns boxed int 0 as the default success value. These calls have no return field.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// There is no success field to return, so the result is null. Callers inspect Ex to learn
    /// whether the call failed.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }
  }


  /// <summary>
  /// Holds the arguments of a SendCheatGoods call: a single CheatGoods struct under field ID 1.
  /// </summary>
  public class SendCheatGoods_args : TBase, TAbstractBase
  {
    private CheatGoods _goods;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 that is not a struct is skipped, leaving Goods untouched.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each read allocates a new CheatGoods, so the object is never shared with whatever
              // Goods held before.
              Goods = new CheatGoods();
              Goods.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatGoods_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // As with ItemList, this requires both a non-null value and the Isset flag, because the
      // setter marks the field as set even for null.
      if (Goods != null && __isset.goods) {
        field.Name = "goods";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Goods.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public CheatGoods Goods {
      get {
        return _goods;
      }
      set {
        __isset.goods = true;
        this._goods = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool goods;
    }
  }

  /// <summary>
  /// Reply struct for SendCheatGoods. Its layout and handling are the same as the SendCheatItem
  /// result.
  /// </summary>
  public class SendCheatGoods_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct)
            {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatGoods_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      // Writes nothing but the Stop field unless an exception was assigned and is non-null.
      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Returns boxed int 0 as the default success value.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Returns null because there is no success payload.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }
  }


  /// <summary>
  /// Holds the arguments of a SendCheatArenaPoint call: one 32-bit integer under field ID 1.
  /// </summary>
  public class SendCheatArenaPoint_args : TBase, TAbstractBase
  {
    /// <summary>
    /// Defaults to 0. An int cannot be null, so the Isset flag alone decides whether this value is
    /// sent.
    /// </summary>
    private int _arenaPoint;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Only an I32-typed field 1 is accepted. Other types are skipped, and the flag stays
            // as it was.
            if (field.Type == Thrift.Protocol.TType.I32) {
              ArenaPoint = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatArenaPoint_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Only the flag is checked here. An explicit ArenaPoint of 0 is still written, while an
      // unassigned 0 is left off the wire.
      if (__isset.arenaPoint) {
        field.Name = "arenaPoint";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ArenaPoint);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public int ArenaPoint {
      get {
        return _arenaPoint;
      }
      set {
        __isset.arenaPoint = true;
        this._arenaPoint = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool arenaPoint;
    }
  }

  /// <summary>
  /// Reply struct for SendCheatArenaPoint. It carries only the optional Hwal2Exception.
  /// </summary>
  public class SendCheatArenaPoint_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct)
            {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatArenaPoint_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      // Writes the exception only when it was assigned and is non-null.
      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Returns boxed int 0 as the default success value.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Returns null because there is no success payload.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }
  }


  /// <summary>
  /// Holds the arguments of a SendCheatChangeLevel call: one 32-bit level value under field ID 1.
  /// </summary>
  public class SendCheatChangeLevel_args : TBase, TAbstractBase
  {
    private int _level;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 of any other type is skipped, so Level and its flag are left unchanged.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatChangeLevel_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Gated on the flag alone, as with ArenaPoint. Assigning Level = 0 sends 0, and never
      // assigning it sends no field at all.
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The setter marks the field as set. Reading a valid field 1 in Read also goes through this
    /// setter.
    /// </summary>
    public int Level {
      get {
        return _level;
      }
      set {
        __isset.level = true;
        this._level = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool level;
    }
  }

  /// <summary>
  /// Reply struct for SendCheatChangeLevel. It carries only the optional Hwal2Exception.
  /// </summary>
  public class SendCheatChangeLevel_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct)
            {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatChangeLevel_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      // Emits the exception only when it was assigned and is non-null.
      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Returns boxed int 0 as the default success value.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Returns null because there is no success payload.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }
  }


  /// <summary>
  /// Argument struct for SendCheatOpenStage. It declares no fields, so it carries nothing but the
  /// struct framing.
  /// </summary>
  public class SendCheatOpenStage_args : TBase, TAbstractBase
  {

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // With no known IDs, every incoming field is skipped. A sender that adds fields can
          // still be read without error.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes an empty struct: just the begin marker, the Stop field and the end marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCheatOpenStage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  public partial class SendCheatOpenStage_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    /// <summary>
    /// Stays null until Read decodes an exception or Ex is assigned.
    /// </summary>
    private Hwal2Exception _ex;

    /// <summary>
    /// Decodes the optional exception in field ID 1 and skips all other fields. This follows the
    /// same loop as the other result structs.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct)
            {
              // Any previously held exception is replaced by the newly decoded one.
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Assigning through this setter marks the exception as set, even when the value is null.
    /// </summary>
    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Returns boxed int 0 as the default success value.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Returns null because SendCheatOpenStage returns no value.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }


    /// <summary>
    /// Flags which fields were assigned. The Ex setter turns on its ex flag.
    /// </summary>
    public Isset __isset;
  }

}
