/*
 * Renders one daily task per list row and reacts to its progress. While enabled, each TaskEntry
 * listens to ActivityManager.DailyTaskAdvance, re-reads progress for its own task id and redraws.
 * RenderStatus maps progress onto the complete, effort and obtain objects, and a negative value
 * means the reward was taken.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
public class TaskEntryData
{
	public DailyTask task;
	public int progress;
	public int index;
}

public class TaskEntry : BaseListItem<TaskEntryData>
{
	public UITexture icon;
	public UILabel title;
	public UILabel notes;
	public UISprite[] icons;
	public UILabel[] amounts;
	public UILabel progress;
	
	//obtain state
	public GameObject complete;
	public GameObject obtain;
	public GameObject effort;
	
	public override void Awake ()
	{
		UIEventListener.Get(obtain).onClick += OnObtain;
		UIEventListener.Get(effort).onClick += OnEffort;
		// All three state objects start hidden, so none shows before RenderStatus runs with real
		// data.
		complete.gameObject.SetActive(false);
		obtain.SetActive(false);
		effort.SetActive (false);
	}
	
	public void OnEnable()
	{
		ActivityManager.DailyTaskAdvance += OnDailyTaskAdvance;
	}
	public void OnDisable()
	{
		icon.mainTexture = null;
		ActivityManager.DailyTaskAdvance -= OnDailyTaskAdvance;
	}

	private void OnDailyTaskAdvance(int id)
	{
		if (this.data.task.id == id) {
			// When progress turns negative right after an advance for this task, the reward dialog
			// is queued with the task's five reward amounts.
			data.progress = ActivityManager.GetDailyTaskProgress (id);
			RenderStatus (data.task, data.progress);

			if (data.progress < 0) {
				var dlg = DialogMgr.queueDialog("GetPrize", false) as AccountRewardDialog;
				if (dlg != null)
					dlg.SetData (new RewardMoney {
						gem = data.task.gemReward,
						honor = data.task.honorReward,
						gold = data.task.goldReward,
						exp = data.task.expReward,
						point = data.task.pointReward
					});
			}
		}
	}
	
	private void OnObtain(GameObject go)
	{
		ActivityManager.RequestDailyTaskReward(data.task.id);
	}
	
	private void OnEffort(GameObject go)
	{
		// Destinations are tried in the order window, form, dialog. Only the first non-empty one
		// opens, and with none set the click does nothing.
		if (!string.IsNullOrEmpty (data.task.window))
			WindowMgr.LoadWindow (data.task.window); 
		else if (!string.IsNullOrEmpty (data.task.form))
			FormMgr.Load (data.task.form);
		else if (!string.IsNullOrEmpty (data.task.dialog))
			DialogMgr.Load (data.task.dialog);
			
	}

	protected override IEnumerator RenderTask ()
	{
		yield return 0;
		Render ();
		string iconPath = GameData.instance.GetTaskIconPath (data.task);
		AssetLoader loader = WindowMgr.current.loader;
		// The icon is assigned only after the current window's loader finishes, and OnDisable
		// clears it again.
		yield return loader.Load(iconPath);
		icon.mainTexture = AssetLoader.getResource<Texture2D> (iconPath);
	}
	
	private void Render()
	{
		var d = data.task;
		title.text = d.name;
		notes.text = d.description;
		GameData.SetIconAmounts (icons, amounts, d.gemReward, d.honorReward, d.goldReward, d.expReward, d.pointReward);
		RenderStatus (d, data.progress);
	}
	
	private void RenderStatus(DailyTask task,int prog)
	{
		// With times 5, progress -1 shows complete, 3 shows effort, and 5 or more shows obtain.
		complete.gameObject.SetActive (prog < 0);
		effort.SetActive(0 <= prog && prog < task.times);
		obtain.SetActive(prog >= task.times);
		if (prog < 0) {
			progress.text = string.Empty;
			return;
		}
		
		// Progress above the goal is capped, so times 5 and progress 7 prints [ffc040](5/5)[-].
		// Below the goal the colour tag is [00ff00], and [-] closes it.
		prog = Mathf.Clamp (prog, 0, task.times);
		var builder=new System.Text.StringBuilder(prog >= task.times ?"[ffc040]":"[00ff00]");
		progress.text = builder.Append("(").Append (prog).Append ("/").Append (task.times).Append (")[-]").ToString ();
	}
}

public class TaskEntryMgr :ListComponent<TaskEntryData>
{
	
}
