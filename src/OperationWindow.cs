/// <summary>
/// Window subtype that adds no members of its own.
/// </summary>
public class OperationWindow : Window
{
}
