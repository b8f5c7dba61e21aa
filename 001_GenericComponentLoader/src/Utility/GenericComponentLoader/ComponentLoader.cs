namespace Utility
{
    public class ComponentLoader
    {
        public object Load(string loadString)
        {
            Loader l = new Loader();
            return l.Parse(loadString);
        }
    }
}
