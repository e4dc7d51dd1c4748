/// <summary>
/// Panel with no members of its own; all behaviour comes from TPanel.
/// </summary>
public class BattleRecord : TPanel
{
}
