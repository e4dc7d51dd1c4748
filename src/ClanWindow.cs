/// <summary>
/// The clan window ("NewClanWindow"): the tab it opens on is chosen before it loads.
/// </summary>
public class ClanWindow : Window
{
    public enum PanelType
    {
        Detail,
        ClanTab,
        ApplyTab
    }

    public static PanelType panelType;
}
