/*
 * Runs IxnoVel helper methods from the command line against an in-memory module. Main builds the
 * module with MakeModule, binds the helper named by the first argument through Bind, then passes
 * each later argument to Call. Call finds a public method by name and argument count, converts the
 * text arguments, and waits on any Task result. Results that are lists print item by item, and a
 * failing call is reported without stopping the rest. Afterwards the helper's sent events, its
 * session's dialog requests and channel 0's tag members are printed, so the calls' effect on the
 * shared module shows.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AopFramework;
using Interop.ModuleServicesInterfaces;
using TELVEVIO.PRIVADOR.Conversion.Helper.IxnoVel;
using TELVEVIO.PRIVADOR.Helper.AOPCore;
using TELVEVIO.PRIVADOR.Helper.AOPCore.Common;

namespace ChannelConfigHost
{
    // Does the add-on profile framework's part for the IxnoVel helpers: makes the in-memory module,
    // creates the named helper bound to it, and calls the helper's methods by name as the page does.
    public class Program
    {
        /// <summary>The module with four channels and the tags that the helpers read.</summary>
        public static InMemoryModule MakeModule()
        {
            var module = new InMemoryModule(4);
            var tag = module.ConfigTag;
            // TempMode is module-wide, so it is set once, outside the per-channel loop.
            tag.Values["TempMode"] = 0;
            // The connection is added before the loop because each channel's engineering units are
            // set on its input tag interface.
            var connection = new InMemoryConnection();
            module.Connections.Add(connection);
            // Members are named by prefix per channel, so channel 2 gets "Ch2RangeType",
            // "Ch2HighSignal" and so on.
            for (int ch = 0; ch < module.NumberOfInputs; ch++)
            {
                string prefix = "Ch" + ch;
                tag.Values[prefix + "RangeType"] = 0;
                // Thirty-eight enum strings, "Range 0" to "Range 37", so any range index from 0 to
                // 37 has a display name.
                tag.EnumStrings[prefix + "RangeType"] = Enumerable.Range(0, 38).Select(i => "Range " + i).ToArray();
                tag.Values[prefix + "ThreeWireRTD"] = false;
                tag.Values[prefix + "AlarmsEn"] = true;
                tag.Values[prefix + "ProcessAlarmLatch"] = true;
                tag.Values[prefix + "RateAlarmLatch"] = true;
                tag.Values[prefix + "CyclicLeadDisable"] = true;
                // Float literals, so these members hold boxed Single values rather than Double.
                tag.Values[prefix + "HighSignal"] = 0.05f;
                tag.Values[prefix + "LowSignal"] = -0.05f;
                tag.Values[prefix + "HighEngineering"] = 0.05f;
                tag.Values[prefix + "LowEngineering"] = -0.05f;
                tag.Values[prefix + "LineFreq"] = 0;
                ((ITagExtProperty)connection.InputTagInterface).SetTagExtendedProperty(TagExtProperty.TAGEXT_ENG_UNITS, prefix + "Data", "V");
            }
            return module;
        }

        /// <summary>Creates the named helper (ChannelConfiguration or RMS) for the module, as the framework does.</summary>
        public static HelperBase Bind(string helperName, InMemoryModule module)
        {
            // Throwing on a miss makes an unknown helper name fail here with TypeLoadException;
            // "RMS" is looked up as HelperBase's namespace plus ".RMS".
            var type = typeof(HelperBase).Assembly.GetType(typeof(HelperBase).Namespace + "." + helperName, true);
            // The helper type needs a public parameterless constructor for this to work.
            var helper = (HelperBase)Activator.CreateInstance(type);
            // AOPHelper and m_PrimaryModule both wrap the same module, so reads and writes through
            // either reach the same tags.
            helper.AOPHelper = new AopHelper { Module5 = module };
            helper.Session = new AopSession { SessionId = Guid.NewGuid().ToString() };
            helper.m_PrimaryModule = new AopPrimaryModule { Module5 = module };
            return helper;
        }

        /// <summary>Calls a method by name, as "Name(arg,arg)", converting each argument to its parameter's type.</summary>
        public static object Call(HelperBase helper, string call)
        {
            // "SetRange(0, 5)" gives name "SetRange" and arguments "0" and " 5"; "Reset" with no
            // parenthesis gives no arguments, and "Reset()" gives none because empty entries are
            // removed.
            int open = call.IndexOf('(');
            string name = open < 0 ? call : call.Substring(0, open);
            string[] args = open < 0 ? new string[0] : call.Substring(open + 1).TrimEnd(')').Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the name and argument count are matched; if overloads share both, whichever
            // GetMethods lists first is taken.
            var method = helper.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
            {
                throw new MissingMethodException(helper.GetType().Name + " has no method " + name + " with " + args.Length + " argument(s)");
            }
            var parameters = method.GetParameters();
            // Invariant culture makes "0.5" parse the same on every machine; a text that cannot
            // convert throws here, outside the try.
            var values = args.Select((arg, i) => Convert.ChangeType(arg.Trim(), parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try
            {
                var result = method.Invoke(helper, values);
                var task = result as Task;
                if (task != null)
                {
                    task.Wait();
                    // Result is read by reflection because the Task's result type is not known at
                    // compile time.
                    result = task.GetType().GetProperty("Result").GetValue(task);
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets the caller print the method's own message
                // instead of the reflection wrapper's.
                throw e.InnerException;
            }
        }

        static int Main(string[] args)
        {
            // Only the two helper names are accepted; anything else exits with code 2 before a
            // module is built.
            if (args.Length == 0 || (args[0] != "ChannelConfiguration" && args[0] != "RMS"))
            {
                Console.Error.WriteLine("usage: ChannelConfiguration|RMS \"Method(arg,...)\" ...");
                return 2;
            }
            var module = MakeModule();
            var helper = Bind(args[0], module);
            // Every later argument is one call, run in order on the same helper and module, so
            // later calls see earlier changes.
            foreach (var call in args.Skip(1))
            {
                try
                {
                    var result = Call(helper, call);
                    var list = result as IEnumerable;
                    // A string is an IEnumerable of characters, so it is excluded to print on one
                    // line.
                    if (list != null && !(result is string))
                    {
                        Console.WriteLine(call + " ->");
                        foreach (var item in list)
                        {
                            Console.WriteLine("    " + item);
                        }
                    }
                    else
                    {
                        // Void methods return null and print as "done".
                        Console.WriteLine(call + " -> " + (result ?? "done"));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(call + " failed: " + e.Message);
                }
            }
            Console.WriteLine("Events sent: " + string.Join(", ", helper.SentEvents));
            foreach (var request in helper.Session.DialogRequests)
            {
                Console.WriteLine("Dialog requested: [" + request.Icon + "] " + request.Title + ": " + request.Message);
            }
            Console.WriteLine("Channel 0:");
            // With four channels there is no "Ch10", so the prefix "Ch0" selects only channel 0's
            // members.
            foreach (var member in module.ConfigTag.Values.Where(v => v.Key.StartsWith("Ch0")))
            {
                Console.WriteLine("    " + member.Key + " = " + Convert.ToString(member.Value, CultureInfo.InvariantCulture));
            }
            // The units were set to "V" for every channel's Data member in MakeModule.
            Console.WriteLine("    Ch0Data engineering units = " + helper.GetTagExtEngUnits("Ch0Data", true));
            return 0;
        }
    }
}
