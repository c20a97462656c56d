/*
 * Runs a ClearScript V8 engine that registers an instance of each IFunction type returned by
 * AssemblyHelper as a global host object, then evaluates expressions against a script file. Each
 * Execute call first compiles and runs the file, so the expression can use the file's definitions
 * together with the host objects. The engine is created once in the constructor and reused, so
 * script globals carry over between calls.
 */
using SydaDor.Plugin;
using Weighing;
using Microsoft.ClearScript;
using Microsoft.ClearScript.V8;
using System;
using System.IO;

namespace SydaDor.ScriptEngine
{
    public class ScriptHelper : IScript
    {
        private V8ScriptEngine v8Engine;
        /// <summary>
        /// Default script path used when none is given, resolved against the process working
        /// directory.
        /// </summary>
        private string jsFile = "./test.js";
        public ScriptHelper()
        {
            Init();
        }

        private void Init()
        {
            if (this.v8Engine == null)
            {
                this.v8Engine = new V8ScriptEngine();
                // File loading must be enabled for CompileDocument to read the script from disk.
                v8Engine.DocumentSettings.AccessFlags = DocumentAccessFlags.EnableFileLoading;
                // Scripts get full access to host members that are not otherwise restricted.
                v8Engine.DefaultAccess = ScriptAccess.Full;
                var types = AssemblyHelper.Instance.Load<IFunction>();
                foreach (var kv in types)
                {
                    // Each type needs a parameterless constructor, and its simple name becomes the
                    // global name, so a type named Formula is called from script as Formula.
                    var obj = Activator.CreateInstance(kv.Value);
                    v8Engine.AddHostObject(kv.Value.Name, obj);
                }
            }
        }
        public string Execute(string script, string file)
        {
            var data = string.Empty;
            try
            {
                // An empty path falls back to the default file, and a missing file raises an
                // exception that the catch below turns into an empty result.
                if (file.IsEmpty())
                {
                    file = this.jsFile;
                }

                if (!File.Exists(file))
                {
                    throw new Exception("js文件不存在,请检查");
                }
                if (!file.IsEmpty())
                {
                    // The file is compiled and run again on every call, before the expression, so
                    // its functions are defined when the expression is evaluated.
                    var doc = this.v8Engine.CompileDocument(file);
                    this.v8Engine.Execute(doc);
                }
                data = this.v8Engine.Evaluate(script).ToString();//执行表达式
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets an empty string for any
                // failure.
                LogHelper.Error("执行脚本出错:{0}", ex);
            }
            return data;
        }
    }
}
