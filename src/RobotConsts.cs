/*
 * Computes a robot's stats from its rank, skill and team levels, and turns reaction or accuracy
 * scores into aim and firing timing. Reaction and Accuracy map ranks 1 to 100 onto scores from 500
 * to 1985, the scale that the timing formulas measure against 2000. Halt and Part roll Unity's
 * Random, so repeated calls with the same input can differ.
 */
using UnityEngine;

public sealed class RobotConsts
{
	public const int HPFull = 100;
	public const int ACFull = 0;
	public const int LevelMin = 1;
	public const int LevelMax = 4;
	public const int RankMin = 1;
	public const int RankMax = 100;
	public const int Lifebase = 80;
	public const int Liferankplus = 1;
	public const int Lifeskillplus = 5;
	public const int LifeTeamskillplus = 1;
	public const int Lifemin = 80;
	public const int Lifemax = 300;
	public const int ACbase = 0;
	public const int ACrankplus = 1;
	public const int ACskillplus = 5;
	public const int ACTeamskillplus = 1;
	public const int ACmin = 0;
	public const int ACmax = 100;
	public const int Reactionbase = 500;
	public const int Reactionmin = 500;
	public const int Reactionmax = 2000;
	public const int Reactionrankplus = 15;
	public const int Accuracybase = 500;
	public const int Accuracymin = 500;
	public const int Accuracymax = 2000;
	public const int Accuracyrankplus = 15;
	
	public const float SkillDamagePlus = 0.02f;
	public const float TeamDamagePlus = 0.01f;
	public const float DaggerDamagePlus = 0.1f;
	public const float GrenadeDamagePlus = 0.1f;

	public static int Life (int rank, int skillrank = 0, int teamskill = 0)
	{
		int hp = (int)((Lifebase + (rank - 1) * Liferankplus + skillrank * Lifeskillplus) * (1f + teamskill * Liferankplus * TeamDamagePlus));
		return Mathf.Clamp(hp, Lifebase, Lifemax);
	}

	public static int AC (int rank, int skillrank = 0, int teamskill = 0)
	{
		int ac = (int)((ACbase + (rank - 1) * ACrankplus + skillrank * ACskillplus) * (1f + teamskill * ACrankplus * TeamDamagePlus));
		return ac;
	}

    public static int Reaction (int rank)
	{
		int reaction = Reactionbase + (rank - 1) * Reactionrankplus;
		return reaction;
	}

	public static int Accuracy (int rank)
	{
		int accuracy = Accuracybase + (rank - 1) * Accuracyrankplus;
		return accuracy;
	}

	public static float Veer (int reaction)
	{
		float veer = 60 + reaction * 0.15f;
		return veer;
	}

	public static float Halt (int reaction)
	{
		float rand = Random.Range(0f, 1f);
		float pau = Random.Range(0.1f, 0.3f);
		if (reaction < 800) {
			return rand < 0.9f ? pau : 0;
		} else if (reaction < 1100) {
			return rand < 0.7f ? pau : 0;
		} else if (reaction < 1400) {
			return rand < 0.5f ? pau : 0;
		} else if (reaction < 1700) {
			return rand < 0.3f ? pau : 0;
		} else {
			return rand < 0.2f ? pau : 0;
		}
	}

	public static float Sightbias (float dis)
	{
		float sg = 0.5f + 15 / dis;
		return Mathf.Clamp(sg, 0.5f, 30f);
	}

	public static float Hesitate (int reaction)
	{
		return 0.125f + 0.5f * (1 - reaction * 0.0005f);
	}

	public static float Adjusttime (int accuracy)
	{
		return 0.125f + 0.5f * (1 - accuracy * 0.0005f);
	}
	
	public static float Adjusttime (float adjust, float dis)
	{
		return adjust * Mathf.Clamp(dis / 15f, 0.3f, 1f);
	}

	public static float Distribute (float distbase, int accuracy)
	{
		return distbase + 4 * (2000 - accuracy) * 0.0005f;
	}

	public static int GunDamage (float basic, int skillrank = 0, int teamrank = 0)
	{
		return (int)(basic * (1 + skillrank * SkillDamagePlus + TeamDamagePlus * teamrank));
	}

	public static int DaggerDamage (float basic, int skillrank = 0)
	{
		return (int)(basic * (1 + skillrank * DaggerDamagePlus));
	}
	
	public static int GrenadeDamage (float basic, int skillrank = 0)
	{
		return (int)(basic * (1 + skillrank * GrenadeDamagePlus));
	}
	
	public static int Part (float dis)
	{
		float rds = Random.Range(0f, 1);
		if (dis <= 10f) {
			if (rds < 0.1f) {
				return 1;
			} else if (rds < 0.5f) {
				return 2;
			} else if (rds < 0.9f) {
				return 3;
			} else {
				return 4;
			}
		} else if (dis <= 25f) {
			if (rds < 0.2f) {
				return 1;
			} else if (rds < 0.6f) {
				return 2;
			} else {
				return 3;
			}
		} else if (dis <= 40f) {
			if (rds < 0.3f) {
				return 1;
			} else if (rds < 0.8f) {
				return 2;
			} else {
				return 3;
			}
		} else {
			return rds < 0.4f ? 2 : 1;
		}
	}

	public static float FireGap (float gapbase, float dis, int accuracy)
	{
		float weight = (2000 - accuracy) * 0.0005f * 0.2f;
		float disparam = Mathf.Clamp(dis * TeamDamagePlus, 0.05f, 1f);
		return gapbase + disparam * weight;
	}

	public static int FireCount (float dis, int accuracy)
	{
		if (dis < 1f) {
			dis = 1f;
		}
		float acrate = (accuracy) * 0.0005f;
		return Mathf.Clamp(5 + (int)(30f / dis * acrate), 5, 30);
	}

	public static float FireIdle (float dis, int accuracy)
	{
		return Mathf.Clamp(dis * 0.025f * (2000 - accuracy) * 0.0005f, 0.05f, 0.5f);
	}
}
