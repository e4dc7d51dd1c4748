/*
 * Renders one equipment set into a slot: each picker shows the item stored at its own position in
 * the set, then the set's score and 1-based number are written. Highlighting goes through two
 * static fields shared by all slots. Turning one slot on turns off whichever slot was lit before,
 * so one slot stays lit across every carousel.
 */
using System.Collections;
using com.syvanex.data;
using com.syvanex.equip;
using UnityEngine;

public class BattleEquipItemSlot : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until Render assigns a set; the carousel handlers skip or ignore slots with a
    /// negative tab.
    /// </summary>
    public int tab = -1;

    public BattleEquipPicker[] equipPickers;
    public UILabel score;
    public UILabel indexLabel;

    public GameObject highlight;
    private UISprite pattern;
    private static GameObject gHighlight;
    private static UISprite gPattern;

    public IEnumerator Render(int tab)
    {
        this.tab = tab;

        Equip equip = EquipManager.GetEquip(tab);
        // Pickers render one after another, each waiting for its icon to load.
        for (int equipIndex = 0; equipIndex < equipPickers.Length; equipIndex++)
        {
            int position = equipPickers[equipIndex].position;

            int itemid;
            // Each picker goes back to the placeholder first, as when the slot was hidden, so a
            // position with no item, or with an unknown item id, is skipped and shows nothing.
            equipPickers[equipIndex].OnDisable();
            if (equip.equipmap.TryGetValue(position, out itemid))
            {
                // An item id missing from GameData leaves that picker in its placeholder state.
                Item item = GameData.instance.getItem(itemid);
                if (item == null)
                {
                    continue;
                }
                equipPickers[equipIndex].SetDataSource(item);
                // 图标载入
                yield return StartCoroutine(equipPickers[equipIndex].Render());
            }
        }

        EquipManager.EquipScore equipScore = EquipManager.getEquipScore(tab);
        score.text = equipScore.score.ToString();
        // The shown number is 1-based, so tab 0 reads as 1.
        indexLabel.text = (tab + 1).ToString();
    }

    public void Awake()
    {
        // The optional child named Pattern is tinted along with the highlight. Slots without it
        // only toggle the highlight object.
        Transform spTran = transform.FindChild("Pattern");
        if (spTran != null)
        {
            pattern = spTran.GetComponent<UISprite>();
        }
    }

    public void OnDisable()
    {
        if (score != null)
        {
            score.text = string.Empty;
        }
        if (indexLabel != null)
        {
            indexLabel.text = string.Empty;
        }
    }

    public void ActiveHighlight(bool isactive)
    {
        highlight.SetActive(isactive);

        if (pattern != null)
        {
            pattern.color = isactive ? Color.black : Color.white;
        }

        // Turning a slot on first resets the previously lit slot, then records this slot as the
        // lit one.
        if (isactive)
        {
            if (gHighlight != null)
            {
                gHighlight.SetActive(false);
            }
            if (gPattern != null)
            {
                gPattern.color = Color.white;
            }

            gHighlight = highlight;
            gPattern = pattern;
        } else if (gHighlight == highlight)
        {
            gHighlight = null;
            gPattern = null;
        }
    }
}
