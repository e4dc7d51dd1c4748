/*
 * Drives one weapon research panel: spending study points to advance the current part and
 * promoting it with pieces. Button clicks call Strengthener, which reports back through the
 * ProgressGun and PromoteGun events subscribed in OnEnable; those play a gurgle animation whose
 * completion starts the Render coroutine, which refreshes counts, sliders and effects and finally
 * re-enables the buttons. EnableOperatons locks the buttons and sets Strengthener.AdvanceRolling
 * while that chain runs. An optional buy button offers the shop item tied to the part's model type
 * until the depot holds it.
 */
using UnityEngine;
using com.syvanex.data;
using System.Collections;
using System.Globalization;

public class PromoteUnit : MonoBehaviour {
	public UILabel title;
	public UITexture texture;
	public EquipLevel stars;
	public UISprite levelTag;

	public PromoteProgress progress;
	public PromoteGurgle gurglePoint;
	public PromoteGurgle gurglePiece;
	public GameObject pointProgObj;
	public GameObject pieceProgObj;
	public UISlider point_slider;
	public UILabel point_progress;
	public UISlider piece_slider;
	public UILabel piece_progress;
	public UIButton strength;
	public UIButton promote;
	public UILabel pointCount;
	public UILabel pieceCount;
	public Transform pieceTrans;
	public Transform pointTrans;

	public GameObject advance;
	public GameObject final;
	public GameObject buy;
	public UILabel price;
	public UISprite currency;

	/// <summary>
	/// Shop entry for the part's prototype item, set by JudgeBuyState and cleared in OnDisable;
	/// OnBuy and OnDone read it.
	/// </summary>
	Shop shopPrototype;
	/// <summary>
	/// True while the buy button is shown because the depot lacks the prototype item; OnBuySuccess
	/// only reacts while it is set.
	/// </summary>
	bool needBuy;

	EffectCharger pointReady;
	EffectCharger pieceReady;
	EffectCharger receiveFlag;
	EffectCharger pointUp;
	EffectCharger pieceUp;

	public void Awake() {
		UIEventListener.Get (strength.gameObject).onClick += OnStrength;
		UIEventListener.Get (promote.gameObject).onClick += OnPromote;
        // The buy button is optional; the later buy steps check buy or shopPrototype before using
        // them.
        if (buy != null)
        {
            UIEventListener.Get(buy).onClick += OnBuy;
            buy.SetActive(false);
            needBuy = false;
        }

        // Effect holders on the buttons, the icon and the gurgle destinations; Render lights them
        // and OnDisable switches them all off.
        pointReady = strength.GetComponent<EffectCharger>();
        pieceReady = promote.GetComponent<EffectCharger>();
        receiveFlag = texture.GetComponent<EffectCharger>();
        pointUp = gurglePoint.destination.GetComponent<EffectCharger>();
        pieceUp = gurglePiece.destination.GetComponent<EffectCharger>();

        // Holding the piece or point area shows its tip, and releasing hides it.
        UIEventListener.Get(pieceTrans.gameObject).onPress += OnPieceTips;
        UIEventListener.Get(pointTrans.gameObject).onPress += OnPointTips;
	}


    void OnPieceTips(GameObject go, bool press)
    {
        if (press)
        {
            UITips.ShowText(TextPool.Get(642), pieceTrans);
        }
        else
        {
            UITips.HideText();
        }
    }
    void OnPointTips(GameObject go, bool press)
    {
        if (press)
        {
            UITips.ShowText(TextPool.Get(643), pointTrans);
        }
        else
        {
            UITips.HideText();
        }
    }


	void OnStrength(GameObject go) {
        Part part = Strengthener.CurrentPart;
        if (part != null) {
            // Spends part.price points; on a true result the buttons stay locked until Render
            // re-enables them after the ProgressGun animation.
            var ret = Strengthener.GoProgress(part.price);
            EnableOperatons(!ret);
		}
	}

	void OnPromote(GameObject go) {
        // Same locking rule as OnStrength; the PromoteGun handler continues from here.
        var ret = Strengthener.GoPromote();
        EnableOperatons(!ret);
	}

	void OnBuy(GameObject go) {
		if (shopPrototype != null) {

			// Below the unlock rank a notice with the required rank is shown and no purchase is
			// offered.
			if (UserManager.GetRank() < shopPrototype.unlockLevel) {
				string callboardText = TextPool.Get (123) + TextPool.Get (166, shopPrototype.unlockLevel);
				Callboard.Show (callboardText);
				return;
			}

            // The same sale rate feeds both the affordability check and the price shown in the
            // confirm text.
            float saleRate = RechargeManager.GetFinalSaleRate(shopPrototype);
			if (UserManager.CanBuy (shopPrototype, saleRate)) {
				ConfirmBox confirmBox = (ConfirmBox)ModalMgr.Load ("ConfirmBox");
                	
				Item item = GameData.instance.getItem (shopPrototype.itemId);
				confirmBox.Show (TextPool.Get (463, item.name, GameData.Currency (shopPrototype, saleRate)), 
					TextPool.GetConcept (34), ConfirmBox.Type.YesNo);
				// The purchase is sent only when the player answers Yes.
				confirmBox.Done = OnDone;
			}
        }
    }

    void OnDone (ConfirmBox.Style ret) {
        // shopPrototype is rechecked here because OnDisable clears it.
        if (ret == ConfirmBox.Style.Yes && shopPrototype != null) {
            DepotManager.SendBuy(shopPrototype.id);
        }
    }

    public void OnEnable() {
        this.gurglePoint.Clear();
        this.gurglePiece.Clear();

		// Paired with the removals in OnDisable, so these handlers run only while the panel is
		// enabled.
		Strengthener.PromoteGun += OnPromoteGun;
		Strengthener.ProgressGun += OnProgressGun;
        DepotManager.onPackageAdded += OnBuySuccess;
	}

	public void OnDisable() {
		Strengthener.PromoteGun -= OnPromoteGun;
		Strengthener.ProgressGun -= OnProgressGun;
        DepotManager.onPackageAdded -= OnBuySuccess;

		// Resets the panel to a blank, unlocked state, which also sets Strengthener.AdvanceRolling
		// back to false.
		this.texture.mainTexture = null;
		this.title.text = string.Empty;
		Judger.SetLevelTag (levelTag, null);
		EnableOperatons (true);
        EffectCharger.Changed(this.pointReady, false, true);
        EffectCharger.Changed(this.pieceReady, false, true);
        EffectCharger.Changed(this.receiveFlag, false, true);
        EffectCharger.Changed(this.pointUp, false, true);
        EffectCharger.Changed(this.pieceUp, false, true);

		if (buy != null) {
			needBuy = false;
			buy.SetActive (false);
			this.shopPrototype = null;
		}
	}

	void OnPromoteGun(int gunid) {
		EnableOperatons (false);
		Part part = Strengthener.CurrentPart;
		if (part != null) {
			// A part with a piece id first animates its pieces; the count is the previous part's
			// parts, or the full sprite count when there is no previous part.
			if (part.pieceId != 0) {
				EffectCharger.Changed(this.receiveFlag, true, true);
                this.gurglePiece.Complete = this.OnPieceGurgleComplete;
                Part next = Strengthener.PrevPart;
				this.gurglePiece.Startup (next == null ? this.gurglePiece.sprites.Length : next.parts, "Icon_Splinter", 3);
			} else {
                // Without a piece id the promote render starts at once, with no animation.
                StartCoroutine(Render(RenderType.Promote));
			}
		}
	}

	void OnProgressGun(int gunid, int prog) {
		EnableOperatons (false);
        EffectCharger.Changed(this.receiveFlag, true, true);
		this.gurglePoint.Complete = this.OnPointGurgleComplete;
		Part part = Strengthener.CurrentPart;
		// The animation count is part.price, or all sprites when there is no current part.
		this.gurglePoint.Startup (part == null ? this.gurglePoint.sprites.Length : part.price, "Icon_ResearchPoints", prog);
	}

	void OnPieceGurgleComplete () {
		StartCoroutine(Render(RenderType.Promote));
	}

	void OnPointGurgleComplete () {
        StartCoroutine(Render(RenderType.Progress));
    }

	void EnableOperatons (bool enable) {
		this.strength.isEnabled = enable;
		this.promote.isEnabled = enable;
		// AdvanceRolling is the inverse of the button state, so it is true exactly while
		// operations are locked.
		Strengthener.AdvanceRolling = !enable;
	}

    void OnBuySuccess(System.Collections.Generic.LinkedList<com.syvanex.item.Item> items) {
        // Reacts only to the first added item matching the prototype; the buy button is then
        // hidden and the progress bar and buttons are redrawn for the current part.
        if (needBuy && shopPrototype != null) {
            foreach (com.syvanex.item.Item item in items) {
                if (item.id == shopPrototype.itemId) {
                    needBuy = false;
                    buy.SetActive(needBuy);

                    Part part = Strengthener.CurrentPart;
                    int progress = Strengthener.GetGunProgress(part.id);
                    this.progress.Set(part, progress);
                    JudgePromoteState(part, progress);

                    return;
                }
            }
        }
    }

	/// <summary>
	/// First draws the whole panel, Progress follows a study point spend, Promote follows a
	/// promotion.
	/// </summary>
	public enum RenderType {
		First,
		Progress,
		Promote,
	}

	public IEnumerator Render(RenderType type) {

        // Waits one frame before reading Strengthener state.
        yield return 0;
		Part part = Strengthener.CurrentPart;
		if (part != null) {
            if (type == RenderType.First)
            {
                // Buy state is judged only on the first render; later renders pause 0.3 seconds
                // instead.
                this.JudgeBuyState(part);
            }
            else
            {
                yield return new WaitForSeconds(.3f);
            }

			int prog = Strengthener.GetGunProgress (part.id);
			int pieces = Strengthener.GetPieces (part);
			Part next = Strengthener.NextPart;

            this.pieceCount.text = pieces.ToString(CultureInfo.InvariantCulture);
            this.pointCount.text = Strengthener.studyPoint.ToString(CultureInfo.InvariantCulture);
			switch(type) {
            case RenderType.First: {
				this.UpdateStates (part, next, prog);
                // The point progress shows while prog is below maxHolding, the piece progress from
                // then on if the part uses pieces.
                this.pointProgObj.SetActive(prog < part.maxHolding);
                this.pieceProgObj.SetActive(prog >= part.maxHolding && part.pieceId != 0);
			} break;
			case RenderType.Progress: {
                EffectCharger.Changed(pointUp, true, true);

				this.progress.Add (prog);
				this.JudgePromoteState (part, prog);
			} break;
			case RenderType.Promote: {
                EffectCharger.Changed(pieceUp, true, true);
				AudioTools.PlayAudio(52);

				this.progress.Piece (part);
                yield return new WaitForSeconds(1f);
			} break;
			default: break;
			}

            if (part.price > 0)
            {
                // The label clamps to the price but the slider gets the raw ratio: with 150 points
                // and price 100 the label reads 100/100 and the value passed is 1.5.
                int price = Mathf.Clamp(Strengthener.studyPoint, 0, part.price);
                this.point_progress.text = string.Format("{0}/{1}", price, part.price);
                this.point_slider.sliderValue = (float)(Strengthener.studyPoint) / part.price;
            }
            else
            {
                // A price of zero shows no text and a full slider; the piece bar below follows the
                // same rule with part.parts.
                this.point_progress.text = string.Empty;
                this.point_slider.sliderValue = 1f;
            }
            if (part.parts > 0)
            {
                int piece = Mathf.Clamp(pieces, 0, part.parts);
                this.piece_progress.text = string.Format("{0}/{1}", piece, part.parts);
                this.piece_slider.sliderValue = (float)pieces / part.parts;
            }
            else
            {
                this.piece_progress.text = string.Empty;
                this.piece_slider.sliderValue = 1f;
            }

            EffectCharger.Changed(this.receiveFlag, false, true);
            // Each ready effect lights when its cost is above zero and fully covered, e.g. price
            // 100 with 100 points lights pointReady.
            EffectCharger.Changed(this.pointReady, 0 < part.price && !(part.price > Strengthener.studyPoint), true);
            EffectCharger.Changed(this.pieceReady, 0 < part.parts && !(part.parts > pieces), true);


            if (type == RenderType.First || type == RenderType.Promote) {
                // Title, stars, level tag and texture reload only on first render or after a
                // promotion.
                AssetLoader loader = WindowMgr.current.loader;
                Item item = GameData.instance.getItem(part.id);
                if (item != null) {
                    this.title.text = item.name;
                    this.stars.SetLevel(item.star);
                    Judger.SetLevelTag(this.levelTag, item.levelTag);

                    string path = SuperWeapon.GetPath(item);
                    yield return loader.Load(path, true);
                    this.texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
                } else {
                    // Without item data the coroutine ends here, skipping the later steps
                    // including EnableOperatons(true).
                    yield break;
                }
			}

            if (type == RenderType.Progress || type == RenderType.Promote) {
                // 停一点，让升级的变化能被感觉到.
                bool promote = type == RenderType.Promote;
                yield return new WaitForSeconds(promote ? 3f : 1f);
                EffectCharger.Changed(this.pointUp, false, true);
                EffectCharger.Changed(this.pieceUp, false, true);
                // Visibility is recomputed after the pause, so the switch shows once the up
                // effects have played.
                this.pointProgObj.SetActive(prog < part.maxHolding);
                this.pieceProgObj.SetActive(prog >= part.maxHolding && part.pieceId != 0);
                if (promote) {
                    this.UpdateStates(part, next, prog);
                }
            }


			// A part needing no pieces promotes itself once progress is full: maxHolding 5, prog 5
			// and parts 0 call GoPromote.
			if (0 < part.maxHolding && part.maxHolding <= prog && part.parts < 1) {
                Strengthener.GoPromote();
			}

			this.EnableOperatons (true);
		}
    }

    /// <summary>
    /// With no next part the final view shows with a filled bar; otherwise the advance view shows
    /// current progress and button state.
    /// </summary>
    private void UpdateStates (Part part, Part next, int prog) {
        if (next == null) {
            this.advance.SetActive(false);
            this.final.SetActive(true);
            this.progress.Fill(part);
        } else {
            this.advance.SetActive(true);
            this.final.SetActive(false);
			this.progress.Set(part, prog);
			JudgePromoteState(part, prog);
        }
			}

    private void JudgeBuyState(Part part) {
		if (buy != null) {
            // needBuy is reset first, so a missing shop entry or an owned item leaves the button
            // hidden.
            this.needBuy = false;
            shopPrototype = ShopPrototype(part);
            if (shopPrototype != null) {
                bool contains = DepotManager.Contains(shopPrototype.itemId);
                if (!contains) {
                    needBuy = true;
                    float saleRate = RechargeManager.GetFinalSaleRate(shopPrototype);
                    // Price and currency icon are set only when the button will be visible.
                    GameData.SetIconPrice(currency, price, shopPrototype, saleRate);
                }
            }
			buy.SetActive(this.needBuy);
		}
    }

    private void JudgePromoteState(Part part, int prog) {
        // A negative CurrentVersion hides both buttons; otherwise exactly one shows, strength
        // while prog is below maxHolding and promote from then on, e.g. maxHolding 3 with prog 3
        // shows promote.
        bool has = Strengthener.CurrentVersion >= 0;
        bool can = prog < part.maxHolding;

        this.strength.gameObject.SetActive(has && can);
        this.promote.gameObject.SetActive(has && !can);
    }

    public static Shop ShopPrototype(Part part) {
        if (part != null) {
            // Maps the part's model type to its prototype item id and returns that item's shop
            // entry, or null for a null part or unknown item.
            int itemId = ResearchData.GetPrototype(part.modelType);
            Item item = GameData.instance.getItem(itemId);
            if (item != null) {
                return GameData.instance.GetItemShopEx(item.id);
            }
        }

        return null;
    }
}
