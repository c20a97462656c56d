// Stands in for the weighing program that loads this plug-in: its plug-in contract.
namespace SydaDor.Plugin
{
    // Marks a class that is handed to scripts.
    public interface IFunction
    {
    }

    public interface IScript
    {
        string Execute(string script, string file);
    }
}
