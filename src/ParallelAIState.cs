/*
 * Runs several AI states at once. Enter subscribes to every sub-state's FinishEvent and then
 * enters each one. The handler finishes this state either when all sub-states are done
 * (waitForAll) or as soon as any one finishes, cancelling the others. Exit finishes whatever
 * remains and empties the list, and an empty list finishes immediately.
 */
using System.Collections.Generic;

public class ParallelAIState : AIState
{
    public List<AIState> aiStates = new List<AIState>();
    public bool waitForAll;

    public override void Enter()
    {
        if (this.aiStates == null || this.aiStates.Count == 0)
        {
            this.Finish(true, true, true);
            return;
        }

        // Sub states may finish while entering, so enter them from a copy.
        AIState[] states = new AIState[this.aiStates.Count];
        int index = 0;
        foreach (AIState state in this.aiStates)
        {
            state.FinishEvent += this.onSubStateFinished;
            states[index++] = state;
        }

        foreach (AIState state in states)
        {
            state.Enter();
        }
    }

    public void onSubStateFinished(bool success, AIState state)
    {
        if (this.waitForAll)
        {
            // Each finished sub-state leaves the list, so the count reaching zero means every one
            // is done.
            this.aiStates.Remove(state);
            if (this.aiStates.Count == 0)
            {
                this.Finish(true, true, true);
            }
            return;
        }

        // Each sub-state is unsubscribed before it is finished, so any FinishEvent it raises no
        // longer reaches this handler.
        foreach (AIState subState in this.aiStates)
        {
            subState.FinishEvent -= this.onSubStateFinished;
            if (subState != state)
            {
                subState.Finish(false, true, true);
            }
        }
        this.Finish(true, true, true);
    }

    public override void Exit()
    {
        foreach (AIState subState in this.aiStates)
        {
            subState.Finish(false, true, false);
        }
        this.aiStates.Clear();
    }
}
