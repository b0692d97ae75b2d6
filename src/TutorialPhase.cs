/*
 * Steps a tutorial through an ordered list of phases. The index i starts at -1, before any phase;
 * next, previous and jump move it, fire OnNext, OnPrevious or the tutorial's OnStart, and end the
 * phase left before starting the new one. Advancing past the last phase fires the tutorial's OnEnd
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TutorialPhase : MonoBehaviour
{
    [System.Serializable]
    public class Phase
    {
        int index;
        public UnityEvent OnStart;
        public UnityEvent OnEnd;
    }
    
    public List<Phase> phases;

    public UnityEvent OnStart;
    public UnityEvent OnNext;
    public UnityEvent OnPrevious;
    public UnityEvent OnEnd;

    public int i = -1;

    public void next()
    {
        int prev = i;
        // Clamping holds i at phases.Count after the last phase, so further calls just fire OnEnd
        // again.
        i = Mathf.Min(i + 1, phases.Count);

        if (i < phases.Count)
        {
            // From the start state (-1) there is no phase to end.
            if (prev >= 0) phases[prev].OnEnd.Invoke();
            OnNext.Invoke();
            phases[i].OnStart.Invoke();
        }
        else
        {
            end();
        }
    }

    public void previous()
    {
        int prev = i;
        i = Mathf.Max(i - 1, 0);

        // Landing on phase 0 ends the phase left, if any, and re-fires the tutorial's OnStart.
        if (i > 0)
        {
            phases[prev].OnEnd.Invoke();
            OnPrevious.Invoke();
            phases[i].OnStart.Invoke();
        }
        else if (i == 0)
        {
            if (prev > 0) phases[prev].OnEnd.Invoke();
            OnStart.Invoke();
            phases[i].OnStart.Invoke();
        }
    }

    public void jump(int to)
    {
        if (to < 0 || to >= phases.Count)
            return;
        int prev = i;
        // Jumping to the current phase fires neither OnNext nor OnPrevious but still ends and
        // restarts it.
        if (to < prev)
        {
            OnPrevious.Invoke();
        }
        else if (to > prev)
        {
            OnNext.Invoke();
        }

        if (prev >= 0) phases[prev].OnEnd.Invoke();
        i = to;
        phases[to].OnStart.Invoke();

        if (to == phases.Count)
            end();
    }

    public void end()
    {
        OnEnd.Invoke();
    }
}
