/// <summary>
/// Handler of a tap (or long press) on an item card that ClickController watches: the card's item
/// and the card itself.
/// </summary>
public delegate void Click(object item, ItemCard card);
