using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Client, server dispatcher, and argument and result structs for the item service. Each call is
/// one Thrift message: the args go out as a Call, and the answer is a Reply holding either Success
/// or Ex.
/// </summary>
public class ItemRpc {
  public interface Iface {
    EnchantResult Enchant(long itemuiid, List<long> itemList);
    EnchantResult EnchantImmediately(long itemuiid);
    EvolutionResult Evolution(long itemuiid, List<long> materialList);
    ItemMixResult Mix(int itemId, int itemCount);
    ItemBreakResult Break(int itemId, int itemCount);
  }

  /// <summary>
  /// recv_* reads the next message on the input protocol without matching its name or sequence id,
  /// so calls on one instance must not overlap.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses one protocol for both directions. The recorder and the replay server are optional.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      this.returnHooker_ = a_hooker;
      this.replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    protected TProtocol iprot_;
    protected TProtocol oprot_;
    protected int seqid_;

    public TProtocol InputProtocol {
      get {
        return iprot_;
      }
    }
    public TProtocol OutputProtocol {
      get {
        return oprot_;
      }
    }

    #region " IDisposable Support "
    private bool _IsDisposed;

    // IDisposable
    public void Dispose() {
      Dispose(true);
    }

    /// <summary>
    /// With the one-protocol constructor, iprot_ and oprot_ are the same object, so Dispose is
    /// called on it twice. The flag is set even when disposing is false, so any later call does
    /// nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          if (iprot_ != null) {
            ((IDisposable)iprot_).Dispose();
          }
          if (oprot_ != null) {
            ((IDisposable)oprot_).Dispose();
          }
        }
      }
      _IsDisposed = true;
    }
    #endregion

    public IAsyncResult Begin_Enchant(AsyncCallback callback, object state, long itemuiid, List<long> itemList)
    {
      return send_Enchant(callback, state, itemuiid, itemList);
    }

    /// <summary>
    /// Completes the flush of the request, then blocks while reading the reply. Exceptions from
    /// recv_Enchant propagate to the caller.
    /// </summary>
    public Enchant_result End_Enchant(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Enchant();
    }

    /// <summary>
    /// Blocking form: sends with no callback and reads the reply on the calling thread. It throws
    /// Hwal2Exception when the server reported one, and TApplicationException for protocol-level
    /// errors.
    /// </summary>
    public EnchantResult Enchant(long itemuiid, List<long> itemList)
    {
      var asyncResult = Begin_Enchant(null, null, itemuiid, itemList);
      return End_Enchant(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback receives the Success value or an exception, and callbacked
    /// makes it run once. On completion it runs inside the flush callback. If sending threw before
    /// that callback ran, it runs below instead.
    /// </summary>
    public void Enchant(long itemuiid, List<long> itemList, Action<EnchantResult, Exception> resultCallback)
    {
      var callbacked = false;
      Enchant_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered before the request is written.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Enchant_result));
        }
        
        Begin_Enchant(
          (ar) => {
            callbacked = true;
            try
            {
              // Errors here, including a Hwal2Exception sent back by the server, go to the
              // callback instead of being thrown.
              result = End_Enchant(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // The recorder sees the whole result object, or null plus the exception, before the
              // caller's callback runs.
              this.returnHooker_.OnRecvResponseHooked(typeof(Enchant_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, itemuiid, itemList);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // This is reached when the send threw synchronously. result is still null then, so the
      // callback gets null and the exception.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Writes the Call message and starts the flush. The returned IAsyncResult is what End_Enchant
    /// needs.
    /// </summary>
    public IAsyncResult send_Enchant(AsyncCallback callback, object state, long itemuiid, List<long> itemList)
    {
      oprot_.WriteMessageBegin(new TMessage("Enchant", TMessageType.Call, seqid_));
      Enchant_args args = new Enchant_args();
      args.Itemuiid = itemuiid;
      args.ItemList = itemList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A server exception message is read to its end before throwing, so the input is left at the
    /// next message boundary.
    /// </summary>
    public Enchant_result recv_Enchant()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Enchant_result result = new Enchant_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked first. If both fields came back, Ex is ignored.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // This is reached when the reply carried neither field, for example when the server handler
      // returned null, which Enchant_result.Write leaves out.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Enchant failed: unknown result");
    }

    public IAsyncResult Begin_EnchantImmediately(AsyncCallback callback, object state, long itemuiid)
    {
      return send_EnchantImmediately(callback, state, itemuiid);
    }

    /// <summary>
    /// Completes the flush, then blocks reading the reply. It follows the same order as
    /// End_Enchant.
    /// </summary>
    public EnchantImmediately_result End_EnchantImmediately(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_EnchantImmediately();
    }

    /// <summary>
    /// Blocking form. It throws Hwal2Exception or TApplicationException just as Enchant does.
    /// </summary>
    public EnchantResult EnchantImmediately(long itemuiid)
    {
      var asyncResult = Begin_EnchantImmediately(null, null, itemuiid);
      return End_EnchantImmediately(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with the same single-callback rule as Enchant, keyed on callbacked.
    /// </summary>
    public void EnchantImmediately(long itemuiid, Action<EnchantResult, Exception> resultCallback)
    {
      var callbacked = false;
      EnchantImmediately_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(EnchantImmediately_result));
        }
        
        Begin_EnchantImmediately(
          (ar) => {
            callbacked = true;
            try
            {
              // Failures here reach resultCallback instead of being thrown.
              result = End_EnchantImmediately(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(EnchantImmediately_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, itemuiid);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Only a synchronous send failure gets here, with result still null.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Sends the one i64 argument. The returned IAsyncResult must be passed to
    /// End_EnchantImmediately.
    /// </summary>
    public IAsyncResult send_EnchantImmediately(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("EnchantImmediately", TMessageType.Call, seqid_));
      EnchantImmediately_args args = new EnchantImmediately_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Checks the reply the same way recv_Enchant does: exception message first, then Success, then
    /// Ex, then MissingResult.
    /// </summary>
    public EnchantImmediately_result recv_EnchantImmediately()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      EnchantImmediately_result result = new EnchantImmediately_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "EnchantImmediately failed: unknown result");
    }

    public IAsyncResult Begin_Evolution(AsyncCallback callback, object state, long itemuiid, List<long> materialList)
    {
      return send_Evolution(callback, state, itemuiid, materialList);
    }

    /// <summary>
    /// Completes the flush, then reads the Evolution reply.
    /// </summary>
    public Evolution_result End_Evolution(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Evolution();
    }

    /// <summary>
    /// Blocking form. Server-side Hwal2Exception is rethrown here.
    /// </summary>
    public EvolutionResult Evolution(long itemuiid, List<long> materialList)
    {
      var asyncResult = Begin_Evolution(null, null, itemuiid, materialList);
      return End_Evolution(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. The callback runs once, with the Success value or an exception.
    /// </summary>
    public void Evolution(long itemuiid, List<long> materialList, Action<EvolutionResult, Exception> resultCallback)
    {
      var callbacked = false;
      Evolution_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Evolution_result));
        }
        
        Begin_Evolution(
          (ar) => {
            callbacked = true;
            try
            {
              // Failures here reach resultCallback instead of being thrown.
              result = End_Evolution(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Evolution_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, itemuiid, materialList);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Only a synchronous send failure gets here.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// MaterialList is sent as given. If it is null, Evolution_args.Write leaves field 2 out.
    /// </summary>
    public IAsyncResult send_Evolution(AsyncCallback callback, object state, long itemuiid, List<long> materialList)
    {
      oprot_.WriteMessageBegin(new TMessage("Evolution", TMessageType.Call, seqid_));
      Evolution_args args = new Evolution_args();
      args.Itemuiid = itemuiid;
      args.MaterialList = materialList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as recv_Enchant. Success wins over Ex, and a reply with neither throws
    /// MissingResult.
    /// </summary>
    public Evolution_result recv_Evolution()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Evolution_result result = new Evolution_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Evolution failed: unknown result");
    }

    public IAsyncResult Begin_Mix(AsyncCallback callback, object state, int itemId, int itemCount)
    {
      return send_Mix(callback, state, itemId, itemCount);
    }

    /// <summary>
    /// Completes the flush, then reads the Mix reply.
    /// </summary>
    public Mix_result End_Mix(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Mix();
    }

    /// <summary>
    /// Blocking form. Server-side Hwal2Exception is rethrown here.
    /// </summary>
    public ItemMixResult Mix(int itemId, int itemCount)
    {
      var asyncResult = Begin_Mix(null, null, itemId, itemCount);
      return End_Mix(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. The callback runs once, with the Success value or an exception.
    /// </summary>
    public void Mix(int itemId, int itemCount, Action<ItemMixResult, Exception> resultCallback)
    {
      var callbacked = false;
      Mix_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Mix_result));
        }
        
        Begin_Mix(
          (ar) => {
            callbacked = true;
            try
            {
              // Failures here reach resultCallback instead of being thrown.
              result = End_Mix(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Mix_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, itemId, itemCount);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Only a synchronous send failure gets here.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Both int arguments go through their setters, so both are always written.
    /// </summary>
    public IAsyncResult send_Mix(AsyncCallback callback, object state, int itemId, int itemCount)
    {
      oprot_.WriteMessageBegin(new TMessage("Mix", TMessageType.Call, seqid_));
      Mix_args args = new Mix_args();
      args.ItemId = itemId;
      args.ItemCount = itemCount;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as recv_Enchant. Success wins over Ex, and a reply with neither throws
    /// MissingResult.
    /// </summary>
    public Mix_result recv_Mix()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Mix_result result = new Mix_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Mix failed: unknown result");
    }

    public IAsyncResult Begin_Break(AsyncCallback callback, object state, int itemId, int itemCount)
    {
      return send_Break(callback, state, itemId, itemCount);
    }

    /// <summary>
    /// Completes the flush, then reads the Break reply.
    /// </summary>
    public Break_result End_Break(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Break();
    }

    /// <summary>
    /// Blocking form. Server-side Hwal2Exception is rethrown here.
    /// </summary>
    public ItemBreakResult Break(int itemId, int itemCount)
    {
      var asyncResult = Begin_Break(null, null, itemId, itemCount);
      return End_Break(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. The callback runs once, with the Success value or an exception.
    /// </summary>
    public void Break(int itemId, int itemCount, Action<ItemBreakResult, Exception> resultCallback)
    {
      var callbacked = false;
      Break_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Break_result));
        }
        
        Begin_Break(
          (ar) => {
            callbacked = true;
            try
            {
              // Failures here reach resultCallback instead of being thrown.
              result = End_Break(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Break_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, itemId, itemCount);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Only a synchronous send failure gets here.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Both int arguments go through their setters, so both are always written.
    /// </summary>
    public IAsyncResult send_Break(AsyncCallback callback, object state, int itemId, int itemCount)
    {
      oprot_.WriteMessageBegin(new TMessage("Break", TMessageType.Call, seqid_));
      Break_args args = new Break_args();
      args.ItemId = itemId;
      args.ItemCount = itemCount;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as recv_Enchant. Success wins over Ex, and a reply with neither throws
    /// MissingResult.
    /// </summary>
    public Break_result recv_Break()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Break_result result = new Break_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Break failed: unknown result");
    }

  }
  /// <summary>
  /// Server-side dispatcher. It maps message names to handlers that read the args, call iface_ and
  /// write a Reply with the request's sequence id.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must match the names the client writes in TMessage exactly. Any other name gets an
      // UnknownMethod reply.
      processMap_["Enchant"] = Enchant_Process;
      processMap_["EnchantImmediately"] = EnchantImmediately_Process;
      processMap_["Evolution"] = Evolution_Process;
      processMap_["Mix"] = Mix_Process;
      processMap_["Break"] = Break_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles one incoming message. It returns false only on IOException. Other exceptions
    /// propagate to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread args struct is skipped so that the next message starts at the right place.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply echoes the request's name and seqid so the client can pair it with its
          // call.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Only Hwal2Exception is caught and sent back in Ex. Any other exception leaves this method
    /// without writing a reply.
    /// </summary>
    public void Enchant_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Enchant_args args = new Enchant_args();
      args.Read(iprot);
      // The request is fully consumed before the handler runs.
      iprot.ReadMessageEnd();
      Enchant_result result = new Enchant_result();
      try {
        if (this.ihook_ != null)
        {
          // The hook runs inside the try and before the handler. A Hwal2Exception from it is
          // returned as Ex, and iface_ is not called.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Assigning Success marks it set even when the handler returns null. Write then emits no
        // field, and the client gets MissingResult.
        result.Success = iface_.Enchant(args.Itemuiid, args.ItemList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Enchant", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as Enchant_Process: read the args, run the hook, call the handler, and reply with
    /// either Success or Ex.
    /// </summary>
    public void EnchantImmediately_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      EnchantImmediately_args args = new EnchantImmediately_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      EnchantImmediately_result result = new EnchantImmediately_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null return produces an empty reply, which the client reports as MissingResult.
        result.Success = iface_.EnchantImmediately(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("EnchantImmediately", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as Enchant_Process. Only Hwal2Exception is turned into a reply.
    /// </summary>
    public void Evolution_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Evolution_args args = new Evolution_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Evolution_result result = new Evolution_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Evolution(args.Itemuiid, args.MaterialList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Evolution", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as Enchant_Process. Only Hwal2Exception is turned into a reply.
    /// </summary>
    public void Mix_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Mix_args args = new Mix_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Mix_result result = new Mix_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Mix(args.ItemId, args.ItemCount);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Mix", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as Enchant_Process. Only Hwal2Exception is turned into a reply.
    /// </summary>
    public void Break_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Break_args args = new Break_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Break_result result = new Break_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Break(args.ItemId, args.ItemCount);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Break", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Args for Enchant: field 1 is an i64 uid and field 2 a list of i64. A field missing on the wire
  /// reads as 0 or null with its isset flag false.
  /// </summary>
  [Serializable]
  public class Enchant_args : TBase
  {
    private long _itemuiid;
    private List<long> _itemList;

    public long Itemuiid
    {
      get
      {
        return _itemuiid;
      }
      set
      {
        __isset.itemuiid = true;
        this._itemuiid = value;
      }
    }

    public List<long> ItemList
    {
      get
      {
        return _itemList;
      }
      set
      {
        __isset.itemList = true;
        this._itemList = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool itemuiid;
      public bool itemList;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Itemuiid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A zero count gives an empty list, not null.
                ItemList = new List<long>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  long _elem1;
                  _elem1 = iprot.ReadI64();
                  ItemList.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Enchant_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Itemuiid is sent only when it was set through the property. A 0 that was never assigned is
      // left out.
      if (__isset.itemuiid) {
        field.Name = "itemuiid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Itemuiid);
        oprot.WriteFieldEnd();
      }
      // A null list is left out even when marked set, and the reader then sees ItemList as null.
      if (ItemList != null && __isset.itemList) {
        field.Name = "itemList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, ItemList.Count));
          foreach (long _iter2 in ItemList)
          {
            oprot.WriteI64(_iter2);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply for Enchant, holding either Success or Ex. GetSuccess exposes the success value as
  /// object for IPacketResponseGetter.
  /// </summary>
  [Serializable]
  public class Enchant_result : TBase, IPacketResponseGetter
  {
    private EnchantResult _success;
    private Hwal2Exception _ex;

    public EnchantResult Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Always null here.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // Success is read inline as a struct, matching Success.Write below. It is not a
              // serializer blob.
              Success = new EnchantResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Enchant_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // At most one field is written, and success takes precedence over ex. If success is marked
      // set but null, the struct carries no fields at all.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Args for EnchantImmediately: a single i64 uid in field 1.
  /// </summary>
  [Serializable]
  public class EnchantImmediately_args : TBase
  {
    private long _itemuiid;

    public long Itemuiid
    {
      get
      {
        return _itemuiid;
      }
      set
      {
        __isset.itemuiid = true;
        this._itemuiid = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Itemuiid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EnchantImmediately_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // This is written only after the setter has run, so a 0 that was never assigned is not sent.
      if (__isset.itemuiid) {
        field.Name = "itemuiid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Itemuiid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply for EnchantImmediately. It shares EnchantResult with Enchant_result and follows the same
  /// either-or layout.
  /// </summary>
  [Serializable]
  public class EnchantImmediately_result : TBase, IPacketResponseGetter
  {
    private EnchantResult _success;
    private Hwal2Exception _ex;

    public EnchantResult Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new EnchantResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EnchantImmediately_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Only one field is written, and success has precedence. A null Success marked as set yields
      // an empty struct.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Args for Evolution: field 1 is an i64 uid and field 2 a list of i64 material ids.
  /// </summary>
  [Serializable]
  public class Evolution_args : TBase
  {
    private long _itemuiid;
    private List<long> _materialList;

    public long Itemuiid
    {
      get
      {
        return _itemuiid;
      }
      set
      {
        __isset.itemuiid = true;
        this._itemuiid = value;
      }
    }

    public List<long> MaterialList
    {
      get
      {
        return _materialList;
      }
      set
      {
        __isset.materialList = true;
        this._materialList = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool itemuiid;
      public bool materialList;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Itemuiid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // The list is replaced on each read of field 2. A zero count gives an empty list.
                MaterialList = new List<long>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  long _elem3;
                  _elem3 = iprot.ReadI64();
                  MaterialList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Evolution_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.itemuiid) {
        field.Name = "itemuiid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Itemuiid);
        oprot.WriteFieldEnd();
      }
      // A null MaterialList is left out even when marked set.
      if (MaterialList != null && __isset.materialList) {
        field.Name = "materialList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, MaterialList.Count));
          foreach (long _iter4 in MaterialList)
          {
            oprot.WriteI64(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply for Evolution, holding either Success or Ex.
  /// </summary>
  [Serializable]
  public class Evolution_result : TBase, IPacketResponseGetter
  {
    private EvolutionResult _success;
    private Hwal2Exception _ex;

    public EvolutionResult Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new EvolutionResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Evolution_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Only one field is written, and success has precedence. A null Success marked as set yields
      // an empty struct.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Args for Mix: two i32 fields. A field missing on the wire reads as 0 with its isset flag
  /// false.
  /// </summary>
  [Serializable]
  public class Mix_args : TBase
  {
    private int _itemId;
    private int _itemCount;

    public int ItemId
    {
      get
      {
        return _itemId;
      }
      set
      {
        __isset.itemId = true;
        this._itemId = value;
      }
    }

    public int ItemCount
    {
      get
      {
        return _itemCount;
      }
      set
      {
        __isset.itemCount = true;
        this._itemCount = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool itemId;
      public bool itemCount;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              ItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ItemCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Mix_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each int is written only when its setter has run. Unassigned zeros are left out.
      if (__isset.itemId) {
        field.Name = "itemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemId);
        oprot.WriteFieldEnd();
      }
      if (__isset.itemCount) {
        field.Name = "itemCount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply for Mix. Success is an ItemMixResult, read and written inline as a struct.
  /// </summary>
  [Serializable]
  public class Mix_result : TBase, IPacketResponseGetter
  {
    private ItemMixResult _success;
    private Hwal2Exception _ex;

    public ItemMixResult Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new ItemMixResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Mix_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Only one field is written, and success has precedence. A null Success marked as set yields
      // an empty struct.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Args for Break: two i32 fields with the same rules as Mix_args.
  /// </summary>
  [Serializable]
  public class Break_args : TBase
  {
    private int _itemId;
    private int _itemCount;

    public int ItemId
    {
      get
      {
        return _itemId;
      }
      set
      {
        __isset.itemId = true;
        this._itemId = value;
      }
    }

    public int ItemCount
    {
      get
      {
        return _itemCount;
      }
      set
      {
        __isset.itemCount = true;
        this._itemCount = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool itemId;
      public bool itemCount;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              ItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ItemCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Break_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each int is written only when its setter has run.
      if (__isset.itemId) {
        field.Name = "itemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemId);
        oprot.WriteFieldEnd();
      }
      if (__isset.itemCount) {
        field.Name = "itemCount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply for Break. Success is an ItemBreakResult, read and written inline as a struct.
  /// </summary>
  [Serializable]
  public class Break_result : TBase, IPacketResponseGetter
  {
    private ItemBreakResult _success;
    private Hwal2Exception _ex;

    public ItemBreakResult Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new ItemBreakResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Break_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Only one field is written, and success has precedence. A null Success marked as set yields
      // an empty struct.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
