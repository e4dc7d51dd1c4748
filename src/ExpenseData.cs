/// <summary>
/// What the user paid for in the match in progress: the revives bought, whose count sets the price
/// of the next one.
/// </summary>
public static class ExpenseData
{
    public static int ReliveCount;

    public static void Reset()
    {
        ReliveCount = 0;
    }
}
