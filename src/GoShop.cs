/// <summary>
/// Opens the shop window preselected to the current picker's equipment group, then closes this
/// dialog.
/// </summary>
public class GoShop : Dialog
{
    public void onGoShop()
    {
        ShopWindow shopWindow = (ShopWindow)WindowMgr.GetWindow("ShopWindow");
        shopWindow.SetSelectedState(CurrentPicker.instance.equipGroup);
        WindowMgr.Show(shopWindow, true);
        DialogMgr.Hide(this);
    }
}
