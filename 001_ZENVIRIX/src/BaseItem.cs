/*
 * Holds the card logic shared by every item kind. The owning card fills the properties, then
 * OnInit sets the icon through the subclass's two texture loaders and, unless Simplize was called,
 * runs the subclass's ItemSetting. ItemSetting picks from the label helpers here, each of which
 * reads playerItem and turns on only the widgets in Infos that it fills.
 */
using UnityEngine;
using UIHelp;

public abstract class BaseItem 
{
    public ItemCard.Info Infos { get; set; }
    public ItemCard.BigItem BigItem { get; set; }
    public vt_PlayerItem playerItem { get; set; }
    public ItemCard.ItemCardSize CardSize { get; set; }
    public BodyType CardPlayerBodyType { get; set; }

    /// <summary>
    /// Set by Simplize; when true, OnInit only sets the icon and skips ItemSetting.
    /// </summary>
    protected bool m_isSimple = false;

    public abstract Texture2D GetIconTexture();

    public abstract Texture2D GetIconTextureAlpha();

    public abstract void ItemSetting();

    public void OnInit()
    {
        SetIcon();

        if (m_isSimple == false) {
            ItemSetting();
        }
    }

    /// <summary>
    /// Builds a minimal card whose Infos holds only the icon and background textures and whose
    /// BigItem is null. m_isSimple keeps the label helpers, which reach other widgets, from
    /// running.
    /// </summary>
    public void Simplize(ItemCardSimple a_card, vt_PlayerItem a_pitem, BodyType bt) {
        m_isSimple = true;
        this.Infos = new ItemCard.Info() { IconTexture = a_card.IconTexture, BgTexture = a_card.BgTexture };
        this.BigItem = null;
        this.playerItem = a_pitem;
        this.CardSize = ItemCard.ItemCardSize.Small;
        this.CardPlayerBodyType = bt;
    }

    private void SetIcon()
    {
        Texture2D texture = GetIconTexture();

        // A null icon leaves the texture already on the widget in place.
        if (texture != null)
        {
            Infos.IconTexture.mainTexture = texture;
        }

        Texture2D alphaTexture = GetIconTextureAlpha();

        // The alpha texture is applied only when the icon widget is a GameUITexture; otherwise it
        // is loaded and dropped.
        if (alphaTexture != null && Infos.IconTexture is GameUITexture)
        {
            GameUITexture TexturePanel = Infos.IconTexture as GameUITexture;

            TexturePanel.alphaTexture = alphaTexture;
        }
    }

    public void SetCountLabel(int value)
    {
        NGUITools.SetActive(Infos.CountLabel.gameObject, true);

        // Blank when the count is at or below the threshold: with value 1, a count of 1 shows
        // nothing and a count of 5 shows "5".
        string countText = (playerItem.Count <= value) ? string.Empty : string.Format("{0}", playerItem.Count);

        Infos.CountLabel.text = countText;
    }

    public void SetEnchantLabel()
    {
        // Items at enchant level 0 or below keep the label hidden.
        if (0 < playerItem.Elv)
        {
            NGUITools.SetActive(Infos.EnchantLabel.gameObject, true);
            Infos.EnchantLabel.text = string.Format("Lv.{0}", playerItem.Elv);
            // The gradient turns on once the level reaches the EnchantMaxLevel system value; with
            // a max of 10, Lv.9 is plain and Lv.10 gets the gradient.
            Infos.EnchantLabel.applyGradient = (playerItem.Elv < l_SystemVariable.GetData<int>("EnchantMaxLevel")) ? false : true;
        }
    }

    public void SetGradeAndName()
    {
        NGUITools.SetActive(Infos.GradeLabelObj, true);
        NGUITools.SetActive(Infos.GradeLabel.gameObject, true);
        Infos.GradeLabel.text = UIHelper.GetGradeText(playerItem.Item.Rank);

        if (Infos.NameLabel != null)
        {
            ItemMessage itemMessage = GetItemMessage(playerItem.Item.Id);
            Infos.NameLabel.text = itemMessage.Name;
        }
    }

    public void SetQualityLabel()
    {
        // The quality id is matched against the item class table; no match hides the quality
        // badge.
        l_ItemClass itemClass = l_ItemClass.List.Find(x => x.Id == playerItem.Quality);

        if (itemClass == null)
        {
            NGUITools.SetActive(Infos.Quality.gameObject, false);
            return;
        }

        NGUITools.SetActive(Infos.Quality.gameObject, true);
        Infos.Quality.mainTexture = ResourceLoader.LoadType<Texture2D>(itemClass.AssetName, "image.assetbundle");

        string alphaTextureName = itemClass.AssetName + "_a";
        Infos.Quality.alphaTexture = ResourceLoader.LoadType<Texture2D>(alphaTextureName, "image.assetbundle");
    }

    public void SetEtcCount(string format)
    {
        // A count of 0 or less gives an empty string; otherwise the count goes through the
        // caller's format.
        string countString = (playerItem.Count <= 0) ? string.Empty : string.Format(format, playerItem.Count);

        NGUITools.SetActive(Infos.TierSprite.gameObject, false);
        ItemMessage itemMsg = GetItemMessage(playerItem.Item.Id);

        if (playerItem.Count > 0)
        {
            NGUITools.SetActive(Infos.GradeLabelObj, true);
            NGUITools.SetActive(Infos.GradeLabel.gameObject, true);
            // Big cards put the item name in the grade label and the count in the name label;
            // small cards show just the count in the grade label.
            Infos.GradeLabel.text = CardSize == ItemCard.ItemCardSize.Big ? itemMsg.Name : countString;
            Infos.GradeLabel.color = Color.white;

            if (Infos.NameLabel != null && CardSize == ItemCard.ItemCardSize.Big)
            {
                Infos.NameLabel.text = countString;
            }
        }
        else if (CardSize == ItemCard.ItemCardSize.Big)
        {
            // With nothing to count, a big card shows only the name block; a small card gets no
            // label here.
            this.BigNameOnly(itemMsg);
        }
    }

    public void BigNameOnly(ItemMessage itemMsg)
    {
        if (CardSize == ItemCard.ItemCardSize.Big)
        {
            NGUITools.SetActive(this.BigItem.GradeOnly, true);
            UILabel label = this.BigItem.GradeOnly.transform.FindChild("[LabelIconNameOnly]").GetComponent<UILabel>();
            if (label != null) {
                label.text = itemMsg.Name;
            }
        }
    }

    public ItemMessage GetItemMessage(int id)
    {
        ItemMessage itemMessage = ItemMessage.GetItemMessage(id);

        return itemMessage;
    }
}
