/*
 * Applies the countdown command held in data to the timer whenever render runs. Each render stops
 * the timer and bumps jobIndex, so a delayed restart queued earlier by PauseAndRun finds its
 * captured index stale and does nothing.
 */
using UnityEngine;
using System.Collections;

public abstract class AbstractScoreBoard : MonoBehaviour, IRender
{
  public Countdown timer;
  private object mData;

  public object data
  {
    get
    {
      return mData;
    }
    set
    {
      mData = value;
    }
  }

  public virtual void render()
  {
    client.CountDown data = this.data as client.CountDown;
    if (data != null)
    {
      timer.StopJob();
      jobIndex++;
      switch (data.mode)
      {
        case client.CountDownMode.Run:
          timer.Reset(data.duration);
          timer.StartJob();
          break;
        case client.CountDownMode.AddAndRun:
          // Adds the time still left to the new duration, e.g. duration 10 with 5 left restarts
          // from 15.
          timer.Reset(data.duration + timer.leftTime);
          timer.StartJob();
          break;
        case client.CountDownMode.Pause:
          timer.Reset(data.duration);
          break;
        case client.CountDownMode.PauseAndRun:
          StartCoroutine(StartJob(data.duration));
          break;
      }
    }
  }

  private uint jobIndex;
  IEnumerator StartJob(float delay)
  {
    // The coroutine captures the bumped index; any later render or StartJob changes jobIndex and
    // cancels this restart.
    uint index = jobIndex = jobIndex + 1;
    yield return new WaitForSeconds(delay);
    if (index == jobIndex)
    {
      timer.Reset(timer.leftTime);
      timer.StartJob();
    }
  }
}
