/// <summary>
/// Holds an entity's current, previous and global state and runs them.
/// </summary>
public class StateMachine<T>
{
    private T mOwner;
    private State<T> mCurrentState;
    private State<T> mPreviousState;
    private State<T> mGlobalState;

    public StateMachine(T owner)
    {
        mOwner = owner;
    }

    public State<T> CurrentState
    {
        get { return mCurrentState; }
    }

    public State<T> PreviousState
    {
        get { return mPreviousState; }
    }

    public State<T> GlobalState
    {
        get { return mGlobalState; }
    }

    /// <summary>
    /// Enters the state without running the old state's Exit and without recording it as previous.
    /// </summary>
    public void SetCurrentState(State<T> state)
    {
        mCurrentState = state;
        mCurrentState.Enter(mOwner);
    }

    /// <summary>
    /// The global state runs beside the current one on every update; null removes it.
    /// </summary>
    public void SetGlobalState(State<T> state)
    {
        mGlobalState = state;
    }

    public void Update()
    {
        if (mGlobalState != null)
        {
            mGlobalState.Execute(mOwner);
        }
        if (mCurrentState != null)
        {
            mCurrentState.Execute(mOwner);
        }
    }

    public void FixedUpdate()
    {
        if (mGlobalState != null)
        {
            mGlobalState.ExecuteFixed(mOwner);
        }
        if (mCurrentState != null)
        {
            mCurrentState.ExecuteFixed(mOwner);
        }
    }

    /// <summary>
    /// The current state gets the message first, the global state only when the current one did not handle it.
    /// </summary>
    public bool HandleMessage(Telegram msg)
    {
        if (mCurrentState != null && mCurrentState.OnMessage(mOwner, msg))
        {
            return true;
        }
        if (mGlobalState != null && mGlobalState.OnMessage(mOwner, msg))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs the old state's Exit, then the new state's Enter; changing to the current state re-enters it.
    /// </summary>
    public void ChangeState(State<T> newState)
    {
        mPreviousState = mCurrentState;
        if (mCurrentState != null)
        {
            mCurrentState.Exit(mOwner);
        }
        mCurrentState = newState;
        mCurrentState.Enter(mOwner);
    }

    public void RevertToPreviousState()
    {
        ChangeState(mPreviousState);
    }
}
