/*
 * Turns a load string of the form LoaderType[configPath];instructions into an object. Parse reads
 * the loader type and an optional bracketed config path. It creates the Loader subclass of that
 * name from this assembly, hands it the instructions and config path, then calls its Load.
 * AssemblyLoader reads the instructions as assembly/class/interface, while ComLoader treats them
 * as a COM ProgID.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Utility
{
    class Loader
    {
        protected string _instructions;
        protected string _configPath;

        /// <summary>
        ///     Builds the specific type of loader necessary and parses the parseInstructions.
        /// </summary>
        public System.Object Parse(string parseInstructions)
        {
            // Only the first two semicolon-separated parts are used.
            String[] spl = parseInstructions.Split(@";".ToCharArray());

            if (spl.Length < 2)
                throw new ArgumentException("Invalid instruction format", "parseInstructions");

            string loaderType = "";
            // "AssemblyLoader[app.cfg]" gives loaderType "AssemblyLoader" and configPath
            // "app.cfg". Without brackets, the second branch takes the whole text and configPath
            // is empty. An empty head still matches, so the check below catches it.
            Regex r = new Regex(@"(?i)(?'loaderType'.*)\[(?'configPath'.*)\]|(?i)(?'loaderType'.*)");

            Match m = r.Match(spl[0].Trim());

            if (m.Success)
            {
                loaderType = m.Groups["loaderType"].Value;
                _configPath = m.Groups["configPath"].Value;
            }

            if (string.IsNullOrEmpty(loaderType))
                throw new ArgumentException("Invalid instruction format, loaderType not found.", "parseInstructions");

            // An unknown name, or a type that does not derive from Loader, yields null.
            Loader loader = Assembly.GetExecutingAssembly().CreateInstance(string.Format(@"Utility.{0}", loaderType)) as Loader;

            if (loader == null)
                throw new ArgumentException("Invalid instruction format", "parseInstructions");

            loader._instructions = spl[1].Trim();
            // The config path sits on this parsing instance, so it is copied to the new loader
            // before Load runs.
            loader._configPath = _configPath;
            return loader.Load();
        }

        /// <summary>
        ///     Loads a COM or .NET object
        /// </summary>
        public virtual System.Object Load()
        {
            throw new System.InvalidOperationException();
        }
    }

    class AssemblyLoader : Loader
    {
        public override object Load()
        {
            string[] splitter = this._instructions.Split(@"/".ToCharArray());

            // "MyLib/MyLib.Widget/IWidget" gives three parts; any other count throws.
            if (splitter.Length != 3)
                throw new ArgumentException(string.Format("Invalid Instructions, should be PathOrPartialNameOfAssembly/Namespace.ClassToLoad/InterfaceExpected, but was {0}.", this._instructions));

            string assemblyPath = splitter[0].Trim();
            string classToLoad = splitter[1].Trim();
            string interfaceExpected = splitter[2].Trim();

            if (assemblyPath.Length == 0)
                throw new ArgumentException(string.Format("Invalid load instructions, assembly not found: {0}.", this._instructions));

            Assembly dllToLoad = null;

            // A backslash marks a file path; otherwise the text is taken as a partial assembly
            // name.
            if (assemblyPath.Contains(@"\"))
                dllToLoad = System.Reflection.Assembly.LoadFrom(assemblyPath);
            else
                dllToLoad = Assembly.LoadWithPartialName(assemblyPath);

            if (dllToLoad == null)
                throw new ArgumentException(string.Format("Unable to load assembly: {0}", assemblyPath));

            // The created object is not returned; its GetInstance result is, given the config path
            // and the expected interface name.
            DORVODOR.ILoadable loadableObject = dllToLoad.CreateInstance(classToLoad) as DORVODOR.ILoadable;

            if (loadableObject == null)
                throw new ArgumentException(string.Format("Unable to load {0}.  It doesn't implement ILoadable.", classToLoad));

            return loadableObject.GetInstance(this._configPath, interfaceExpected);
        }
        
    }

    class ComLoader : Loader
    {
        public override object Load()
        {
            // The whole instructions string is the ProgID, and the config path goes unused here.
            Type comType = Type.GetTypeFromProgID(this._instructions);

            if (comType == null)
                throw new ArgumentException(string.Format("Unable to find COM class for ProgID: {0}", this._instructions));

            return Activator.CreateInstance(comType);
        }
    }
}
