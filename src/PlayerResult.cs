/// <summary>
/// Carries one player's result values; From builds a fresh instance and fills all nine of its
/// fields from a PlayerRecord, so later assignments to the result's fields leave the record
/// untouched.
/// </summary>
public class PlayerResult {
    public int roleid;
    public string name;
    public int head;
    public int rank;
    public int score;
    public int kills;
    public int deads;
    public int side;
    public int stars;

    public static PlayerResult From(PlayerRecord record) {
        PlayerResult result = new PlayerResult();
        result.roleid = record.roleid;
        result.name = record.name;
        result.head = record.head;
        result.rank = record.rank;
        result.kills = record.kills;
        result.deads = record.deads;
        result.score = record.score;
        result.side = record.side;
        result.stars = record.stars;
        return result;
    }
}
