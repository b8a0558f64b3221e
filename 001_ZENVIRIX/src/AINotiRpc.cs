/* 자동으로 생성된 코드입니다 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class AINotiRpc {

  public class Client : IDisposable, AINotiRpc.Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;
    public Client (Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null,IPacketReplayServer a_handler = null) : this (prot, prot,a_hooker,a_handler)
    {
    }

    public Client (Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot,IPacketRecorder a_hooker,IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    protected int seqid_;

    public Thrift.Protocol.TProtocol InputProtocol
    {
      get { return iprot_;}
    }
    public Thrift.Protocol.TProtocol OutputProtocol
    {
      get { return oprot_;}
    }


    #region " IDisposable Support "
    private bool _IsDisposed;

    // IDisposable
    public void Dispose()
    {
      Dispose(true);
    }
    

    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        if (disposing)
        {
          if (iprot_ != null)
          {
            ((IDisposable)iprot_).Dispose();
          }
          if (oprot_ != null)
          {
            ((IDisposable)oprot_).Dispose();
          }
        }
      }
      _IsDisposed = true;
    }
    #endregion



    
    public System.IAsyncResult Begin_OnPlaySound(AsyncCallback callback, object state, int soundIndex)
    {
      return send_OnPlaySound(callback, state, soundIndex);
    }

    public void OnPlaySound(int soundIndex)
    {
      System.IAsyncResult asyncResult = Begin_OnPlaySound(null, null, soundIndex);
    }

    public System.IAsyncResult send_OnPlaySound(AsyncCallback callback, object state, int soundIndex)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlaySound", TMessageType.Oneway, seqid_));
      OnPlaySound_args args = new OnPlaySound_args();
      args.SoundIndex = soundIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnPlayBGM(AsyncCallback callback, object state, int bgmIndex)
    {
      return send_OnPlayBGM(callback, state, bgmIndex);
    }

    public void OnPlayBGM(int bgmIndex)
    {
      System.IAsyncResult asyncResult = Begin_OnPlayBGM(null, null, bgmIndex);
    }

    public System.IAsyncResult send_OnPlayBGM(AsyncCallback callback, object state, int bgmIndex)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlayBGM", TMessageType.Oneway, seqid_));
      OnPlayBGM_args args = new OnPlayBGM_args();
      args.BgmIndex = bgmIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public System.IAsyncResult Begin_OnPlaySpeech(AsyncCallback callback, object state, int speechIndex)
    {
      return send_OnPlaySpeech(callback, state, speechIndex);
    }

    public void OnPlaySpeech(int speechIndex)
    {
      System.IAsyncResult asyncResult = Begin_OnPlaySpeech(null, null, speechIndex);
    }

    public System.IAsyncResult send_OnPlaySpeech(AsyncCallback callback, object state, int speechIndex)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlaySpeech", TMessageType.Oneway, seqid_));
      OnPlaySpeech_args args = new OnPlaySpeech_args();
      args.SpeechIndex = speechIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnPlayAnimation(AsyncCallback callback, object state, string animationName)
    {
      return send_OnPlayAnimation(callback, state, animationName);
    }

    public void OnPlayAnimation(string animationName)
    {
      System.IAsyncResult asyncResult = Begin_OnPlayAnimation(null, null, animationName);
    }

    public System.IAsyncResult send_OnPlayAnimation(AsyncCallback callback, object state, string animationName)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlayAnimation", TMessageType.Oneway, seqid_));
      OnPlayAnimation_args args = new OnPlayAnimation_args();
      args.AnimationName = animationName;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnVibrate(AsyncCallback callback, object state, long acctId, int lengthMs)
    {
      return send_OnVibrate(callback, state, acctId, lengthMs);
    }

    public void OnVibrate(long acctId, int lengthMs)
    {
      System.IAsyncResult asyncResult = Begin_OnVibrate(null, null, acctId, lengthMs);
    }

    public System.IAsyncResult send_OnVibrate(AsyncCallback callback, object state, long acctId, int lengthMs)
    {
      oprot_.WriteMessageBegin(new TMessage("OnVibrate", TMessageType.Oneway, seqid_));
      OnVibrate_args args = new OnVibrate_args();
      args.AcctId = acctId;
      args.LengthMs = lengthMs;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnShakeCamera(AsyncCallback callback, object state, long acctId, int patternIndex)
    {
      return send_OnShakeCamera(callback, state, acctId, patternIndex);
    }

    public void OnShakeCamera(long acctId, int patternIndex)
    {
      System.IAsyncResult asyncResult = Begin_OnShakeCamera(null, null, acctId, patternIndex);
    }

    public System.IAsyncResult send_OnShakeCamera(AsyncCallback callback, object state, long acctId, int patternIndex)
    {
      oprot_.WriteMessageBegin(new TMessage("OnShakeCamera", TMessageType.Oneway, seqid_));
      OnShakeCamera_args args = new OnShakeCamera_args();
      args.AcctId = acctId;
      args.PatternIndex = patternIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnPlayHUDEffect(AsyncCallback callback, object state, long acctId, int effectIndex)
    {
      return send_OnPlayHUDEffect(callback, state, acctId, effectIndex);
    }

    public void OnPlayHUDEffect(long acctId, int effectIndex)
    {
      System.IAsyncResult asyncResult = Begin_OnPlayHUDEffect(null, null, acctId, effectIndex);
    }

    public System.IAsyncResult send_OnPlayHUDEffect(AsyncCallback callback, object state, long acctId, int effectIndex)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlayHUDEffect", TMessageType.Oneway, seqid_));
      OnPlayHUDEffect_args args = new OnPlayHUDEffect_args();
      args.AcctId = acctId;
      args.EffectIndex = effectIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnPlayStunAction(AsyncCallback callback, object state, long playerId, int loopSec)
    {
      return send_OnPlayStunAction(callback, state, playerId, loopSec);
    }

    public void OnPlayStunAction(long playerId, int loopSec)
    {
      System.IAsyncResult asyncResult = Begin_OnPlayStunAction(null, null, playerId, loopSec);
    }

    public System.IAsyncResult send_OnPlayStunAction(AsyncCallback callback, object state, long playerId, int loopSec)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlayStunAction", TMessageType.Oneway, seqid_));
      OnPlayStunAction_args args = new OnPlayStunAction_args();
      args.PlayerId = playerId;
      args.LoopSec = loopSec;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnPlayAngryAction(AsyncCallback callback, object state, long playerId)
    {
      return send_OnPlayAngryAction(callback, state, playerId);
    }

    public void OnPlayAngryAction(long playerId)
    {
      System.IAsyncResult asyncResult = Begin_OnPlayAngryAction(null, null, playerId);
    }

    public System.IAsyncResult send_OnPlayAngryAction(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlayAngryAction", TMessageType.Oneway, seqid_));
      OnPlayAngryAction_args args = new OnPlayAngryAction_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnChangeMonsterSpeed(AsyncCallback callback, object state, long playerId, int percent)
    {
      return send_OnChangeMonsterSpeed(callback, state, playerId, percent);
    }

    public void OnChangeMonsterSpeed(long playerId, int percent)
    {
      System.IAsyncResult asyncResult = Begin_OnChangeMonsterSpeed(null, null, playerId, percent);
    }

    public System.IAsyncResult send_OnChangeMonsterSpeed(AsyncCallback callback, object state, long playerId, int percent)
    {
      oprot_.WriteMessageBegin(new TMessage("OnChangeMonsterSpeed", TMessageType.Oneway, seqid_));
      OnChangeMonsterSpeed_args args = new OnChangeMonsterSpeed_args();
      args.PlayerId = playerId;
      args.Percent = percent;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnChangeSkyBox(AsyncCallback callback, object state, int phaseIndex)
    {
      return send_OnChangeSkyBox(callback, state, phaseIndex);
    }

    public void OnChangeSkyBox(int phaseIndex)
    {
      System.IAsyncResult asyncResult = Begin_OnChangeSkyBox(null, null, phaseIndex);
    }

    public System.IAsyncResult send_OnChangeSkyBox(AsyncCallback callback, object state, int phaseIndex)
    {
      oprot_.WriteMessageBegin(new TMessage("OnChangeSkyBox", TMessageType.Oneway, seqid_));
      OnChangeSkyBox_args args = new OnChangeSkyBox_args();
      args.PhaseIndex = phaseIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    public System.IAsyncResult Begin_OnRaidBotRevival(AsyncCallback callback, object state, long playerId, int revivalType)
    {
      return send_OnRaidBotRevival(callback, state, playerId, revivalType);
    }

    public void OnRaidBotRevival(long playerId, int revivalType)
    {
      System.IAsyncResult asyncResult = Begin_OnRaidBotRevival(null, null, playerId, revivalType);
    }

    public System.IAsyncResult send_OnRaidBotRevival(AsyncCallback callback, object state, long playerId, int revivalType)
    {
      oprot_.WriteMessageBegin(new TMessage("OnRaidBotRevival", TMessageType.Oneway, seqid_));
      OnRaidBotRevival_args args = new OnRaidBotRevival_args();
      args.PlayerId = playerId;
      args.RevivalType = revivalType;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }

  public class Processor : TProcessor {
    private AINotiRpc.Iface iface_;
    private IPacketRecorder ihook_;
    public Processor(AINotiRpc.Iface iface,IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["OnPlaySound"] = OnPlaySound_Process;
      processMap_["OnPlayBGM"] = OnPlayBGM_Process;
      processMap_["OnPlaySpeech"] = OnPlaySpeech_Process;
      processMap_["OnPlayAnimation"] = OnPlayAnimation_Process;
      processMap_["OnVibrate"] = OnVibrate_Process;
      processMap_["OnShakeCamera"] = OnShakeCamera_Process;
      processMap_["OnPlayHUDEffect"] = OnPlayHUDEffect_Process;
      processMap_["OnPlayStunAction"] = OnPlayStunAction_Process;
      processMap_["OnPlayAngryAction"] = OnPlayAngryAction_Process;
      processMap_["OnChangeMonsterSpeed"] = OnChangeMonsterSpeed_Process;
      processMap_["OnChangeSkyBox"] = OnChangeSkyBox_Process;
      processMap_["OnRaidBotRevival"] = OnRaidBotRevival_Process;
    }
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          TProtocolUtil.Skip(iprot, TType.Struct); // so that it doesn't mess up the next request
          iprot.ReadMessageEnd(); // so that it doesn't mess up the next request
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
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

    public void OnPlaySound_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnPlaySound_args args = new OnPlaySound_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlaySound(args.SoundIndex);
    }
    public void InvokeBack_OnPlaySound_args (OnPlaySound_args a_arg)
    {
      iface_.OnPlaySound(a_arg.SoundIndex);
    }

    public void OnPlayBGM_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnPlayBGM_args args = new OnPlayBGM_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayBGM(args.BgmIndex);
    }
    public void InvokeBack_OnPlayBGM_args (OnPlayBGM_args a_arg)
    {
      iface_.OnPlayBGM(a_arg.BgmIndex);
    }

    public void OnPlaySpeech_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnPlaySpeech_args args = new OnPlaySpeech_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlaySpeech(args.SpeechIndex);
    }
    public void InvokeBack_OnPlaySpeech_args (OnPlaySpeech_args a_arg)
    {
      iface_.OnPlaySpeech(a_arg.SpeechIndex);
    }

    public void OnPlayAnimation_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnPlayAnimation_args args = new OnPlayAnimation_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayAnimation(args.AnimationName);
    }
    public void InvokeBack_OnPlayAnimation_args (OnPlayAnimation_args a_arg)
    {
      iface_.OnPlayAnimation(a_arg.AnimationName);
    }

    public void OnVibrate_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnVibrate_args args = new OnVibrate_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnVibrate(args.AcctId, args.LengthMs);
    }
    public void InvokeBack_OnVibrate_args (OnVibrate_args a_arg)
    {
      iface_.OnVibrate(a_arg.AcctId, a_arg.LengthMs);
    }

    public void OnShakeCamera_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnShakeCamera_args args = new OnShakeCamera_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnShakeCamera(args.AcctId, args.PatternIndex);
    }
    public void InvokeBack_OnShakeCamera_args (OnShakeCamera_args a_arg)
    {
      iface_.OnShakeCamera(a_arg.AcctId, a_arg.PatternIndex);
    }

    public void OnPlayHUDEffect_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnPlayHUDEffect_args args = new OnPlayHUDEffect_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayHUDEffect(args.AcctId, args.EffectIndex);
    }
    public void InvokeBack_OnPlayHUDEffect_args (OnPlayHUDEffect_args a_arg)
    {
      iface_.OnPlayHUDEffect(a_arg.AcctId, a_arg.EffectIndex);
    }

    public void OnPlayStunAction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnPlayStunAction_args args = new OnPlayStunAction_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayStunAction(args.PlayerId, args.LoopSec);
    }
    public void InvokeBack_OnPlayStunAction_args (OnPlayStunAction_args a_arg)
    {
      iface_.OnPlayStunAction(a_arg.PlayerId, a_arg.LoopSec);
    }

    public void OnPlayAngryAction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnPlayAngryAction_args args = new OnPlayAngryAction_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayAngryAction(args.PlayerId);
    }
    public void InvokeBack_OnPlayAngryAction_args (OnPlayAngryAction_args a_arg)
    {
      iface_.OnPlayAngryAction(a_arg.PlayerId);
    }

    public void OnChangeMonsterSpeed_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnChangeMonsterSpeed_args args = new OnChangeMonsterSpeed_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnChangeMonsterSpeed(args.PlayerId, args.Percent);
    }
    public void InvokeBack_OnChangeMonsterSpeed_args (OnChangeMonsterSpeed_args a_arg)
    {
      iface_.OnChangeMonsterSpeed(a_arg.PlayerId, a_arg.Percent);
    }

    public void OnChangeSkyBox_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnChangeSkyBox_args args = new OnChangeSkyBox_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnChangeSkyBox(args.PhaseIndex);
    }
    public void InvokeBack_OnChangeSkyBox_args (OnChangeSkyBox_args a_arg)
    {
      iface_.OnChangeSkyBox(a_arg.PhaseIndex);
    }

    public void OnRaidBotRevival_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      OnRaidBotRevival_args args = new OnRaidBotRevival_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnRaidBotRevival(args.PlayerId, args.RevivalType);
    }
    public void InvokeBack_OnRaidBotRevival_args (OnRaidBotRevival_args a_arg)
    {
      iface_.OnRaidBotRevival(a_arg.PlayerId, a_arg.RevivalType);
    }

  }


  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnPlaySound_args : TBase, TAbstractBase
  {
    private int _soundIndex;

    public struct Isset {
      public bool soundIndex;
    }
    public Isset __isset;

    public int SoundIndex {
      get { return _soundIndex; }
      set { __isset.soundIndex = true; _soundIndex = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              SoundIndex = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPlaySound_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.soundIndex) {
        field.Name = "soundIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SoundIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnPlayBGM_args : TBase, TAbstractBase
  {
    private int _bgmIndex;

    public struct Isset {
      public bool bgmIndex;
    }
    public Isset __isset;

    public int BgmIndex {
      get { return _bgmIndex; }
      set { __isset.bgmIndex = true; _bgmIndex = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              BgmIndex = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPlayBGM_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.bgmIndex) {
        field.Name = "bgmIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BgmIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnPlaySpeech_args : TBase, TAbstractBase
  {
    private int _speechIndex;

    public struct Isset {
      public bool speechIndex;
    }
    public Isset __isset;

    public int SpeechIndex {
      get { return _speechIndex; }
      set { __isset.speechIndex = true; _speechIndex = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              SpeechIndex = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPlaySpeech_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.speechIndex) {
        field.Name = "speechIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SpeechIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnPlayAnimation_args : TBase, TAbstractBase
  {
    private string _animationName;

    public struct Isset {
      public bool animationName;
    }
    public Isset __isset;

    public string AnimationName {
      get { return _animationName; }
      set { __isset.animationName = true; _animationName = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              AnimationName = iprot.ReadString();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPlayAnimation_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AnimationName != null && __isset.animationName) {
        field.Name = "animationName";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AnimationName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnVibrate_args : TBase, TAbstractBase
  {
    private long _acctId;
    private int _lengthMs;

    public struct Isset {
      public bool acctId;
      public bool lengthMs;
    }
    public Isset __isset;

    public long AcctId {
      get { return _acctId; }
      set { __isset.acctId = true; _acctId = value; }
    }
    /// <summary>
    /// 진동 시간 밀리초단위
    /// </summary>
    public int LengthMs {
      get { return _lengthMs; }
      set { __isset.lengthMs = true; _lengthMs = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              AcctId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              LengthMs = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnVibrate_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.acctId) {
        field.Name = "acctId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AcctId);
        oprot.WriteFieldEnd();
      }
      if (__isset.lengthMs) {
        field.Name = "lengthMs";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LengthMs);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnShakeCamera_args : TBase, TAbstractBase
  {
    private long _acctId;
    private int _patternIndex;

    public struct Isset {
      public bool acctId;
      public bool patternIndex;
    }
    public Isset __isset;

    public long AcctId {
      get { return _acctId; }
      set { __isset.acctId = true; _acctId = value; }
    }
    public int PatternIndex {
      get { return _patternIndex; }
      set { __isset.patternIndex = true; _patternIndex = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              AcctId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PatternIndex = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnShakeCamera_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.acctId) {
        field.Name = "acctId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AcctId);
        oprot.WriteFieldEnd();
      }
      if (__isset.patternIndex) {
        field.Name = "patternIndex";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PatternIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnPlayHUDEffect_args : TBase, TAbstractBase
  {
    private long _acctId;
    private int _effectIndex;

    public struct Isset {
      public bool acctId;
      public bool effectIndex;
    }
    public Isset __isset;

    public long AcctId {
      get { return _acctId; }
      set { __isset.acctId = true; _acctId = value; }
    }
    public int EffectIndex {
      get { return _effectIndex; }
      set { __isset.effectIndex = true; _effectIndex = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              AcctId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              EffectIndex = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPlayHUDEffect_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.acctId) {
        field.Name = "acctId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AcctId);
        oprot.WriteFieldEnd();
      }
      if (__isset.effectIndex) {
        field.Name = "effectIndex";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EffectIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnPlayStunAction_args : TBase, TAbstractBase
  {
    private long _playerId;
    private int _loopSec;

    public struct Isset {
      public bool playerId;
      public bool loopSec;
    }
    public Isset __isset;

    public long PlayerId {
      get { return _playerId; }
      set { __isset.playerId = true; _playerId = value; }
    }
    public int LoopSec {
      get { return _loopSec; }
      set { __isset.loopSec = true; _loopSec = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              LoopSec = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPlayStunAction_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.loopSec) {
        field.Name = "loopSec";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LoopSec);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnPlayAngryAction_args : TBase, TAbstractBase
  {
    private long _playerId;

    public struct Isset {
      public bool playerId;
    }
    public Isset __isset;

    public long PlayerId {
      get { return _playerId; }
      set { __isset.playerId = true; _playerId = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPlayAngryAction_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnChangeMonsterSpeed_args : TBase, TAbstractBase
  {
    private long _playerId;
    private int _percent;

    public struct Isset {
      public bool playerId;
      public bool percent;
    }
    public Isset __isset;

    public long PlayerId {
      get { return _playerId; }
      set { __isset.playerId = true; _playerId = value; }
    }
    public int Percent {
      get { return _percent; }
      set { __isset.percent = true; _percent = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Percent = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnChangeMonsterSpeed_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.percent) {
        field.Name = "percent";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Percent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnChangeSkyBox_args : TBase, TAbstractBase
  {
    private int _phaseIndex;

    public struct Isset {
      public bool phaseIndex;
    }
    public Isset __isset;

    public int PhaseIndex {
      get { return _phaseIndex; }
      set { __isset.phaseIndex = true; _phaseIndex = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              PhaseIndex = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnChangeSkyBox_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.phaseIndex) {
        field.Name = "phaseIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PhaseIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class OnRaidBotRevival_args : TBase, TAbstractBase
  {
    private long _playerId;
    private int _revivalType;

    public struct Isset {
      public bool playerId;
      public bool revivalType;
    }
    public Isset __isset;

    public long PlayerId {
      get { return _playerId; }
      set { __isset.playerId = true; _playerId = value; }
    }
    public int RevivalType {
      get { return _revivalType; }
      set { __isset.revivalType = true; _revivalType = value; }
    }
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              RevivalType = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnRaidBotRevival_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.revivalType) {
        field.Name = "revivalType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RevivalType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  public interface Iface {
    void OnPlaySound(int soundIndex);
    void OnPlayBGM(int bgmIndex);
    void OnPlaySpeech(int speechIndex);
    void OnPlayAnimation(string animationName);
    void OnVibrate(long acctId, int lengthMs);
    void OnShakeCamera(long acctId, int patternIndex);
    void OnPlayHUDEffect(long acctId, int effectIndex);
    void OnPlayStunAction(long playerId, int loopSec);
    void OnPlayAngryAction(long playerId);
    void OnChangeMonsterSpeed(long playerId, int percent);
    void OnChangeSkyBox(int phaseIndex);
    void OnRaidBotRevival(long playerId, int revivalType);
  }
}
