/*
 * Lets one finger drag a UI element inside the layout area and away from disallowed sides, then
 * stores the result in LLayout for its title. Awake hooks the drag event. Each drag moves the
 * element's local position. Position then converts that local position into X and Y values
 * relative to the title's anchor.
 */
using UnityEngine;

public class LMove : MonoBehaviour
{
    [HideInInspector]
    public LTitle title;

    /// <summary>
    /// Bit mask of allowed sides. A cleared bit 0 keeps y at most -44, bit 2 keeps y at least 44,
    /// bit 3 keeps x at least 44 and bit 1 keeps x at most -44; all four are set by default.
    /// </summary>
    [HideInInspector]
    public int region = (1 << 0) | (1 << 1) | (1 << 2) | (1 << 3);

    public LMove()
    {

    }

    public void Awake()
    {
        UIEventListener.Get(gameObject).onDrag += this.OnElementDrag;
    }

    void OnElementDrag(GameObject go, Vector2 delta)
    {
        // Drags with two or more touches are ignored, so a two-finger gesture does not also move
        // the element.
        if (Input.touchCount > 1)
        {
            return;
        }

        float halfHeight = 64f * 6f;
        float halfWidth = (LLayout.Width) * 0.5f;

        Vector3 position = delta;
        if (!position.Equals(Vector3.zero))
        {
            // Scales the screen-pixel delta to a 768-unit-high space; on a 1536 pixel tall screen
            // a 10 pixel drag moves 5 units.
            position *= 768.0f / Screen.height;

            position = transform.localPosition + position;
            if (((1 << 0) & region) == 0 && position.y > -44f)
            {
                position.y = -44f;
            }
            if (((1 << 2) & region) == 0 && position.y < 44f)
            {
                position.y = 44f;
            }
            if (((1 << 3) & region) == 0 && position.x < 44f)
            {
                position.x = 44f;
            }
            if (((1 << 1) & region) == 0 && position.x > -44f)
            {
                position.x = -44f;
            }

            // Keeps a 44 unit margin inside the layout; with halfHeight 384, y stays within -340
            // to 340.
            position.x = Mathf.Clamp(position.x, -halfWidth + 44f, halfWidth - 44f);
            position.y = Mathf.Clamp(position.y, -halfHeight + 44f, halfHeight - 44f);

            transform.localPosition = position;
            Position(position);
        }
    }

    public void Position(Vector3 position)
    {
        float halfHeight = 64f * 6f;
        float halfWidth = (LLayout.Width) * 0.5f;

        int anchor = LLayout.GetInt(title, LKey.Anchor);
        // With anchor bit 3 the stored X is offset by +halfWidth, with bit 1 by -halfWidth, and
        // otherwise it stays centre-relative; Y is handled the same way with bits 0 and 2. With
        // Width 1024, x of -400 under bit 3 is stored as 112.
        if ((anchor & (1 << 3)) != 0)
        {
            LLayout.SetFloat(title, LKey.X, position.x + halfWidth);
        }
        else
            if ((anchor & (1 << 1)) != 0)
        {
            LLayout.SetFloat(title, LKey.X, position.x - halfWidth);
        }
        else
        {
            LLayout.SetFloat(title, LKey.X, position.x);
        }
        if ((anchor & (1 << 0)) != 0)
        {
            LLayout.SetFloat(title, LKey.Y, position.y - halfHeight);
        }
        else
            if ((anchor & (1 << 2)) != 0)
        {
            LLayout.SetFloat(title, LKey.Y, position.y + halfHeight);
        }
        else
        {
            LLayout.SetFloat(title, LKey.Y, position.y);
        }
    }
}
