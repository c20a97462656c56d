/*
 * Implements IFunction with one method that returns the given name prefixed by "hello:".
 */
using SydaDor.Plugin;

namespace SydaDor.ScriptEngine
{
    public class DemoScript : IFunction
    {
        public string SayHello(string name)
        {
            return "hello:" + name;
        }
    }
}
