/*
 * Stores one purchase record: who bought, through which market, which product, at what price, and
 * its order and receipt data. It also keeps four timestamps and a whoUpdate text field. PurchaseId
 * is the only key. Every property reads and writes its private field directly, with no validation.
 * The string fields start null and the date fields start at default(DateTime).
 */
using System;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// Table: vt_Purchase
/// </summary>
[Serializable]
[Table("vt_Purchase")]
public class vt_Purchase
{
    [SerializeField][PacketSerializeField]
    private long purchaseId;
    [SerializeField][PacketSerializeField]
    private long accountId;
    [SerializeField][PacketSerializeField]
    private long playerId;
    /// <summary>
    /// state, purchaseType and productType are free strings, not enums, so any value can be stored.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private String state;
    [SerializeField][PacketSerializeField]
    private String purchaseType;
    /// <summary>
    /// market is a short.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private short market;
    [SerializeField][PacketSerializeField]
    private String productType;
    /// <summary>
    /// productId is a string here, while vt_PlayerFreeGacha uses an int ProductId. The two cannot
    /// be compared directly.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private String productId;
    /// <summary>
    /// itemId is a long, unlike the int ItemId in vt_PlayerItemFixed.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private long itemId;
    [SerializeField][PacketSerializeField]
    private String currency;
    /// <summary>
    /// price and priceKr are decimal, which avoids binary floating-point rounding in amounts. The
    /// two are stored separately, and nothing here converts one to the other.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private decimal price;
    [SerializeField][PacketSerializeField]
    private decimal priceKr;
    /// <summary>
    /// Four DateTime fields follow: registered, purchase, verified and expire. Each stays at
    /// default(DateTime) until assigned.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private DateTime registeredDate;
    [SerializeField][PacketSerializeField]
    private String orderId;
    [SerializeField][PacketSerializeField]
    private String orderToken;
    /// <summary>
    /// receipt and receiptJson are two separate strings, and this class does not parse either one.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private String receipt;
    [SerializeField][PacketSerializeField]
    private String receiptJson;
    [SerializeField][PacketSerializeField]
    private DateTime purchaseDate;
    [SerializeField][PacketSerializeField]
    private DateTime verifiedDate;
    [SerializeField][PacketSerializeField]
    private DateTime expireDate;
    [SerializeField][PacketSerializeField]
    private String whoUpdate;

    /// <summary>
    /// Unlike the other keys in these files, this key has no DatabaseGenerated setting.
    /// </summary>
    [Key, Column(Order = 0)]
    public long PurchaseId
    {
        get { return this.purchaseId; }
        set { this.purchaseId = value; }
    }

    public long AccountId
    {
        get { return this.accountId; }
        set { this.accountId = value; }
    }

    public long PlayerId
    {
        get { return this.playerId; }
        set { this.playerId = value; }
    }

    public String State
    {
        get { return this.state; }
        set { this.state = value; }
    }

    public String PurchaseType
    {
        get { return this.purchaseType; }
        set { this.purchaseType = value; }
    }

    public short Market
    {
        get { return this.market; }
        set { this.market = value; }
    }

    public String ProductType
    {
        get { return this.productType; }
        set { this.productType = value; }
    }

    public String ProductId
    {
        get { return this.productId; }
        set { this.productId = value; }
    }

    public long ItemId
    {
        get { return this.itemId; }
        set { this.itemId = value; }
    }

    public String Currency
    {
        get { return this.currency; }
        set { this.currency = value; }
    }

    public decimal Price
    {
        get { return this.price; }
        set { this.price = value; }
    }

    public decimal PriceKr
    {
        get { return this.priceKr; }
        set { this.priceKr = value; }
    }

    public DateTime RegisteredDate
    {
        get { return this.registeredDate; }
        set { this.registeredDate = value; }
    }

    public String OrderId
    {
        get { return this.orderId; }
        set { this.orderId = value; }
    }

    public String OrderToken
    {
        get { return this.orderToken; }
        set { this.orderToken = value; }
    }

    public String Receipt
    {
        get { return this.receipt; }
        set { this.receipt = value; }
    }

    public String ReceiptJson
    {
        get { return this.receiptJson; }
        set { this.receiptJson = value; }
    }

    public DateTime PurchaseDate
    {
        get { return this.purchaseDate; }
        set { this.purchaseDate = value; }
    }

    public DateTime VerifiedDate
    {
        get { return this.verifiedDate; }
        set { this.verifiedDate = value; }
    }

    public DateTime ExpireDate
    {
        get { return this.expireDate; }
        set { this.expireDate = value; }
    }

    public String WhoUpdate
    {
        get { return this.whoUpdate; }
        set { this.whoUpdate = value; }
    }
}
