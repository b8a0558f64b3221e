#pragma warning disable 1591

using Thrift;
using System;
using System.IO;
using System.Collections.Generic;
using static ThriftSerialization;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Collections;

/// <summary>
/// 
/// TP_STORE_INVENTORY
/// 
/// the TP is reserved for the Inventory Store server.
/// 
/// </summary>
public partial class InventoryRpc {
  public interface Iface {
    /// <summary>
    /// 사용자 장착 아이템 리스트 조회
    /// </summary>
    InventoryResult GetInventoryItem();
    /// <summary>
    /// 사용자 계정 아이템 리스트 조회
    /// </summary>
    AccountInventoryResult GetInventoryAccountItems();
    /// <summary>
    /// 아이템 판매
    /// </summary>
    /// <param name="itemuiid">
    /// 판매 하고자 하는 아이템 시리얼 넘버
    /// </param>
    SellResult SellItem(long itemuiid);
    /// <summary>
    /// 형태소 판매
    /// </summary>
    /// <param name="itemId">
    /// 판매 하고자 하는 형태소 아이템 ID
    /// </param>
    SellResult SellMaterialItem(int itemId);
    /// <summary>
    /// 아이템 장착
    /// </summary>
    /// <param name="itemuiid">
    /// 장착 하고자 하는 아이템 시리얼 넘버
    /// </param>
    EquipResult Equip(long itemuiid);
    /// <summary>
    /// 아이템 해제
    /// </summary>
    /// <param name="itemuiid">
    /// 해제 하고자 하는 아이템 시리얼 넘버
    /// </param>
    EquipResult UnEquip(long itemuiid);
    /// <summary>
    /// 인벤토리 슬롯 증가
    /// </summary>
    /// <param name="coinType">
    /// 슬롯 증가의 타입 (HG 슬롯 증가인지, 캐시 슬롯 증가인지)
    /// </param>
    vt_Account IncreaseInventorySlot(ItemSubCategory coinType);
    /// <summary>
    /// 출정까지 남은 시간 얻기
    /// </summary>
    StartChargeTime GetStartChargeTime();
    SellResult SellItemList(List<long> SellItemList);
    vt_PlayerItem SetItemLock(long itemUiid, bool isLock);
    vt_Player SetCostumeLook(bool helmet, bool chest, bool arms, bool boots);
    void HideNewMark(List<long> items);
    InventoryResult GetTutorialItems(List<vt_PlayerItem> tutorialItemList);
    /// <summary>
    /// 인벤토리 슬롯 증가
    /// </summary>
    vt_Player BuyInventory();
    /// <summary>
    /// 타임 인벤토리 조회
    /// </summary>
    GetTimeBoxResult GetTimeBoxes();
    List<vt_PlayerItem> OpenTimeBox(long itemuiid);
    /// <summary>
    /// 타임 박스 운전 시작
    /// </summary>
    void StartTimeBox(long itemuiid);
    /// <summary>
    /// 타임 박스 운전 단축
    /// </summary>
    List<vt_PlayerItem> ChangeTimeBox(long itemuiid);
    /// <summary>
    /// 광고 보기
    /// </summary>
    List<vt_PlayerItem> ShowAdTimeBox(long itemuiid);
  }

  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null)
      : this(prot, prot, a_hooker, a_handler)
    {
    }

    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    public TProtocol InputProtocol
    {
      get { return iprot_; }
    }
    public TProtocol OutputProtocol
    {
      get { return oprot_; }
    }
    protected TProtocol iprot_;
    protected TProtocol oprot_;
    protected int seqid_;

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

    
    /// <summary>
    /// 사용자 장착 아이템 리스트 조회
    /// </summary>
    public IAsyncResult Begin_GetInventoryItem(AsyncCallback callback, object state)
    {
      return send_GetInventoryItem(callback, state);
    }

    public GetInventoryItem_result End_GetInventoryItem(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_GetInventoryItem();
    }

    public InventoryResult GetInventoryItem()
    {
      IAsyncResult asyncResult = Begin_GetInventoryItem(null, null);
      return End_GetInventoryItem( asyncResult).Success;
    }

    public void GetInventoryItem(Action<InventoryResult, Exception> resultCallback)
    {
      bool callbacked = false;
      GetInventoryItem_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(GetInventoryItem_result));
        }
        Begin_GetInventoryItem(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_GetInventoryItem(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(GetInventoryItem_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_GetInventoryItem(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetInventoryItem", TMessageType.Call, seqid_));
      GetInventoryItem_args args = new GetInventoryItem_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetInventoryItem_result recv_GetInventoryItem()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetInventoryItem_result result = new GetInventoryItem_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetInventoryItem failed: unknown result");
    }

    /// <summary>
    /// 사용자 계정 아이템 리스트 조회
    /// </summary>
    public IAsyncResult Begin_GetInventoryAccountItems(AsyncCallback callback, object state)
    {
      return send_GetInventoryAccountItems(callback, state);
    }

    public GetInventoryAccountItems_result End_GetInventoryAccountItems(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_GetInventoryAccountItems();
    }

    public AccountInventoryResult GetInventoryAccountItems()
    {
      IAsyncResult asyncResult = Begin_GetInventoryAccountItems(null, null);
      return End_GetInventoryAccountItems( asyncResult).Success;
    }

    public void GetInventoryAccountItems(Action<AccountInventoryResult, Exception> resultCallback)
    {
      bool callbacked = false;
      GetInventoryAccountItems_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(GetInventoryAccountItems_result));
        }
        Begin_GetInventoryAccountItems(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_GetInventoryAccountItems(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(GetInventoryAccountItems_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_GetInventoryAccountItems(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetInventoryAccountItems", TMessageType.Call, seqid_));
      GetInventoryAccountItems_args args = new GetInventoryAccountItems_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetInventoryAccountItems_result recv_GetInventoryAccountItems()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetInventoryAccountItems_result result = new GetInventoryAccountItems_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetInventoryAccountItems failed: unknown result");
    }

    /// <summary>
    /// 아이템 판매
    /// </summary>
    /// <param name="itemuiid">
    /// 판매 하고자 하는 아이템 시리얼 넘버
    /// </param>
    public IAsyncResult Begin_SellItem(AsyncCallback callback, object state, long itemuiid)
    {
      return send_SellItem(callback, state, itemuiid);
    }

    public SellItem_result End_SellItem(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_SellItem();
    }

    public SellResult SellItem(long itemuiid)
    {
      IAsyncResult asyncResult = Begin_SellItem(null, null, itemuiid);
      return End_SellItem( asyncResult).Success;
    }

    public void SellItem(long itemuiid, Action<SellResult, Exception> resultCallback)
    {
      bool callbacked = false;
      SellItem_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(SellItem_result));
        }
        Begin_SellItem(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_SellItem(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SellItem_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemuiid);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_SellItem(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("SellItem", TMessageType.Call, seqid_));
      SellItem_args args = new SellItem_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SellItem_result recv_SellItem()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SellItem_result result = new SellItem_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SellItem failed: unknown result");
    }

    /// <summary>
    /// 형태소 판매
    /// </summary>
    /// <param name="itemId">
    /// 판매 하고자 하는 형태소 아이템 ID
    /// </param>
    public IAsyncResult Begin_SellMaterialItem(AsyncCallback callback, object state, int itemId)
    {
      return send_SellMaterialItem(callback, state, itemId);
    }

    public SellMaterialItem_result End_SellMaterialItem(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_SellMaterialItem();
    }

    public SellResult SellMaterialItem(int itemId)
    {
      IAsyncResult asyncResult = Begin_SellMaterialItem(null, null, itemId);
      return End_SellMaterialItem( asyncResult).Success;
    }

    public void SellMaterialItem(int itemId, Action<SellResult, Exception> resultCallback)
    {
      bool callbacked = false;
      SellMaterialItem_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(SellMaterialItem_result));
        }
        Begin_SellMaterialItem(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_SellMaterialItem(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SellMaterialItem_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemId);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_SellMaterialItem(AsyncCallback callback, object state, int itemId)
    {
      oprot_.WriteMessageBegin(new TMessage("SellMaterialItem", TMessageType.Call, seqid_));
      SellMaterialItem_args args = new SellMaterialItem_args();
      args.ItemId = itemId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SellMaterialItem_result recv_SellMaterialItem()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SellMaterialItem_result result = new SellMaterialItem_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SellMaterialItem failed: unknown result");
    }

    /// <summary>
    /// 아이템 장착
    /// </summary>
    /// <param name="itemuiid">
    /// 장착 하고자 하는 아이템 시리얼 넘버
    /// </param>
    public IAsyncResult Begin_Equip(AsyncCallback callback, object state, long itemuiid)
    {
      return send_Equip(callback, state, itemuiid);
    }

    public Equip_result End_Equip(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_Equip();
    }

    public EquipResult Equip(long itemuiid)
    {
      IAsyncResult asyncResult = Begin_Equip(null, null, itemuiid);
      return End_Equip( asyncResult).Success;
    }

    public void Equip(long itemuiid, Action<EquipResult, Exception> resultCallback)
    {
      bool callbacked = false;
      Equip_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(Equip_result));
        }
        Begin_Equip(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_Equip(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(Equip_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemuiid);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_Equip(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("Equip", TMessageType.Call, seqid_));
      Equip_args args = new Equip_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Equip_result recv_Equip()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Equip_result result = new Equip_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Equip failed: unknown result");
    }

    /// <summary>
    /// 아이템 해제
    /// </summary>
    /// <param name="itemuiid">
    /// 해제 하고자 하는 아이템 시리얼 넘버
    /// </param>
    public IAsyncResult Begin_UnEquip(AsyncCallback callback, object state, long itemuiid)
    {
      return send_UnEquip(callback, state, itemuiid);
    }

    public UnEquip_result End_UnEquip(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_UnEquip();
    }

    public EquipResult UnEquip(long itemuiid)
    {
      IAsyncResult asyncResult = Begin_UnEquip(null, null, itemuiid);
      return End_UnEquip( asyncResult).Success;
    }

    public void UnEquip(long itemuiid, Action<EquipResult, Exception> resultCallback)
    {
      bool callbacked = false;
      UnEquip_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(UnEquip_result));
        }
        Begin_UnEquip(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_UnEquip(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(UnEquip_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemuiid);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_UnEquip(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("UnEquip", TMessageType.Call, seqid_));
      UnEquip_args args = new UnEquip_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public UnEquip_result recv_UnEquip()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      UnEquip_result result = new UnEquip_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "UnEquip failed: unknown result");
    }

    /// <summary>
    /// 인벤토리 슬롯 증가
    /// </summary>
    /// <param name="coinType">
    /// 슬롯 증가의 타입 (HG 슬롯 증가인지, 캐시 슬롯 증가인지)
    /// </param>
    public IAsyncResult Begin_IncreaseInventorySlot(AsyncCallback callback, object state, ItemSubCategory coinType)
    {
      return send_IncreaseInventorySlot(callback, state, coinType);
    }

    public IncreaseInventorySlot_result End_IncreaseInventorySlot(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_IncreaseInventorySlot();
    }

    public vt_Account IncreaseInventorySlot(ItemSubCategory coinType)
    {
      IAsyncResult asyncResult = Begin_IncreaseInventorySlot(null, null, coinType);
      return End_IncreaseInventorySlot( asyncResult).Success;
    }

    public void IncreaseInventorySlot(ItemSubCategory coinType, Action<vt_Account, Exception> resultCallback)
    {
      bool callbacked = false;
      IncreaseInventorySlot_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(IncreaseInventorySlot_result));
        }
        Begin_IncreaseInventorySlot(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_IncreaseInventorySlot(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(IncreaseInventorySlot_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, coinType);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_IncreaseInventorySlot(AsyncCallback callback, object state, ItemSubCategory coinType)
    {
      oprot_.WriteMessageBegin(new TMessage("IncreaseInventorySlot", TMessageType.Call, seqid_));
      IncreaseInventorySlot_args args = new IncreaseInventorySlot_args();
      args.CoinType = coinType;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IncreaseInventorySlot_result recv_IncreaseInventorySlot()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      IncreaseInventorySlot_result result = new IncreaseInventorySlot_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IncreaseInventorySlot failed: unknown result");
    }

    /// <summary>
    /// 출정까지 남은 시간 얻기
    /// </summary>
    public IAsyncResult Begin_GetStartChargeTime(AsyncCallback callback, object state)
    {
      return send_GetStartChargeTime(callback, state);
    }

    public GetStartChargeTime_result End_GetStartChargeTime(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_GetStartChargeTime();
    }

    public StartChargeTime GetStartChargeTime()
    {
      IAsyncResult asyncResult = Begin_GetStartChargeTime(null, null);
      return End_GetStartChargeTime( asyncResult).Success;
    }

    public void GetStartChargeTime(Action<StartChargeTime, Exception> resultCallback)
    {
      bool callbacked = false;
      GetStartChargeTime_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(GetStartChargeTime_result));
        }
        Begin_GetStartChargeTime(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_GetStartChargeTime(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(GetStartChargeTime_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_GetStartChargeTime(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetStartChargeTime", TMessageType.Call, seqid_));
      GetStartChargeTime_args args = new GetStartChargeTime_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetStartChargeTime_result recv_GetStartChargeTime()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetStartChargeTime_result result = new GetStartChargeTime_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetStartChargeTime failed: unknown result");
    }

    public IAsyncResult Begin_SellItemList(AsyncCallback callback, object state, List<long> SellItemList)
    {
      return send_SellItemList(callback, state, SellItemList);
    }

    public SellItemList_result End_SellItemList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_SellItemList();
    }

    public SellResult SellItemList(List<long> SellItemList)
    {
      IAsyncResult asyncResult = Begin_SellItemList(null, null, SellItemList);
      return End_SellItemList( asyncResult).Success;
    }

    public void SellItemList(List<long> SellItemList, Action<SellResult, Exception> resultCallback)
    {
      bool callbacked = false;
      SellItemList_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(SellItemList_result));
        }
        Begin_SellItemList(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_SellItemList(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SellItemList_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, SellItemList);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_SellItemList(AsyncCallback callback, object state, List<long> SellItemList)
    {
      oprot_.WriteMessageBegin(new TMessage("SellItemList", TMessageType.Call, seqid_));
      SellItemList_args args = new SellItemList_args();
      args.SellItemList = SellItemList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SellItemList_result recv_SellItemList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SellItemList_result result = new SellItemList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SellItemList failed: unknown result");
    }

    public IAsyncResult Begin_SetItemLock(AsyncCallback callback, object state, long itemUiid, bool isLock)
    {
      return send_SetItemLock(callback, state, itemUiid, isLock);
    }

    public SetItemLock_result End_SetItemLock(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_SetItemLock();
    }

    public vt_PlayerItem SetItemLock(long itemUiid, bool isLock)
    {
      IAsyncResult asyncResult = Begin_SetItemLock(null, null, itemUiid, isLock);
      return End_SetItemLock( asyncResult).Success;
    }

    public void SetItemLock(long itemUiid, bool isLock, Action<vt_PlayerItem, Exception> resultCallback)
    {
      bool callbacked = false;
      SetItemLock_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(SetItemLock_result));
        }
        Begin_SetItemLock(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_SetItemLock(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SetItemLock_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemUiid, isLock);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_SetItemLock(AsyncCallback callback, object state, long itemUiid, bool isLock)
    {
      oprot_.WriteMessageBegin(new TMessage("SetItemLock", TMessageType.Call, seqid_));
      SetItemLock_args args = new SetItemLock_args();
      args.ItemUiid = itemUiid;
      args.IsLock = isLock;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SetItemLock_result recv_SetItemLock()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetItemLock_result result = new SetItemLock_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SetItemLock failed: unknown result");
    }

    public IAsyncResult Begin_SetCostumeLook(AsyncCallback callback, object state, bool helmet, bool chest, bool arms, bool boots)
    {
      return send_SetCostumeLook(callback, state, helmet, chest, arms, boots);
    }

    public SetCostumeLook_result End_SetCostumeLook(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_SetCostumeLook();
    }

    public vt_Player SetCostumeLook(bool helmet, bool chest, bool arms, bool boots)
    {
      IAsyncResult asyncResult = Begin_SetCostumeLook(null, null, helmet, chest, arms, boots);
      return End_SetCostumeLook( asyncResult).Success;
    }

    public void SetCostumeLook(bool helmet, bool chest, bool arms, bool boots, Action<vt_Player, Exception> resultCallback)
    {
      bool callbacked = false;
      SetCostumeLook_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(SetCostumeLook_result));
        }
        Begin_SetCostumeLook(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_SetCostumeLook(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SetCostumeLook_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, helmet, chest, arms, boots);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_SetCostumeLook(AsyncCallback callback, object state, bool helmet, bool chest, bool arms, bool boots)
    {
      oprot_.WriteMessageBegin(new TMessage("SetCostumeLook", TMessageType.Call, seqid_));
      SetCostumeLook_args args = new SetCostumeLook_args();
      args.Helmet = helmet;
      args.Chest = chest;
      args.Arms = arms;
      args.Boots = boots;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SetCostumeLook_result recv_SetCostumeLook()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetCostumeLook_result result = new SetCostumeLook_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SetCostumeLook failed: unknown result");
    }

    public IAsyncResult Begin_HideNewMark(AsyncCallback callback, object state, List<long> items)
    {
      return send_HideNewMark(callback, state, items);
    }

    public HideNewMark_result End_HideNewMark(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_HideNewMark();
    }

    public void HideNewMark(List<long> items)
    {
      IAsyncResult asyncResult = Begin_HideNewMark(null, null, items);
      End_HideNewMark( asyncResult);
    }

    public void HideNewMark(List<long> items, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      HideNewMark_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(HideNewMark_result));
        }
        Begin_HideNewMark(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_HideNewMark(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(HideNewMark_result), retResult, true, resultException);
            resultCallback(resultException);} , null, items);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    public IAsyncResult send_HideNewMark(AsyncCallback callback, object state, List<long> items)
    {
      oprot_.WriteMessageBegin(new TMessage("HideNewMark", TMessageType.Call, seqid_));
      HideNewMark_args args = new HideNewMark_args();
      args.Items = items;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public HideNewMark_result recv_HideNewMark()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      HideNewMark_result result = new HideNewMark_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex)
        throw result.Ex;
      return result;
    }

    public IAsyncResult Begin_GetTutorialItems(AsyncCallback callback, object state, List<vt_PlayerItem> tutorialItemList)
    {
      return send_GetTutorialItems(callback, state, tutorialItemList);
    }

    public GetTutorialItems_result End_GetTutorialItems(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_GetTutorialItems();
    }

    public InventoryResult GetTutorialItems(List<vt_PlayerItem> tutorialItemList)
    {
      IAsyncResult asyncResult = Begin_GetTutorialItems(null, null, tutorialItemList);
      return End_GetTutorialItems( asyncResult).Success;
    }

    public void GetTutorialItems(List<vt_PlayerItem> tutorialItemList, Action<InventoryResult, Exception> resultCallback)
    {
      bool callbacked = false;
      GetTutorialItems_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(GetTutorialItems_result));
        }
        Begin_GetTutorialItems(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_GetTutorialItems(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(GetTutorialItems_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, tutorialItemList);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_GetTutorialItems(AsyncCallback callback, object state, List<vt_PlayerItem> tutorialItemList)
    {
      oprot_.WriteMessageBegin(new TMessage("GetTutorialItems", TMessageType.Call, seqid_));
      GetTutorialItems_args args = new GetTutorialItems_args();
      args.TutorialItemList = tutorialItemList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetTutorialItems_result recv_GetTutorialItems()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetTutorialItems_result result = new GetTutorialItems_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetTutorialItems failed: unknown result");
    }

    /// <summary>
    /// 인벤토리 슬롯 증가
    /// </summary>
    public IAsyncResult Begin_BuyInventory(AsyncCallback callback, object state)
    {
      return send_BuyInventory(callback, state);
    }

    public BuyInventory_result End_BuyInventory(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_BuyInventory();
    }

    public vt_Player BuyInventory()
    {
      IAsyncResult asyncResult = Begin_BuyInventory(null, null);
      return End_BuyInventory( asyncResult).Success;
    }

    public void BuyInventory(Action<vt_Player, Exception> resultCallback)
    {
      bool callbacked = false;
      BuyInventory_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(BuyInventory_result));
        }
        Begin_BuyInventory(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_BuyInventory(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(BuyInventory_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_BuyInventory(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("BuyInventory", TMessageType.Call, seqid_));
      BuyInventory_args args = new BuyInventory_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BuyInventory_result recv_BuyInventory()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BuyInventory_result result = new BuyInventory_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BuyInventory failed: unknown result");
    }

    /// <summary>
    /// 타임 인벤토리 조회
    /// </summary>
    public IAsyncResult Begin_GetTimeBoxes(AsyncCallback callback, object state)
    {
      return send_GetTimeBoxes(callback, state);
    }

    public GetTimeBoxes_result End_GetTimeBoxes(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_GetTimeBoxes();
    }

    public GetTimeBoxResult GetTimeBoxes()
    {
      IAsyncResult asyncResult = Begin_GetTimeBoxes(null, null);
      return End_GetTimeBoxes( asyncResult).Success;
    }

    public void GetTimeBoxes(Action<GetTimeBoxResult, Exception> resultCallback)
    {
      bool callbacked = false;
      GetTimeBoxes_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(GetTimeBoxes_result));
        }
        Begin_GetTimeBoxes(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_GetTimeBoxes(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(GetTimeBoxes_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_GetTimeBoxes(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetTimeBoxes", TMessageType.Call, seqid_));
      GetTimeBoxes_args args = new GetTimeBoxes_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetTimeBoxes_result recv_GetTimeBoxes()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetTimeBoxes_result result = new GetTimeBoxes_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetTimeBoxes failed: unknown result");
    }

    public IAsyncResult Begin_OpenTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      return send_OpenTimeBox(callback, state, itemuiid);
    }

    public OpenTimeBox_result End_OpenTimeBox(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_OpenTimeBox();
    }

    public List<vt_PlayerItem> OpenTimeBox(long itemuiid)
    {
      IAsyncResult asyncResult = Begin_OpenTimeBox(null, null, itemuiid);
      return End_OpenTimeBox( asyncResult).Success;
    }

    public void OpenTimeBox(long itemuiid, Action<List<vt_PlayerItem>, Exception> resultCallback)
    {
      bool callbacked = false;
      OpenTimeBox_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(OpenTimeBox_result));
        }
        Begin_OpenTimeBox(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_OpenTimeBox(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(OpenTimeBox_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemuiid);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_OpenTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("OpenTimeBox", TMessageType.Call, seqid_));
      OpenTimeBox_args args = new OpenTimeBox_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public OpenTimeBox_result recv_OpenTimeBox()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      OpenTimeBox_result result = new OpenTimeBox_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "OpenTimeBox failed: unknown result");
    }

    /// <summary>
    /// 타임 박스 운전 시작
    /// </summary>
    public IAsyncResult Begin_StartTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      return send_StartTimeBox(callback, state, itemuiid);
    }

    public StartTimeBox_result End_StartTimeBox(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_StartTimeBox();
    }

    public void StartTimeBox(long itemuiid)
    {
      IAsyncResult asyncResult = Begin_StartTimeBox(null, null, itemuiid);
      End_StartTimeBox( asyncResult);
    }

    public void StartTimeBox(long itemuiid, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      StartTimeBox_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(StartTimeBox_result));
        }
        Begin_StartTimeBox(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_StartTimeBox(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(StartTimeBox_result), retResult, true, resultException);
            resultCallback(resultException);} , null, itemuiid);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    public IAsyncResult send_StartTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("StartTimeBox", TMessageType.Call, seqid_));
      StartTimeBox_args args = new StartTimeBox_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public StartTimeBox_result recv_StartTimeBox()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      StartTimeBox_result result = new StartTimeBox_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex)
        throw result.Ex;
      return result;
    }

    /// <summary>
    /// 타임 박스 운전 단축
    /// </summary>
    public IAsyncResult Begin_ChangeTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      return send_ChangeTimeBox(callback, state, itemuiid);
    }

    public ChangeTimeBox_result End_ChangeTimeBox(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_ChangeTimeBox();
    }

    public List<vt_PlayerItem> ChangeTimeBox(long itemuiid)
    {
      IAsyncResult asyncResult = Begin_ChangeTimeBox(null, null, itemuiid);
      return End_ChangeTimeBox( asyncResult).Success;
    }

    public void ChangeTimeBox(long itemuiid, Action<List<vt_PlayerItem>, Exception> resultCallback)
    {
      bool callbacked = false;
      ChangeTimeBox_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(ChangeTimeBox_result));
        }
        Begin_ChangeTimeBox(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_ChangeTimeBox(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(ChangeTimeBox_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemuiid);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_ChangeTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("ChangeTimeBox", TMessageType.Call, seqid_));
      ChangeTimeBox_args args = new ChangeTimeBox_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public ChangeTimeBox_result recv_ChangeTimeBox()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ChangeTimeBox_result result = new ChangeTimeBox_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ChangeTimeBox failed: unknown result");
    }

    /// <summary>
    /// 광고 보기
    /// </summary>
    public IAsyncResult Begin_ShowAdTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      return send_ShowAdTimeBox(callback, state, itemuiid);
    }

    public ShowAdTimeBox_result End_ShowAdTimeBox(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if( asyncResult == null)  return null;
      return recv_ShowAdTimeBox();
    }

    public List<vt_PlayerItem> ShowAdTimeBox(long itemuiid)
    {
      IAsyncResult asyncResult = Begin_ShowAdTimeBox(null, null, itemuiid);
      return End_ShowAdTimeBox( asyncResult).Success;
    }

    public void ShowAdTimeBox(long itemuiid, Action<List<vt_PlayerItem>, Exception> resultCallback)
    {
      bool callbacked = false;
      ShowAdTimeBox_result retResult = null;
      System.Exception resultException = null;
      try
      {
        if( replayer_ != null) {
          replayer_.RegisterReplayHandler( resultCallback, typeof(ShowAdTimeBox_result));
        }
        Begin_ShowAdTimeBox(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              retResult = End_ShowAdTimeBox(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }
            if(returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(ShowAdTimeBox_result), retResult, false, resultException);
            resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);} , null, itemuiid);
      }
      catch (Exception e)
      {
        resultException = e;
      }
      if( resultException != null && !callbacked) {
        resultCallback(((retResult == null) ? (null) : (retResult.Success)), resultException);
      }
    }

    public IAsyncResult send_ShowAdTimeBox(AsyncCallback callback, object state, long itemuiid)
    {
      oprot_.WriteMessageBegin(new TMessage("ShowAdTimeBox", TMessageType.Call, seqid_));
      ShowAdTimeBox_args args = new ShowAdTimeBox_args();
      args.Itemuiid = itemuiid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public ShowAdTimeBox_result recv_ShowAdTimeBox()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ShowAdTimeBox_result result = new ShowAdTimeBox_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if( result.__isset.success) {
        return result;
      }
      if (result.__isset.ex)
        throw result.Ex;
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ShowAdTimeBox failed: unknown result");
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["GetInventoryItem"] = GetInventoryItem_Process;
      processMap_["GetInventoryAccountItems"] = GetInventoryAccountItems_Process;
      processMap_["SellItem"] = SellItem_Process;
      processMap_["SellMaterialItem"] = SellMaterialItem_Process;
      processMap_["Equip"] = Equip_Process;
      processMap_["UnEquip"] = UnEquip_Process;
      processMap_["IncreaseInventorySlot"] = IncreaseInventorySlot_Process;
      processMap_["GetStartChargeTime"] = GetStartChargeTime_Process;
      processMap_["SellItemList"] = SellItemList_Process;
      processMap_["SetItemLock"] = SetItemLock_Process;
      processMap_["SetCostumeLook"] = SetCostumeLook_Process;
      processMap_["HideNewMark"] = HideNewMark_Process;
      processMap_["GetTutorialItems"] = GetTutorialItems_Process;
      processMap_["BuyInventory"] = BuyInventory_Process;
      processMap_["GetTimeBoxes"] = GetTimeBoxes_Process;
      processMap_["OpenTimeBox"] = OpenTimeBox_Process;
      processMap_["StartTimeBox"] = StartTimeBox_Process;
      processMap_["ChangeTimeBox"] = ChangeTimeBox_Process;
      processMap_["ShowAdTimeBox"] = ShowAdTimeBox_Process;
    }

    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    private Iface iface_;
    private IPacketRecorder ihook_;
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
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

    public void GetInventoryItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      GetInventoryItem_args args = new GetInventoryItem_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetInventoryItem_result result = new GetInventoryItem_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.GetInventoryItem();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetInventoryItem", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetInventoryAccountItems_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      GetInventoryAccountItems_args args = new GetInventoryAccountItems_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetInventoryAccountItems_result result = new GetInventoryAccountItems_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.GetInventoryAccountItems();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetInventoryAccountItems", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SellItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SellItem_args args = new SellItem_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SellItem_result result = new SellItem_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.SellItem(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SellItem", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SellMaterialItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SellMaterialItem_args args = new SellMaterialItem_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SellMaterialItem_result result = new SellMaterialItem_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.SellMaterialItem(args.ItemId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SellMaterialItem", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void Equip_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      Equip_args args = new Equip_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Equip_result result = new Equip_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.Equip(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Equip", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void UnEquip_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      UnEquip_args args = new UnEquip_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      UnEquip_result result = new UnEquip_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.UnEquip(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("UnEquip", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void IncreaseInventorySlot_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      IncreaseInventorySlot_args args = new IncreaseInventorySlot_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      IncreaseInventorySlot_result result = new IncreaseInventorySlot_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.IncreaseInventorySlot(args.CoinType);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("IncreaseInventorySlot", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetStartChargeTime_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      GetStartChargeTime_args args = new GetStartChargeTime_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetStartChargeTime_result result = new GetStartChargeTime_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.GetStartChargeTime();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetStartChargeTime", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SellItemList_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SellItemList_args args = new SellItemList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SellItemList_result result = new SellItemList_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.SellItemList(args.SellItemList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SellItemList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SetItemLock_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SetItemLock_args args = new SetItemLock_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SetItemLock_result result = new SetItemLock_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.SetItemLock(args.ItemUiid, args.IsLock);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SetItemLock", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SetCostumeLook_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SetCostumeLook_args args = new SetCostumeLook_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SetCostumeLook_result result = new SetCostumeLook_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.SetCostumeLook(args.Helmet, args.Chest, args.Arms, args.Boots);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SetCostumeLook", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void HideNewMark_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      HideNewMark_args args = new HideNewMark_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      HideNewMark_result result = new HideNewMark_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        iface_.HideNewMark(args.Items);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("HideNewMark", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetTutorialItems_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      GetTutorialItems_args args = new GetTutorialItems_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetTutorialItems_result result = new GetTutorialItems_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.GetTutorialItems(args.TutorialItemList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetTutorialItems", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BuyInventory_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      BuyInventory_args args = new BuyInventory_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BuyInventory_result result = new BuyInventory_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.BuyInventory();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BuyInventory", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetTimeBoxes_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      GetTimeBoxes_args args = new GetTimeBoxes_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetTimeBoxes_result result = new GetTimeBoxes_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.GetTimeBoxes();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetTimeBoxes", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void OpenTimeBox_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OpenTimeBox_args args = new OpenTimeBox_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      OpenTimeBox_result result = new OpenTimeBox_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.OpenTimeBox(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("OpenTimeBox", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void StartTimeBox_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      StartTimeBox_args args = new StartTimeBox_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      StartTimeBox_result result = new StartTimeBox_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        iface_.StartTimeBox(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("StartTimeBox", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void ChangeTimeBox_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      ChangeTimeBox_args args = new ChangeTimeBox_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ChangeTimeBox_result result = new ChangeTimeBox_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.ChangeTimeBox(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ChangeTimeBox", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void ShowAdTimeBox_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      ShowAdTimeBox_args args = new ShowAdTimeBox_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ShowAdTimeBox_result result = new ShowAdTimeBox_result();
      try {
        if( ihook_ != null) { ihook_.OnRecvOnewayHooked( args );}
        result.Success = iface_.ShowAdTimeBox(args.Itemuiid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ShowAdTimeBox", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetInventoryItem_args : TBase, TAbstractBase
  {

    public GetInventoryItem_args() {
    }

    public void Read (TProtocol iprot)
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetInventoryItem_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetInventoryItem_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private InventoryResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public InventoryResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new InventoryResult();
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
      TStruct struc = new TStruct("GetInventoryItem_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetInventoryAccountItems_args : TBase, TAbstractBase
  {

    public GetInventoryAccountItems_args() {
    }

    public void Read (TProtocol iprot)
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetInventoryAccountItems_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetInventoryAccountItems_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private AccountInventoryResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public AccountInventoryResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new AccountInventoryResult();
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
      TStruct struc = new TStruct("GetInventoryAccountItems_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SellItem_args : TBase, TAbstractBase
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("SellItem_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SellItem_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private SellResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public SellResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new SellResult();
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
      TStruct struc = new TStruct("SellItem_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SellMaterialItem_args : TBase, TAbstractBase
  {
    private int _itemId;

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


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemId;
    }

    public void Read (TProtocol iprot)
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
              ItemId = iprot.ReadI32();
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
      TStruct struc = new TStruct("SellMaterialItem_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.itemId) {
        field.Name = "itemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SellMaterialItem_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private SellResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public SellResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new SellResult();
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
      TStruct struc = new TStruct("SellMaterialItem_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class Equip_args : TBase, TAbstractBase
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("Equip_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class Equip_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private EquipResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public EquipResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new EquipResult();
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
      TStruct struc = new TStruct("Equip_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class UnEquip_args : TBase, TAbstractBase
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("UnEquip_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class UnEquip_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private EquipResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public EquipResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new EquipResult();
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
      TStruct struc = new TStruct("UnEquip_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class IncreaseInventorySlot_args : TBase, TAbstractBase
  {
    private ItemSubCategory _coinType;

    public ItemSubCategory CoinType
    {
      get
      {
        return _coinType;
      }
      set
      {
        __isset.coinType = true;
        this._coinType = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool coinType;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              CoinType = Serializer.Deserialize<ItemSubCategory>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("IncreaseInventorySlot_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if ((CoinType != 0) && __isset.coinType) {
        field.Name = "coinType";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Serializer.Serialize(CoinType));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class IncreaseInventorySlot_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private vt_Account _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public vt_Account Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("IncreaseInventorySlot_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Serializer.Serialize(Success));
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetStartChargeTime_args : TBase, TAbstractBase
  {

    public GetStartChargeTime_args() {
    }

    public void Read (TProtocol iprot)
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetStartChargeTime_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetStartChargeTime_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private StartChargeTime _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public StartChargeTime Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new StartChargeTime();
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
      TStruct struc = new TStruct("GetStartChargeTime_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SellItemList_args : TBase, TAbstractBase
  {
    private List<long> _SellItemList;

    public List<long> SellItemList
    {
      get
      {
        return _SellItemList;
      }
      set
      {
        __isset.SellItemList = true;
        this._SellItemList = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool SellItemList;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.List) {
              {
                SellItemList = new List<long>();
                TList _list28 = iprot.ReadListBegin();
                for( int _i29 = 0; _i29 < _list28.Count; ++_i29)
                {
                  long _elem30;
                  _elem30 = iprot.ReadI64();
                  SellItemList.Add(_elem30);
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
      TStruct struc = new TStruct("SellItemList_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SellItemList != null && __isset.SellItemList) {
        field.Name = "SellItemList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, SellItemList.Count));
          foreach (long _iter31 in SellItemList)
          {
            oprot.WriteI64(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SellItemList_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private SellResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public SellResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new SellResult();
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
      TStruct struc = new TStruct("SellItemList_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SetItemLock_args : TBase, TAbstractBase
  {
    private long _itemUiid;
    private bool _isLock;

    public long ItemUiid
    {
      get
      {
        return _itemUiid;
      }
      set
      {
        __isset.itemUiid = true;
        this._itemUiid = value;
      }
    }

    public bool IsLock
    {
      get
      {
        return _isLock;
      }
      set
      {
        __isset.isLock = true;
        this._isLock = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemUiid;
      public bool isLock;
    }

    public void Read (TProtocol iprot)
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
              ItemUiid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              IsLock = iprot.ReadBool();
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
      TStruct struc = new TStruct("SetItemLock_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.itemUiid) {
        field.Name = "itemUiid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ItemUiid);
        oprot.WriteFieldEnd();
      }
      if (__isset.isLock) {
        field.Name = "isLock";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsLock);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SetItemLock_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private vt_PlayerItem _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public vt_PlayerItem Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("SetItemLock_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Serializer.Serialize(Success));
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SetCostumeLook_args : TBase, TAbstractBase
  {
    private bool _helmet;
    private bool _chest;
    private bool _arms;
    private bool _boots;

    public bool Helmet
    {
      get
      {
        return _helmet;
      }
      set
      {
        __isset.helmet = true;
        this._helmet = value;
      }
    }

    public bool Chest
    {
      get
      {
        return _chest;
      }
      set
      {
        __isset.chest = true;
        this._chest = value;
      }
    }

    public bool Arms
    {
      get
      {
        return _arms;
      }
      set
      {
        __isset.arms = true;
        this._arms = value;
      }
    }

    public bool Boots
    {
      get
      {
        return _boots;
      }
      set
      {
        __isset.boots = true;
        this._boots = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool helmet;
      public bool chest;
      public bool arms;
      public bool boots;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Bool) {
              Helmet = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              Chest = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Arms = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Boots = iprot.ReadBool();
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
      TStruct struc = new TStruct("SetCostumeLook_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.helmet) {
        field.Name = "helmet";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Helmet);
        oprot.WriteFieldEnd();
      }
      if (__isset.chest) {
        field.Name = "chest";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Chest);
        oprot.WriteFieldEnd();
      }
      if (__isset.arms) {
        field.Name = "arms";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Arms);
        oprot.WriteFieldEnd();
      }
      if (__isset.boots) {
        field.Name = "boots";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Boots);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class SetCostumeLook_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private vt_Player _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public vt_Player Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("SetCostumeLook_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Serializer.Serialize(Success));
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class HideNewMark_args : TBase, TAbstractBase
  {
    private List<long> _items;

    public List<long> Items
    {
      get
      {
        return _items;
      }
      set
      {
        __isset.items = true;
        this._items = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool items;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.List) {
              {
                Items = new List<long>();
                TList _list40 = iprot.ReadListBegin();
                for( int _i41 = 0; _i41 < _list40.Count; ++_i41)
                {
                  long _elem42;
                  _elem42 = iprot.ReadI64();
                  Items.Add(_elem42);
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
      TStruct struc = new TStruct("HideNewMark_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, Items.Count));
          foreach (long _iter43 in Items)
          {
            oprot.WriteI64(_iter43);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class HideNewMark_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("HideNewMark_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetTutorialItems_args : TBase, TAbstractBase
  {
    private List<vt_PlayerItem> _tutorialItemList;

    public List<vt_PlayerItem> TutorialItemList
    {
      get
      {
        return _tutorialItemList;
      }
      set
      {
        __isset.tutorialItemList = true;
        this._tutorialItemList = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool tutorialItemList;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.List) {
              {
                TutorialItemList = new List<vt_PlayerItem>();
                TList _list60 = iprot.ReadListBegin();
                for( int _i61 = 0; _i61 < _list60.Count; ++_i61)
                {
                  vt_PlayerItem _elem62;
                  _elem62 = Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                  TutorialItemList.Add(_elem62);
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
      TStruct struc = new TStruct("GetTutorialItems_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TutorialItemList != null && __isset.tutorialItemList) {
        field.Name = "tutorialItemList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TutorialItemList.Count));
          foreach (vt_PlayerItem _iter63 in TutorialItemList)
          {
            oprot.WriteBinary(Serializer.Serialize(_iter63));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetTutorialItems_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private InventoryResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public InventoryResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new InventoryResult();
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
      TStruct struc = new TStruct("GetTutorialItems_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class BuyInventory_args : TBase, TAbstractBase
  {

    public BuyInventory_args() {
    }

    public void Read (TProtocol iprot)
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BuyInventory_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class BuyInventory_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private vt_Player _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public vt_Player Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("BuyInventory_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Serializer.Serialize(Success));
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetTimeBoxes_args : TBase, TAbstractBase
  {

    public GetTimeBoxes_args() {
    }

    public void Read (TProtocol iprot)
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetTimeBoxes_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class GetTimeBoxes_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private GetTimeBoxResult _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public GetTimeBoxResult Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.Struct) {
              Success = new GetTimeBoxResult();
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
      TStruct struc = new TStruct("GetTimeBoxes_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class OpenTimeBox_args : TBase, TAbstractBase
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("OpenTimeBox_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class OpenTimeBox_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private List<vt_PlayerItem> _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public List<vt_PlayerItem> Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.List) {
              {
                Success = new List<vt_PlayerItem>();
                TList _list68 = iprot.ReadListBegin();
                for( int _i69 = 0; _i69 < _list68.Count; ++_i69)
                {
                  vt_PlayerItem _elem70;
                  _elem70 = Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                  Success.Add(_elem70);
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
      TStruct struc = new TStruct("OpenTimeBox_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vt_PlayerItem _iter71 in Success)
            {
              oprot.WriteBinary(Serializer.Serialize(_iter71));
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class StartTimeBox_args : TBase, TAbstractBase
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("StartTimeBox_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class StartTimeBox_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("StartTimeBox_result");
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class ChangeTimeBox_args : TBase, TAbstractBase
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("ChangeTimeBox_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class ChangeTimeBox_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private List<vt_PlayerItem> _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public List<vt_PlayerItem> Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.List) {
              {
                Success = new List<vt_PlayerItem>();
                TList _list76 = iprot.ReadListBegin();
                for( int _i77 = 0; _i77 < _list76.Count; ++_i77)
                {
                  vt_PlayerItem _elem78;
                  _elem78 = Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                  Success.Add(_elem78);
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
      TStruct struc = new TStruct("ChangeTimeBox_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vt_PlayerItem _iter79 in Success)
            {
              oprot.WriteBinary(Serializer.Serialize(_iter79));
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

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class ShowAdTimeBox_args : TBase, TAbstractBase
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool itemuiid;
    }

    public void Read (TProtocol iprot)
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
      TStruct struc = new TStruct("ShowAdTimeBox_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public partial class ShowAdTimeBox_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private List<vt_PlayerItem> _success;
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public List<vt_PlayerItem> Success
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
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.List) {
              {
                Success = new List<vt_PlayerItem>();
                TList _list84 = iprot.ReadListBegin();
                for( int _i85 = 0; _i85 < _list84.Count; ++_i85)
                {
                  vt_PlayerItem _elem86;
                  _elem86 = Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                  Success.Add(_elem86);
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
      TStruct struc = new TStruct("ShowAdTimeBox_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vt_PlayerItem _iter87 in Success)
            {
              oprot.WriteBinary(Serializer.Serialize(_iter87));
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

}

#pragma warning restore 1591
