/*
 * Holds report, cancel and text input references and adds no behaviour to Dialog.
 */
using UnityEngine;

public class ReportDialog : Dialog
{
    public GameObject report;
    public GameObject cancel;
    public UIInput input;
}
