/*
 * Resolves the localized product name, descriptions and purchase-popup text for a shop product in
 * the current locale. GetShopMessage needs a loaded En table and selects a table by
 * LocalSwitch.CurLocal. It then matches rows on ProductId, not on a general Id, and copies their
 * strings. GetDefaultMessage gives the id's decimal text in all four fields when the table is
 * unloaded or the product is missing.
 */
using System.Collections.Generic;

public struct ShopMessage
{
    /// <summary>
    /// All four fields are written only in the constructor and read through getter-only properties.
    /// </summary>
    private string productName;
    private string productDesc;
    private string productDetail;
    private string buyPopup;

    public ShopMessage(string _productName, string _productDesc, string _productDetail, string _buyPopup)
    {
        productName = _productName;
        productDesc = _productDesc;
        productDetail = _productDetail;
        buyPopup = _buyPopup;
    }

    public string ProductName
    {
        get { return productName; }
    }

    public string ProductDesc
    {
        get { return productDesc; }
    }

    public string ProductDetail
    {
        get { return productDetail; }
    }

    public string BuyPopup
    {
        get { return buyPopup; }
    }

    /// <summary>
    /// For example, product id 9001 gives "9001" as name, description, detail and popup text alike.
    /// </summary>
    public static ShopMessage GetDefaultMessage(int id)
    {
        string message = id.ToString();
        return new ShopMessage(message, message, message, message);
    }

    /// <summary>
    /// The id passed here must be a product id, because every branch compares it against ProductId.
    /// </summary>
    public static ShopMessage GetShopMessage(int id)
    { 
        // No shop table is read until the En table is non-null.
        if (l_ShopMessageEn.List == null)
            return GetDefaultMessage(id);

        switch(LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                // List.Find scans the table in order and returns the first row whose ProductId
                // matches, or null when none does.
                l_ShopMessageKo shopKo = l_ShopMessageKo.List.Find(x => x.ProductId == id);
                if (shopKo != null)
                    return new ShopMessage(shopKo.ProductName, shopKo.ProductDesc, shopKo.ProductDetailDesc, shopKo.ProductDetailDesc);
                break;
            case LocalLanguage.JA:
                l_ShopMessageJa shopJa = l_ShopMessageJa.List.Find(x => x.ProductId == id);
                if (shopJa != null)
                    return new ShopMessage(shopJa.ProductName, shopJa.ProductDesc, shopJa.ProductDetailDesc, shopJa.ProductDetailDesc);
                break;
            case LocalLanguage.TH:
                l_ShopMessageTh shopTh = l_ShopMessageTh.List.Find(x => x.ProductId == id);
                if (shopTh != null)
                    return new ShopMessage(shopTh.ProductName, shopTh.ProductDesc, shopTh.ProductDetailDesc, shopTh.ProductDetailDesc);
                break;
            case LocalLanguage.ZH_CN:
                l_ShopMessageCN shopCN = l_ShopMessageCN.List.Find(x => x.ProductId == id);
                if (shopCN != null)
                    return new ShopMessage(shopCN.ProductName, shopCN.ProductDesc, shopCN.ProductDetailDesc, shopCN.ProductDetailDesc);
                break;
            case LocalLanguage.ZH_TW:
                l_ShopMessageTW shopTW = l_ShopMessageTW.List.Find(x => x.ProductId == id);
                if (shopTW != null)
                    return new ShopMessage(shopTW.ProductName, shopTW.ProductDesc, shopTW.ProductDetailDesc, shopTW.ProductDetailDesc);
                break;
            case LocalLanguage.VI:
                l_ShopMessageVi shopVi = l_ShopMessageVi.List.Find(x => x.ProductId == id);
                if (shopVi != null)
                    return new ShopMessage(shopVi.ProductName, shopVi.ProductDesc, shopVi.ProductDetailDesc, shopVi.ProductDetailDesc);
                break;
            case LocalLanguage.UG:
                l_ShopMessageUG shopUG = l_ShopMessageUG.List.Find(x => x.ProductId == id);
                if (shopUG != null)
                    return new ShopMessage(shopUG.ProductName, shopUG.ProductDesc, shopUG.ProductDetailDesc, shopUG.ProductDetailDesc);
                break;

            // Any locale without a case uses the En shop table.
            default:
                l_ShopMessageEn shopEn = l_ShopMessageEn.List.Find(x => x.ProductId == id);
                if (shopEn != null)
                    return new ShopMessage(shopEn.ProductName, shopEn.ProductDesc, shopEn.ProductDetailDesc, shopEn.ProductDetailDesc);
                break;
        }

        // A product with no row in the chosen locale table resolves to its id digits here, with no
        // English fallback.
        return GetDefaultMessage(id);
    }
}
