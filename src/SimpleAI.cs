/*
 * A state machine AI that attacks its aimed target while that target lives, and otherwise patrols
 * the level's spawn points in order while searching around. Being shot without a live target
 * adopts the shooter as the target. If the AI is not already attacking, being shot also replaces
 * the current state with Attack. Enter and Exit pair the ShootedEvent subscription.
 */
using UnityEngine;

internal class SimpleAI : FSMAIState
{
    private int lastTargetIndex;

    public override void Enter()
    {
        this.aiAgent.ShootedEvent += this.OnShoot;
        base.Enter();
    }

    public override void Exit()
    {
        this.aiAgent.ShootedEvent -= this.OnShoot;
        base.Exit();
    }

    public override AIState DesideCurrentState()
    {
        if (this.aiAgent.aimedTarget != null && this.aiAgent.aimedTarget.alive)
        {
            return this.Attack();
        }
        return this.Hangout();
    }

    private void OnShoot(int shooterid)
    {
        // An existing live target is kept; shots from others do not distract the AI.
        if (this.aiAgent.aimedTarget != null && this.aiAgent.aimedTarget.alive)
        {
            return;
        }

        this.aiAgent.aimedTarget = ClientManager.GetPlayer(shooterid);
        if (this.currentState is Attack)
        {
            return;
        }

        // The running state is finished before being replaced so it does not keep acting.
        this.currentState.Finish(false, true, false);
        this.currentState = this.Attack();
    }

    private AIState Attack()
    {
        // Each call adds a new Attack component to the game object.
        return this.gameObject.AddComponent<Attack>();
    }

    // Walk to the next spawn point while looking around for targets.
    private AIState Hangout()
    {
        GoTarget goTarget = this.gameObject.AddComponent<GoTarget>();
        // The index wraps after the last point: with three spawn points the visits go 0, 1, 2, 0.
        goTarget.target = Level.Instance.SpawnPoints[this.lastTargetIndex++].position;
        if (this.lastTargetIndex == Level.Instance.SpawnPoints.Length)
        {
            this.lastTargetIndex = 0;
        }

        TurningSearch search = this.gameObject.AddComponent<TurningSearch>();
        ParallelAIState parallel = this.gameObject.AddComponent<ParallelAIState>();
        parallel.aiStates.Add(goTarget);
        parallel.aiStates.Add(search);
        // Whichever finishes first ends the hangout, so a target found mid-walk cuts the walk
        // short.
        parallel.waitForAll = false;
        return parallel;
    }
}
