/// <summary>
/// One state of an entity's StateMachine; the states are shared singletons, so the entity is passed in.
/// </summary>
public abstract class State<T>
{
    public abstract void Enter(T entity);
    public abstract void Execute(T entity);
    public virtual void ExecuteFixed(T entity)
    {
    }
    public abstract void Exit(T entity);
    /// <summary>
    /// Returns true when the message was handled, otherwise the machine offers it to the global state.
    /// </summary>
    public virtual bool OnMessage(T entity, Telegram msg)
    {
        return false;
    }
}
