/*
 * Implements both ends of one Thrift call, FacebookAuthenticate, which sends a token string and
 * returns nothing unless it fails. On the calling side, Client writes a Call message holding a
 * FacebookAuthenticate_args struct and flushes it. It then reads a FacebookAuthenticate_result
 * from the input protocol and rethrows any Hwal2Exception it carries. On the serving side,
 * Processor reads the same args, invokes an Iface implementation and writes the result struct back
 * as a Reply. Both sides share the two struct classes, which record which fields were set in an
 * Isset flag struct.
 */
using System;
using System.Text;
using Thrift.Protocol;

public class AuthFacebookRpc {
  /// <summary>
  /// A request must be sent and its reply read before the next call starts, because
  /// recv_FacebookAuthenticate simply reads the next message from iprot_.
  /// </summary>
  public class Client : System.IDisposable, Iface {
    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    protected int seqid_;

    #region " IDisposable Support "
    private bool _IsDisposed;

    // IDisposable
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          if (iprot_ != null) {
        ((System.IDisposable)iprot_).Dispose();
      }
          if (oprot_ != null) {
        ((System.IDisposable)oprot_).Dispose();
      }
        }
      }
      _IsDisposed = true;
    }
    #endregion

    public Thrift.Protocol.TProtocol InputProtocol {
      get {
        return iprot_;
      }
    }

    public Thrift.Protocol.TProtocol OutputProtocol {
      get {
        return oprot_;
      }
    }
    
    
    /// <summary>
    /// Uses one protocol for both directions, so requests and replies share one transport.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
    {
    }
    
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      iprot_ = iprot;
      oprot_ = oprot;
    }
    
    
    public void Dispose() {
      Dispose(true);
    }
    
    public System.IAsyncResult Begin_FacebookAuthenticate(System.AsyncCallback callback, object state, string token)
    {
      return send_FacebookAuthenticate(callback, state, token);
    }

    /// <summary>
    /// Needs the IAsyncResult from Begin_FacebookAuthenticate: EndFlush completes the send, then
    /// recv_FacebookAuthenticate blocks reading the reply and throws if the server reported a
    /// failure.
    /// </summary>
    public void End_FacebookAuthenticate(System.IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_FacebookAuthenticate();
    }

    /// <summary>
    /// Ends the flush straight after starting it, so this returns only after the reply has been
    /// read.
    /// </summary>
    public void FacebookAuthenticate(string token)
    {
      var asyncResult = Begin_FacebookAuthenticate(null, null, token);
      End_FacebookAuthenticate(asyncResult);
    }

    /// <summary>
    /// resultCallback receives null on success, or the exception from sending or receiving. The
    /// callbacked flag stops a second call: the outer catch reports an error here only if
    /// Begin_FacebookAuthenticate threw before the flush callback ran.
    /// </summary>
    public void FacebookAuthenticate(string token, System.Action<System.Exception> resultCallback)
    {
      bool callbacked = false;
      System.Exception resultException = null;
      try
      {
        Begin_FacebookAuthenticate(ar=>
          {
            callbacked = true;
            try
            {
              End_FacebookAuthenticate(ar);
            }
            catch(System.Exception e)
            {
              resultException = e;
            }
            resultCallback(resultException);
          }, 
          null, token);
      }
      catch(System.Exception e)
      {
        resultException = e;
      }
      if(resultException != null && !callbacked)
        resultCallback(resultException);
    }

    /// <summary>
    /// Writes the whole request into the output protocol before flushing it; the token goes in
    /// field 1 and the message carries seqid_ as it stands.
    /// </summary>
    public System.IAsyncResult send_FacebookAuthenticate(System.AsyncCallback callback, object state, string token)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("FacebookAuthenticate", Thrift.Protocol.TMessageType.Call, seqid_));
      var args = new FacebookAuthenticate_args();
      args.Token = token;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A message of type Exception is decoded as a TApplicationException and thrown once the
    /// message is closed. A Reply whose result has its es flag set throws that Hwal2Exception. A
    /// reply with no field set returns normally.
    /// </summary>
    public void recv_FacebookAuthenticate()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      FacebookAuthenticate_result result = new FacebookAuthenticate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.es) {
        throw result.Es;
      }
      return;
    }

  }
  /// <summary>
  /// Dispatches incoming calls by message name through processMap_, which the constructor fills
  /// with the one FacebookAuthenticate handler.
  /// </summary>
  public class Processor : Thrift.TProcessor {
    public Processor(Iface iface)
    {
      iface_ = iface;
      processMap_["FacebookAuthenticate"] = FacebookAuthenticate_Process;
    }

    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    private Iface iface_;
    protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles one message per call. For an unknown name it skips the argument struct so the stream
    /// stays aligned, then sends an UnknownMethod exception under the caller's seqid. Returns false
    /// only on an IOException; other exceptions escape to the caller.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      }
      catch (System.IO.IOException)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// A Hwal2Exception from the handler becomes the result field sent to the client. Any other
    /// exception leaves this method before a reply is written. The reply echoes the request's
    /// seqid.
    /// </summary>
    public void FacebookAuthenticate_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new FacebookAuthenticate_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      FacebookAuthenticate_result result = new FacebookAuthenticate_result();
      try {
        iface_.FacebookAuthenticate(args.Token);
      } catch (Hwal2Exception es) {
        result.Es = es;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("FacebookAuthenticate", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  [Serializable]
  public class FacebookAuthenticate_args : Thrift.Protocol.TBase
  {
    string _token;

    public string Token
    {
      get
      {
        return _token;
      }
      set
      {
        __isset.token = true;
        this._token = value;
      }
    }

    public FacebookAuthenticate_args() {
    }

    /// <summary>
    /// Reads fields until Stop. Field 1 becomes the token only if it arrives as a string. Wrong
    /// types and unknown ids are skipped, which leaves Token null and its flag false.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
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
      TStruct struc = new TStruct("FacebookAuthenticate_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Writes the token only if it was assigned through the property and is not null; assigning
      // null sets the flag but sends no field.
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FacebookAuthenticate_args(");
      bool __first = true;
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public Isset __isset;
    public struct Isset {
      public bool token;
    }
  }


  [Serializable]
  public class FacebookAuthenticate_result : Thrift.Protocol.TBase
  {
    Hwal2Exception _es;

    public Hwal2Exception Es
    {
      get
      {
        return _es;
      }
      set
      {
        __isset.es = true;
        this._es = value;
      }
    }

    public FacebookAuthenticate_result() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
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
            // A struct in field 1 creates a new Hwal2Exception and fills it from the stream.
            // Assigning it through Es sets __isset.es, which recv_FacebookAuthenticate tests.
            if (field.Type == TType.Struct) {
              Es = new Hwal2Exception();
              Es.Read(iprot);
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
      TStruct struc = new TStruct("FacebookAuthenticate_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Es is sent only when its flag is set and it is not null; a result with no field tells
      // recv_FacebookAuthenticate the call succeeded.
      if (this.__isset.es) {
        if (Es != null) {
          field.Name = "Es";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Es.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FacebookAuthenticate_result(");
      bool __first = true;
      if (Es != null && __isset.es) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Es: ");
        __sb.Append(Es== null ? "<default(Hwal2Exception)>" : Es.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public Isset __isset;
    public struct Isset {
      public bool es;
    }
  }

  /// <summary>
  /// Server-side contract: an implementation reports an expected failure by throwing
  /// Hwal2Exception, which FacebookAuthenticate_Process forwards to the client.
  /// </summary>
  public interface Iface {
    void FacebookAuthenticate(string token);
  }

}
