/*
 * Pairs an activity board with a weight that defaults to 1.
 */
using com.syvanex.data;

public class AnnounceCellData {
    public ActivityBoard board;
    public int weight;
    public AnnounceCellData() {
        weight = 1;
    }
}
