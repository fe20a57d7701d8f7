using System.Collections.Generic;

public enum Transition { Fire, FireComplete, Reload, ClickToRotate, RotateComplete, Drag }

// Idle first: the saucer is idle before its first Update.
public enum StateID { Idle, Firing, Reloading, Rotating, Dragging }

public class FSMState {
    public readonly StateID ID;
    protected UFOControl ufo;
    internal Dictionary<Transition, StateID> map = new();

    public FSMState(StateID id, UFOControl ufo) {
        ID = id;
        this.ufo = ufo;
    }

    public void AddTransition(Transition t, StateID id) {
        map[t] = id;
    }

    public virtual void Reason() { }

    public virtual void Act() { }
}

public class FSMSystem {
    private List<FSMState> states = new();
    public FSMState CurrentState;

    public StateID CurrentStateID {
        get { return CurrentState.ID; }
    }

    public void AddState(FSMState state) {
        states.Add(state);
        CurrentState ??= state;
    }

    // A transition the state lacks, or to a state never added, changes nothing.
    public void PerformTransition(Transition t) {
        if (CurrentState.map.TryGetValue(t, out var id))
            CurrentState = states.Find(s => s.ID == id) ?? CurrentState;
    }
}
