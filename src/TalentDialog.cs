/*
 * Dialog subclass with no members of its own; all of its behaviour comes from Dialog.
 */
using UnityEngine;
using Talent = com.syvanex.data.Talent;
public class TalentDialog : Dialog {

}
