/*
 * Runs an image carousel that advances every five seconds and opens a window when the shown item
 * is tapped. Awake sizes the carousel to the images array. Each item about to activate gets its
 * texture from that array and moves the indicator. The tapped index picks a text concept that
 * names the window to open, optionally followed by '|'-separated parameters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdvertisePanel : MonoBehaviour
{
    public const string AD_AWP = "AD_AWP";
    public const string AD_FirstRecharge = "AD_FirstRecharge";
    public const string AD_M4A1 = "AD_M4A1";
    public const string AD_GoldenAK = "AD_GoldenAK";
    public const string AD_QBZ95_Camo = "AD_QBZ95_Camo";

    public Texture2D[] images;
    public DynamicListCarousel adverCarousel;
    public StaticIndicator indicator;

    static readonly Dictionary<string, int> advertises = new Dictionary<string, int>();

    public void Awake()
    {
        adverCarousel.SetItemCount(images.Length);
        adverCarousel.onPreActivate += onPreActiveAdvertise;
        adverCarousel.onItemSelected += onItemSelected;
        adverCarousel.SetActivePosition(0, true);

        advertises[AD_M4A1] = 2007;
        advertises[AD_GoldenAK] = 2001;
        advertises[AD_QBZ95_Camo] = 2005;
    }

    void onItemSelected(GameObject sender)
    {
        if (!adverCarousel.isTweening)
        {
            // Clamping keeps the index inside images, so concept ids run from 90000 to 90000 plus
            // images.Length minus one; index 2 reads concept 90002.
            int index = Mathf.Clamp(adverCarousel.activeIndex, 0, images.Length - 1);
            string windowName = TextPool.GetConcept(90000 + index);

            if (string.IsNullOrEmpty(windowName)) return;

            // A string of four '|'-separated parts passes its last three as integers to
            // SetSelectedState; if any part fails to parse, the selection is skipped but the shop
            // still opens.
            if (windowName.IndexOf("ShopWindow") == 0)
            {
                ShopWindow window = (ShopWindow)WindowMgr.GetWindow("ShopWindow");
                string[] streams = windowName.Split('|');
                if (streams.Length == 4)
                {
                    try
                    {
                        window.SetSelectedState(int.Parse(streams[1]), int.Parse(streams[2]), int.Parse(streams[3]));
                    }
                    catch (System.Exception) { }
                }

                WindowMgr.Show(window);
            }
            else if (windowName.IndexOf("ActivityForm") == 0)
            {
                string[] streams = windowName.Split('|');
                // Two parts preselect a gift id before the form loads; any other part count loads
                // the form without one.
                if (streams.Length == 2)
                {
                    try
                    {
                        PackPanel.SelectedGiftId = int.Parse(streams[1]);
                    }
                    catch (System.Exception) { }
                }

                WindowMgr.LoadWindow("ActivityForm");
            }
            else
                WindowMgr.LoadWindow(windowName);
        }
    }

    void onPreActiveAdvertise(GameObject activeObj, int index)
    {
        UITexture texture = activeObj.GetComponent<UITexture>();
        // The modulo wraps indices past the array end: with three images, index 4 shows images[1].
        texture.mainTexture = images[index % images.Length];

        indicator.setCurrentIndicator(index);
    }

    public void OnEnable()
    {
        StartCoroutine(PlayAdvertise());        
    }
    
    IEnumerator PlayAdvertise()
    {
        while (enabled)
        {
            yield return new WaitForSeconds(5);
            adverCarousel.Swipe(false);
        }
    }
}
