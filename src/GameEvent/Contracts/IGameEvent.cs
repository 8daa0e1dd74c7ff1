namespace GameEvent.Contracts
{
    /// <summary>
    /// Marks the classes that EventDispatcher carries.
    /// </summary>
    public interface IGameEvent
    {
    }
}
