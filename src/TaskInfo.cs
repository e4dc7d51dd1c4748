/*
 * Shows a task's info, name and reward text. SetDataSource stores an id, and Render looks that id
 * up in CsTaskMgr. An unknown id is logged and leaves the labels unchanged.
 */
using UnityEngine;
using com.syvanex.data;

public class TaskInfo : MonoBehaviour {
    public UILabel taskInfo;
    public UILabel taskName;
    public UILabel rewardInfo;
    int taskId;
    public void SetDataSource(int id)
    {
        taskId = id;
    }
    public void Render()
    {
       var task= CsTaskMgr.instance.GetTask(taskId);
        if (task == null)
        {
            Debug.Log("task id " + taskId + " not found");
            return;
        }
        taskInfo.text = task.info;
        taskName.text = task.name;
        rewardInfo.text = TextPool.Get(307, task.reloadAcc, task.takeInAcc);
    }
}
