/*
 * Highlights one UI widget for a guided step: assigning targetComponent tints every other widget
 * under the first active UIRoot gray, restores the target's own colour, and places a fresh arrow
 * and the HTML hint box beside it. Text arrives through content, and on each HTML change the
 * container is rescaled to the text bounds plus borderSize; placement reads that scale, so it
 * assumes the resize has already run.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * 新手指引工具类 
 */
public class GuideTool : MonoBehaviour
{
    private static GuideTool mInstance;
    public static GuideTool instance;

    /// <summary>
    /// Added once per axis to the measured HTML size, so it widens the box by that amount overall,
    /// not per side.
    /// </summary>
    public int borderSize = 1;

    public NGUIHTML html;
    public UISprite htmlContainer;
    public UIAtlas arrowAtlas;
    private UISprite arrow;
    // each widget's own colour, kept when it is first tinted gray
    private readonly Dictionary<UIWidget, Color> colors = new Dictionary<UIWidget, Color>();

    /* 当前组件 */
    private string _mCurrentComponent;

    [HideInInspector]
    public string targetComponent
    {
        get
        {
            return _mCurrentComponent;
        }
        // Every assignment reruns the whole gray-out and arrow pass, even with an unchanged name.
        set
        {
            _mCurrentComponent = value;
            // 指引
            displayIndicator();
        }
    }

    [HideInInspector]
    public string content
    {
        set
        {
            html.html = value;
        }
    }

    public void Awake()
    {
        instance = this;
    }

    public void Start()
    {
        HtmlEngineMgr.instance.fontFace = "STFANGSO";
        HtmlEngineMgr.instance.fontSize = 20;

        // The handler is attached in Start, so HTML changes before Start do not resize the
        // container through it.
        html.onHtmlChanged += onResizeBackground;
    }

    // 实时更新背景框大小
    void onResizeBackground()
    {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds (this.html.gameObject.transform);
        // Scale doubles as size: text bounds of 200 by 80 with borderSize 1 give a container scale
        // of 201 by 81.
        htmlContainer.transform.localScale = bounds.size + new Vector3(borderSize, borderSize, borderSize);
    }
    

    /* 指引箭头 */
    public enum GuideArrow
    {
        Left = 0, Top, Right, Bottom
    };

    private void displayIndicator()
    {
        UIRoot [] roots = NGUITools.FindActive<UIRoot>();
        if (roots.Length > 0) {
            UIRoot root = roots[0];
            UIWidget [] widgets = root.GetComponentsInChildren<UIWidget>();

            // Matching is by GameObject name, and the loop stops at the first target, so widgets
            // listed after it are left untinted.
            foreach (UIWidget widget in widgets) {
                string nm = widget.gameObject.name;
                // Every widget except the target, the hint container, widgets named "label" and
                // children of the HTML object is tinted gray; a target tinted before gets its own
                // colour back.
                if (!nm.Equals(targetComponent) && !nm.Equals(htmlContainer.gameObject.name) && !nm.Equals("label") && !widget.transform.parent.gameObject.name.Equals(html.gameObject.name)) {
                    // Only the first colour seen is stored, so later passes never record gray as a
                    // widget's own colour.
                    if (!colors.ContainsKey(widget)) colors[widget] = widget.color;
                    widget.color = Color.gray;
                }
                if (nm.Equals(targetComponent)) 
                {
                    Color color;
                    if (colors.TryGetValue(widget, out color)) widget.color = color;
                    float x = widget.transform.localPosition.x;
                    float y = widget.transform.localPosition.y;
                    float w = htmlContainer.transform.localScale.x / 2.0f;
                    float h = htmlContainer.transform.localScale.y / 2.0f;

                    // When y is exactly 0 neither placement branch runs and this (1, 1, 1) default
                    // is used.
                    Vector3 arrow_position = Vector3.one;

                    // A new arrow sprite is added on each call; the previous arrow is removed.
                    if (arrow != null) NGUITools.Destroy(arrow.gameObject);
                    UISprite arrowSprite = NGUITools.AddWidget<UISprite>(widget.transform.parent.gameObject);
                    arrow = arrowSprite;
                    arrowSprite.atlas = arrowAtlas;
                    arrowSprite.spriteName = "guide_arrow_down";

                    bool showTop = true;

                    // Keeps the box on screen horizontally: with width 800, x = -350 and w = 100,
                    // -450 < -400, so x + w = -250 is used.
                    if (y > 0) {
                        if (x < 0f) {
                            if (-w + x < -Screen.width / 2) {
                                arrow_position.x = x + w;
                            } else {
                                arrow_position.x = x - w / 2;
                            }
                        } else {
                            if (w + x > Screen.width / 2) {
                                arrow_position.x = x - w;
                            } else {
                                arrow_position.x = x - w / 2;
                            }
                        }

                        // The box would pass the top edge, so the arrow is turned 180 degrees and
                        // both go below the target: height 600, y = 250 and h = 60 give 310 > 300.
                        if (h + y > Screen.height / 2) {
                            arrow_position.y = y - h;
                            arrowSprite.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 180f));
                            showTop = false;
                        } else {
                            arrow_position.y = y + h;
                        }
                    }

                    // In the lower half showTop stays true, so the arrow and box are still drawn
                    // above the target, offset from the y chosen here.
                    if (y < 0) {
                        if (x < 0f) {
                            if (-w + x < -Screen.width / 2) {
                                arrow_position.x = x + w;
                            } else {
                                arrow_position.x = x - w / 2;
                            }
                        } else {
                            if (w + x > Screen.width / 2) {
                                arrow_position.x = x - w;
                            } else {
                                arrow_position.x = x - w / 2;
                            }
                        }

                        if (-h + y < -Screen.height / 2) {
                            arrow_position.y = y + h;
                        } else {
                            arrow_position.y = y - h;
                        }
                    }

                    if (!showTop) {
                        // The arrow sits half its own height plus half the widget's height below
                        // the widget, and the box one full arrow height past that anchor.
                        arrowSprite.transform.localPosition = widget.transform.localPosition + new Vector3(0f, -(arrowSprite.transform.localScale.y) / 2 - widget.transform.localScale.y / 2, -5);
                        htmlContainer.transform.localPosition = arrow_position + new Vector3(0f, -arrowSprite.transform.localScale.y - widget.transform.localScale.y / 2, 0f);
                        // The HTML is moved w left and h up from the container's position, at z
                        // -2.
                        html.transform.localPosition = htmlContainer.transform.localPosition + new Vector3(-w, h, -2);
                    } else {
                        arrowSprite.transform.localPosition = widget.transform.localPosition + new Vector3(0f, (arrowSprite.transform.localScale.y) / 2 + widget.transform.localScale.y / 2, -5);
                        htmlContainer.transform.localPosition = arrow_position + new Vector3(0f, arrowSprite.transform.localScale.y + widget.transform.localScale.y / 2, 0f);
                        html.transform.localPosition = htmlContainer.transform.localPosition + new Vector3(-w, h, -2);
                    }
                    break;
                }
            } // end foreach
        }
    }

    private void hideIndicator()
    {

    } // end hideIndicator()
    
}
