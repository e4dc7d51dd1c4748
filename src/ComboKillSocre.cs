/*
 * Turns a kill-streak length into its configured reward score by copying the nine comboKill2 to
 * comboKill10 values of a GameReward into an array indexed by streak length minus two.
 */
using com.syvanex.data;

public class ComboKillSocre
{
    private readonly int[] scores;

    public ComboKillSocre(GameReward reward)
    {
        scores = new int[9];
        scores[0] = reward.comboKill2;
        scores[1] = reward.comboKill3;
        scores[2] = reward.comboKill4;
        scores[3] = reward.comboKill5;
        scores[4] = reward.comboKill6;
        scores[5] = reward.comboKill7;
        scores[6] = reward.comboKill8;
        scores[7] = reward.comboKill9;
        scores[8] = reward.comboKill10;
    }

    public int KillScore(int kills)
    {
        if (kills <= 1)
        {
            return 0;
        }
        // Streaks past ten keep the ten-kill score; 4 kills reads scores[2], the comboKill4 value.
        return kills > 10 ? scores[8] : scores[kills - 2];
    }
}
