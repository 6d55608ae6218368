namespace ScriptLib
{
    /// <summary>Marks a service that the host hands to its scripts.</summary>
    public interface IService
    {
    }
}
