namespace DravonexFramework
{
    /// <summary>
    /// Marks a type as a log context. The type is passed to DebugController (Log&lt;TContext&gt;)
    /// and checked against the allowed contexts of the message's level.
    /// </summary>
    public interface ILogContext
    {
    }
}
