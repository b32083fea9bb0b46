using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Host
{
    /// <summary>
    /// Example host: does the web service's part for one server manager and no more.
    /// Usage: Host.exe &lt;manager.dll&gt; &lt;Namespace.Type&gt; &lt;constructor arguments...&gt;
    /// then one call per line on stdin:
    ///   Method {json}      the method taking one string: Base64 of UTF-8 JSON in, the answer unwrapped from Base64
    ///   Method [a, b, ...] the method taking typed arguments: the answer printed as JSON
    ///   sleep 500          waits 500 ms (to follow background work)
    /// </summary>
    internal static class Program
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Host.exe <manager.dll> <Namespace.Type> <constructor arguments...>");
                return 2;
            }

            object manager;
            try
            {
                Type type = Assembly.LoadFrom(Path.GetFullPath(args[0])).GetType(args[1], true);
                string[] values = args.Skip(2).ToArray();
                ConstructorInfo ctor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == values.Length)
                    ?? throw new MissingMethodException(type.FullName + " has no public constructor with " + values.Length + " arguments");
                manager = ctor.Invoke(ctor.GetParameters().Select((p, i) => FromString(values[i], p.ParameterType)).ToArray());
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("error: " + Unwrap(ex));
                return 1;
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                int space = line.IndexOf(' ');
                string name = space < 0 ? line : line.Substring(0, space);
                string json = space < 0 ? "" : line.Substring(space + 1).Trim();
                try
                {
                    if (name == "sleep")
                        Thread.Sleep(int.Parse(json, CultureInfo.InvariantCulture));
                    else
                        Console.WriteLine(Call(manager, name, json));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + Unwrap(ex));
                }
            }
            return 0;
        }

        private static string Call(object manager, string name, string json)
        {
            MethodInfo[] methods = manager.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == name).ToArray();
            if (methods.Length == 0)
                throw new MissingMethodException(manager.GetType().FullName, name);

            if (json.StartsWith("["))
            {
                // Typed arguments: the overload with as many parameters (optional ones may be left out);
                // among equals the typed one before the Base64 one.
                JArray array = JArray.Parse(json);
                MethodInfo method = methods
                    .Where(m => m.GetParameters().Count(p => !p.IsOptional) <= array.Count && array.Count <= m.GetParameters().Length)
                    .OrderBy(m => TakesOneString(m) ? 1 : 0)
                    .FirstOrDefault() ?? throw new MissingMethodException(manager.GetType().FullName, name + " with " + array.Count + " arguments");
                JsonSerializer serializer = JsonSerializer.Create(Settings);
                object[] arguments = method.GetParameters()
                    .Select((p, i) => i < array.Count ? array[i].ToObject(p.ParameterType, serializer) : p.DefaultValue).ToArray();
                object result = method.Invoke(manager, arguments);
                return method.ReturnType == typeof(void) ? "(void)" : JsonConvert.SerializeObject(result, Settings);
            }

            // The plug-in convention: one string in, Base64 of UTF-8 JSON, and the answer the same way.
            MethodInfo base64Method = methods.FirstOrDefault(TakesOneString)
                ?? throw new MissingMethodException(manager.GetType().FullName, name + "(string)");
            string input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json.Length == 0 ? "{}" : json));
            object answer = base64Method.Invoke(manager, new object[] { input });
            return answer is string text ? FromBase64(text) : JsonConvert.SerializeObject(answer, Settings);
        }

        private static bool TakesOneString(MethodInfo method)
        {
            ParameterInfo[] parameters = method.GetParameters();
            return parameters.Length == 1 && parameters[0].ParameterType == typeof(string);
        }

        /// <summary>The answer unwrapped from Base64; an answer that is no Base64 of UTF-8 text (such as "0" or "1") as it is.</summary>
        private static string FromBase64(string text)
        {
            try
            {
                return new UTF8Encoding(false, true).GetString(Convert.FromBase64String(text));
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
            {
                return text;
            }
        }

        private static object FromString(string value, Type type)
        {
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }

        private static Exception Unwrap(Exception ex)
        {
            return ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
        }
    }
}
