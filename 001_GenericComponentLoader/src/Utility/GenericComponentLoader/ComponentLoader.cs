/*
 * Hands the load string to a new Loader, which parses and loads it.
 */
namespace Utility
{
    public class ComponentLoader
    {
        public object Load(string loadString)
        {
            return new Loader().Parse(loadString);
        }
    }
}
