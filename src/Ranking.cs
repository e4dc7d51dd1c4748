/*
 * One leaderboard row; CompareTo orders rows by ascending rank.
 */
using System;
using UnityEngine;

public class Ranking : IComparable<Ranking>
{
    public int roleid;
    public string score;
    public string name;
    public int rank;
    public bool isMe;

    public int CompareTo(Ranking other)
    {
        return rank - other.rank;
    }
}
