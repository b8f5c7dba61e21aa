namespace DORVODOR
{
    /// <summary>
    ///     A class that AssemblyLoader can load: it hands out the object that the load instructions ask for.
    /// </summary>
    public interface ILoadable
    {
        /// <summary>
        /// configPath comes from the brackets after the loader name, and interfaceExpected from the
        /// last path segment of the instruction.
        /// </summary>
        object GetInstance(string configPath, string interfaceExpected);
    }
}
