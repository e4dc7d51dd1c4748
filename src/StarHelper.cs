/*
 * Colours star sprites from a score where every three points lights one star white, a remainder of
 * two tints the next star, and all others go gray.
 */
using UnityEngine;

public class StarHelper
{
    public static void renderStar(UISprite[] sprites, int star)
    {
        int mod = star % 3;
        int count;

        bool flag = false;
        if (mod == 0)
        {
            count = star / 3;
        }
        else
        {
            count = star / 3;
            if (mod == 2)
            {
                flag = true;
            }
        }

        // Star 8 gives two white, one tinted, the rest gray.
        for (int i=0; i<sprites.Length; i++)
        {
            if (count > 0 && i < count)
            {
                sprites[i].color = Color.white;
            }
            else if (flag && i == count)
            {
                sprites[i].color = new Color(86f / 255f, 90f / 255f, 145f / 255f);
            }
            else
            {
                sprites[i].color = Color.gray;
            }
        }
    }
}
