/*
 * Window that shows only the division promote unit. Awake hides the property panel and the group
 * and point units; RenderTask, when a current part exists, shows the property and division units
 * and starts their renders as separate coroutines.
 */
using com.syvanex.data;
using System.Collections;

public class PromoteWindow2 : Window {
    public PromoteProperty property;
    public PromoteUnit promoteGroup;
    public PromoteUnit promotePoint;
    public PromoteUnit promoteDivision;

    override
    public void Awake() {
        base.Awake();
        this.property.gameObject.SetActive(false);
        this.promoteGroup.gameObject.SetActive(false);
        this.promotePoint.gameObject.SetActive(false);
        this.promoteDivision.gameObject.SetActive(true);
    }

    override
    protected IEnumerator RenderTask() {
        Part part = Strengthener.CurrentPart;
        if (part != null) {
            this.property.gameObject.SetActive(true);
            StartCoroutine(this.property.Render(false));

            this.promoteDivision.gameObject.SetActive(true);
            StartCoroutine(this.promoteDivision.Render(PromoteUnit.RenderType.First));
        }
        // Ends at once without waiting for the started renders.
        yield break;
    }
}
