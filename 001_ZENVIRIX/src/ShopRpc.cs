using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Client, server dispatcher and wire structs for the shop calls. Each call goes out as a Call
/// message named after the method. Its arguments travel in a *_args struct. The reply is a *_result
/// struct that carries either Success or a Hwal2Exception.
/// </summary>
public class ShopRpc {
  /// <summary>
  /// Operations shared by the client and by the server-side implementation that Processor
  /// dispatches to.
  /// </summary>
  public interface Iface {
    ShopResult Buy(int shopItemId);
    List<vt_PlayerFreeGacha> GetFreeGachaList();
    ShopDisplayResult ProductDisplays();
    void TableApproach(int TabId);
    ShopTable TableRefresh(int TabId);
    bool HaveNotBought(int tabID, int startDate, bool isTabDetected);
  }

  /// <summary>
  /// Client stub over an input and an output protocol. Calls share those streams and seqid_, so one
  /// client serves one call at a time.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// The same protocol object is used for both reading and writing.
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
    /// Disposes both protocols once; later calls do nothing because _IsDisposed is set. With the
    /// single-protocol constructor both fields hold the same object, so that object gets Dispose
    /// called twice in this one pass.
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

    public IAsyncResult Begin_Buy(AsyncCallback callback, object state, int shopItemId)
    {
      return send_Buy(callback, state, shopItemId);
    }

    public Buy_result End_Buy(IAsyncResult asyncResult)
    {
      // Completes the flush begun by send_Buy before the reply is read. The request is fully on
      // the wire by the time recv_Buy blocks on iprot_.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Buy();
    }

    public ShopResult Buy(int shopItemId)
    {
      // Send and receive run back to back on the calling thread. A Hwal2Exception or
      // TApplicationException from the server surfaces here as a thrown exception.
      var asyncResult = Begin_Buy(null, null, shopItemId);
      return End_Buy(asyncResult).Success;
    }

    public void Buy(int shopItemId, Action<ShopResult, Exception> resultCallback)
    {
      // callbacked guards the fallback after the try block. Once the completion lambda has run, it
      // has already delivered the outcome. The fallback then reports only failures raised before
      // the lambda ran, such as an exception out of send_Buy.
      var callbacked = false;
      Buy_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered before anything is sent and is keyed by the result
        // type.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Buy_result));
        }
        
        Begin_Buy(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_Buy(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The hook gets the raw Buy_result, null on failure, plus the exception, and it runs
            // before the caller's callback.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Buy_result), result, false, resultException);
            }
          
            // On failure result stays null, so the callback receives a null ShopResult together
            // with the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, shopItemId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Runs only if sending failed before the completion lambda could deliver anything.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_Buy(AsyncCallback callback, object state, int shopItemId)
    {
      oprot_.WriteMessageBegin(new TMessage("Buy", TMessageType.Call, seqid_));
      Buy_args args = new Buy_args();
      // Setting the property also flags the field, so Write sends it even when shopItemId is 0.
      args.ShopItemId = shopItemId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Buy_result recv_Buy()
    {
      // Replies are matched to calls by order alone; neither the message name nor the sequence id
      // is compared. Only one call may be in flight per client, and iprot_ must carry nothing but
      // these replies.
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        // The whole exception is read and the message closed before throwing, so the next reply
        // starts on a message boundary.
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Buy_result result = new Buy_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before Ex, so a reply carrying both returns normally and the exception
      // is dropped. A reply with neither is reported as MissingResult.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Buy failed: unknown result");
    }

    public IAsyncResult Begin_GetFreeGachaList(AsyncCallback callback, object state)
    {
      return send_GetFreeGachaList(callback, state);
    }

    public GetFreeGachaList_result End_GetFreeGachaList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetFreeGachaList();
    }

    public List<vt_PlayerFreeGacha> GetFreeGachaList()
    {
      var asyncResult = Begin_GetFreeGachaList(null, null);
      return End_GetFreeGachaList(asyncResult).Success;
    }

    /// <summary>
    /// Same delivery rules as the callback form of Buy: one callback per call, with a null list
    /// when the call fails.
    /// </summary>
    public void GetFreeGachaList(Action<List<vt_PlayerFreeGacha>, Exception> resultCallback)
    {
      var callbacked = false;
      GetFreeGachaList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetFreeGachaList_result));
        }
        
        Begin_GetFreeGachaList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetFreeGachaList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetFreeGachaList_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_GetFreeGachaList(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetFreeGachaList", TMessageType.Call, seqid_));
      GetFreeGachaList_args args = new GetFreeGachaList_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetFreeGachaList_result recv_GetFreeGachaList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetFreeGachaList_result result = new GetFreeGachaList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetFreeGachaList failed: unknown result");
    }

    public IAsyncResult Begin_ProductDisplays(AsyncCallback callback, object state)
    {
      return send_ProductDisplays(callback, state);
    }

    public ProductDisplays_result End_ProductDisplays(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_ProductDisplays();
    }

    public ShopDisplayResult ProductDisplays()
    {
      var asyncResult = Begin_ProductDisplays(null, null);
      return End_ProductDisplays(asyncResult).Success;
    }

    /// <summary>
    /// Same delivery rules as the callback form of Buy: one callback per call, with a null
    /// ShopDisplayResult when the call fails.
    /// </summary>
    public void ProductDisplays(Action<ShopDisplayResult, Exception> resultCallback)
    {
      var callbacked = false;
      ProductDisplays_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(ProductDisplays_result));
        }
        
        Begin_ProductDisplays(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_ProductDisplays(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(ProductDisplays_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_ProductDisplays(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("ProductDisplays", TMessageType.Call, seqid_));
      ProductDisplays_args args = new ProductDisplays_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public ProductDisplays_result recv_ProductDisplays()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ProductDisplays_result result = new ProductDisplays_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ProductDisplays failed: unknown result");
    }

    public IAsyncResult Begin_TableApproach(AsyncCallback callback, object state, int TabId)
    {
      return send_TableApproach(callback, state, TabId);
    }

    public TableApproach_result End_TableApproach(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_TableApproach();
    }

    public void TableApproach(int TabId)
    {
      var asyncResult = Begin_TableApproach(null, null, TabId);
      End_TableApproach(asyncResult);
    }

    /// <summary>
    /// The callback receives only the exception, which is null when the call succeeds.
    /// </summary>
    public void TableApproach(int TabId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      TableApproach_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(TableApproach_result));
        }
        
        Begin_TableApproach(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_TableApproach(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // This is the only hook call that passes true, and TableApproach is the only call
              // here with no return value.
              this.returnHooker_.OnRecvResponseHooked(typeof(TableApproach_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, TabId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_TableApproach(AsyncCallback callback, object state, int TabId)
    {
      oprot_.WriteMessageBegin(new TMessage("TableApproach", TMessageType.Call, seqid_));
      TableApproach_args args = new TableApproach_args();
      args.TabId = TabId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public TableApproach_result recv_TableApproach()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      TableApproach_result result = new TableApproach_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // TableApproach has no return value. A reply without Ex therefore counts as success, and the
      // empty result is returned.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_TableRefresh(AsyncCallback callback, object state, int TabId)
    {
      return send_TableRefresh(callback, state, TabId);
    }

    public TableRefresh_result End_TableRefresh(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_TableRefresh();
    }

    public ShopTable TableRefresh(int TabId)
    {
      var asyncResult = Begin_TableRefresh(null, null, TabId);
      return End_TableRefresh(asyncResult).Success;
    }

    /// <summary>
    /// Same delivery rules as the callback form of Buy: one callback per call, with a null
    /// ShopTable when the call fails.
    /// </summary>
    public void TableRefresh(int TabId, Action<ShopTable, Exception> resultCallback)
    {
      var callbacked = false;
      TableRefresh_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(TableRefresh_result));
        }
        
        Begin_TableRefresh(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_TableRefresh(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(TableRefresh_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, TabId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_TableRefresh(AsyncCallback callback, object state, int TabId)
    {
      oprot_.WriteMessageBegin(new TMessage("TableRefresh", TMessageType.Call, seqid_));
      TableRefresh_args args = new TableRefresh_args();
      args.TabId = TabId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public TableRefresh_result recv_TableRefresh()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      TableRefresh_result result = new TableRefresh_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "TableRefresh failed: unknown result");
    }

    public IAsyncResult Begin_HaveNotBought(AsyncCallback callback, object state, int tabID, int startDate, bool isTabDetected)
    {
      return send_HaveNotBought(callback, state, tabID, startDate, isTabDetected);
    }

    public HaveNotBought_result End_HaveNotBought(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_HaveNotBought();
    }

    public bool HaveNotBought(int tabID, int startDate, bool isTabDetected)
    {
      var asyncResult = Begin_HaveNotBought(null, null, tabID, startDate, isTabDetected);
      return End_HaveNotBought(asyncResult).Success;
    }

    public void HaveNotBought(int tabID, int startDate, bool isTabDetected, Action<bool, Exception> resultCallback)
    {
      var callbacked = false;
      HaveNotBought_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(HaveNotBought_result));
        }
        
        Begin_HaveNotBought(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_HaveNotBought(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(HaveNotBought_result), result, false, resultException);
            }
          
            // A bool cannot be null, so a failed call reports false alongside the exception.
            // Callers must check the exception before trusting a false.
            resultCallback(result == null ? default(bool) : result.Success, resultException);
            return;
          }, 
          null, tabID, startDate, isTabDetected);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_HaveNotBought(AsyncCallback callback, object state, int tabID, int startDate, bool isTabDetected)
    {
      oprot_.WriteMessageBegin(new TMessage("HaveNotBought", TMessageType.Call, seqid_));
      HaveNotBought_args args = new HaveNotBought_args();
      // All three properties are set, so all three fields are always sent, zero and false values
      // included.
      args.TabID = tabID;
      args.StartDate = startDate;
      args.IsTabDetected = isTabDetected;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public HaveNotBought_result recv_HaveNotBought()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      HaveNotBought_result result = new HaveNotBought_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "HaveNotBought failed: unknown result");
    }

  }
  /// <summary>
  /// Server side: decodes a call, runs it on the Iface implementation and writes the reply to
  /// oprot.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// Dispatch is by the exact method name carried in TMessage. A method added to Iface also needs
    /// an entry here, or calls to it get UnknownMethod.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["Buy"] = Buy_Process;
      processMap_["GetFreeGachaList"] = GetFreeGachaList_Process;
      processMap_["ProductDisplays"] = ProductDisplays_Process;
      processMap_["TableApproach"] = TableApproach_Process;
      processMap_["TableRefresh"] = TableRefresh_Process;
      processMap_["HaveNotBought"] = HaveNotBought_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Reads only the message header; the matching ProcessFunction reads the arguments and writes
    /// the reply. IOException is the only path that returns false. Any other exception propagates
    /// to the caller with no reply written.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // For an unknown method the arguments are skipped as one struct so the input stays
          // aligned. The client then gets an UnknownMethod exception under its own sequence id,
          // and returning true keeps the connection serving.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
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

    public void Buy_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Buy_args args = new Buy_args();
      // Arguments and the message end are consumed before the handler runs, so the input sits at
      // the next message whatever the handler does.
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Buy_result result = new Buy_result();
      try {
        // The hook sees the decoded arguments before the handler runs. A Hwal2Exception from
        // either the hook or the handler goes back to the client in result.Ex. Any other exception
        // leaves this method before a reply is written.
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Buy(args.ShopItemId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply carries the caller's seqid back unchanged.
      oprot.WriteMessageBegin(new TMessage("Buy", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetFreeGachaList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetFreeGachaList_args args = new GetFreeGachaList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetFreeGachaList_result result = new GetFreeGachaList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetFreeGachaList();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetFreeGachaList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void ProductDisplays_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ProductDisplays_args args = new ProductDisplays_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ProductDisplays_result result = new ProductDisplays_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.ProductDisplays();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ProductDisplays", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void TableApproach_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      TableApproach_args args = new TableApproach_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      TableApproach_result result = new TableApproach_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Nothing is stored on success; a result with no fields set is the success reply.
        iface_.TableApproach(args.TabId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("TableApproach", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void TableRefresh_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      TableRefresh_args args = new TableRefresh_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      TableRefresh_result result = new TableRefresh_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.TableRefresh(args.TabId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("TableRefresh", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void HaveNotBought_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      HaveNotBought_args args = new HaveNotBought_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      HaveNotBought_result result = new HaveNotBought_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // The three arguments are passed as decoded. Any of them absent on the wire arrives as 0
        // or false.
        result.Success = iface_.HaveNotBought(args.TabID, args.StartDate, args.IsTabDetected);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("HaveNotBought", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Arguments of Buy. Field ID 1 must match the peer's definition.
  /// </summary>
  [Serializable]
  public class Buy_args : TBase
  {
    private int _shopItemId;

    public int ShopItemId
    {
      get
      {
        return _shopItemId;
      }
      set
      {
        // Write is decided by the flag, not the value, so a freshly constructed Buy_args sends no
        // shopItemId at all.
        __isset.shopItemId = true;
        this._shopItemId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool shopItemId;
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
            // A field with the expected ID but another wire type is skipped rather than treated as
            // an error. Unknown IDs are skipped as well, so Read tolerates peers with extra or
            // different fields. An absent field leaves the property at 0 with its flag unset.
            if (field.Type == TType.I32) {
              ShopItemId = iprot.ReadI32();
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
      TStruct struc = new TStruct("Buy_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.shopItemId) {
        field.Name = "shopItemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShopItemId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of Buy: the ShopResult in field 1 or a Hwal2Exception in field 2.
  /// </summary>
  [Serializable]
  public class Buy_result : TBase, IPacketResponseGetter
  {
    private ShopResult _success;
    private Hwal2Exception _ex;

    public ShopResult Success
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
    /// Value reported when no result exists. It is null because ShopResult is a reference type.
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
              Success = new ShopResult();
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
      TStruct struc = new TStruct("Buy_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // At most one field is written, and Success wins over Ex when both flags are set. If success
      // is flagged but Success is null, neither field goes out, and the receiving recv_Buy throws
      // MissingResult.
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
  /// Empty arguments. Read still skips any fields it receives, so extra arguments from a peer are
  /// ignored.
  /// </summary>
  [Serializable]
  public class GetFreeGachaList_args : TBase
  {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetFreeGachaList_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of GetFreeGachaList: a list in field 1 or a Hwal2Exception in field 2.
  /// </summary>
  [Serializable]
  public class GetFreeGachaList_result : TBase, IPacketResponseGetter
  {
    private List<vt_PlayerFreeGacha> _success;
    private Hwal2Exception _ex;

    public List<vt_PlayerFreeGacha> Success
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
            if (field.Type == TType.List) {
              {
                // Each read replaces Success with a new list rather than appending to an earlier
                // one.
                Success = new List<vt_PlayerFreeGacha>();
                TList _list1 = iprot.ReadListBegin();
                // The count comes from the list header. A count of 0 leaves Success as an empty
                // list, not null.
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  vt_PlayerFreeGacha _elem1;
                  // Each element travels as a length-prefixed binary blob made by
                  // ThriftSerialization.Serializer, not as a nested Thrift struct. ReadBinary is
                  // used whatever element type the list header declares, so both ends must encode
                  // vt_PlayerFreeGacha this same way.
                  _elem1 = ThriftSerialization.Serializer.Deserialize<vt_PlayerFreeGacha>(iprot.ReadBinary());
                  Success.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("GetFreeGachaList_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The header announces Struct elements, yet each element below goes out through
            // WriteBinary. Read depends on that pairing and ignores the declared element type.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vt_PlayerFreeGacha _iter2 in Success)
            {
              oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
            }
            oprot.WriteListEnd();
          }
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
  /// Empty arguments. Any fields received are skipped.
  /// </summary>
  [Serializable]
  public class ProductDisplays_args : TBase
  {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ProductDisplays_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of ProductDisplays: a ShopDisplayResult in field 1 or a Hwal2Exception in field 2.
  /// </summary>
  [Serializable]
  public class ProductDisplays_result : TBase, IPacketResponseGetter
  {
    private ShopDisplayResult _success;
    private Hwal2Exception _ex;

    public ShopDisplayResult Success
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
              Success = new ShopDisplayResult();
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
      TStruct struc = new TStruct("ProductDisplays_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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
  /// Arguments of TableApproach. The flag on TabId decides whether field 1 is sent.
  /// </summary>
  [Serializable]
  public class TableApproach_args : TBase
  {
    private int _TabId;

    public int TabId
    {
      get
      {
        return _TabId;
      }
      set
      {
        __isset.TabId = true;
        this._TabId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool TabId;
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
              TabId = iprot.ReadI32();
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
      TStruct struc = new TStruct("TableApproach_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.TabId) {
        field.Name = "TabId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TabId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of TableApproach. Its only field is the optional exception, and an empty struct means
  /// success.
  /// </summary>
  [Serializable]
  public class TableApproach_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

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
      public bool ex;
    }

    /// <summary>
    /// There is no success type for this call, so a boxed int 0 is returned here.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null, since this reply carries no value.
    /// </summary>
    public object GetSuccess()
    {
      return null;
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
          // With no return value, the exception takes field ID 1 here, not 2 as in the other
          // result types. The ID has to match the peer's TableApproach_result.
          case 1:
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
      TStruct struc = new TStruct("TableApproach_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 1;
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
  /// Arguments of TableRefresh. Field ID 1 carries TabId as a 32-bit int.
  /// </summary>
  [Serializable]
  public class TableRefresh_args : TBase
  {
    private int _TabId;

    public int TabId
    {
      get
      {
        return _TabId;
      }
      set
      {
        __isset.TabId = true;
        this._TabId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool TabId;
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
              TabId = iprot.ReadI32();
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
      TStruct struc = new TStruct("TableRefresh_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.TabId) {
        field.Name = "TabId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TabId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of TableRefresh: a ShopTable in field 1 or a Hwal2Exception in field 2.
  /// </summary>
  [Serializable]
  public class TableRefresh_result : TBase, IPacketResponseGetter
  {
    private ShopTable _success;
    private Hwal2Exception _ex;

    public ShopTable Success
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
              Success = new ShopTable();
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
      TStruct struc = new TStruct("TableRefresh_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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
  /// Arguments of HaveNotBought. IDs 1 to 3 must match the peer. Each field is flagged on its own,
  /// so any of them may be absent and stay at its default.
  /// </summary>
  [Serializable]
  public class HaveNotBought_args : TBase
  {
    private int _tabID;
    private int _startDate;
    private bool _isTabDetected;

    public int TabID
    {
      get
      {
        return _tabID;
      }
      set
      {
        __isset.tabID = true;
        this._tabID = value;
      }
    }

    public int StartDate
    {
      get
      {
        return _startDate;
      }
      set
      {
        __isset.startDate = true;
        this._startDate = value;
      }
    }

    public bool IsTabDetected
    {
      get
      {
        return _isTabDetected;
      }
      set
      {
        __isset.isTabDetected = true;
        this._isTabDetected = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool tabID;
      public bool startDate;
      public bool isTabDetected;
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
          // Each case reads its field only when the wire type matches. Otherwise the field is
          // skipped, leaving that argument unflagged.
          case 1:
            if (field.Type == TType.I32) {
              TabID = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              StartDate = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              IsTabDetected = iprot.ReadBool();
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
      TStruct struc = new TStruct("HaveNotBought_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.tabID) {
        field.Name = "tabID";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TabID);
        oprot.WriteFieldEnd();
      }
      if (__isset.startDate) {
        field.Name = "startDate";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartDate);
        oprot.WriteFieldEnd();
      }
      if (__isset.isTabDetected) {
        field.Name = "isTabDetected";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsTabDetected);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of HaveNotBought: a bool in field 1 or a Hwal2Exception in field 2.
  /// </summary>
  [Serializable]
  public class HaveNotBought_result : TBase, IPacketResponseGetter
  {
    private bool _success;
    private Hwal2Exception _ex;

    public bool Success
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
    /// false, the default of the bool success type.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(bool);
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
            // A bool read off the wire sets the success flag even when the value is false.
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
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
      TStruct struc = new TStruct("HaveNotBought_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success is a bool, so it is written whenever it is flagged, false included. No null case
      // can drop it.
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      } else if (this.__isset.ex) {
        // Reached only when success is unflagged, so a result with both flags set never sends Ex.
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
