using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Interop.PSMotionIO;
using MotionModule;

namespace MotionEvents
{
    // Does a caller's part for the axis events of Interop.PSMotionIO on the stand-in motion module,
    // and the runtime's part that Mono leaves out: making the event interface of a COM object.
    public class Program
    {
        /// <summary>Gets _IMotionEvents_Event for a COM object as the .NET runtime does: through the EventProvider of its ComEventInterfaceAttribute.</summary>
        public static _IMotionEvents_Event EventsOf(object comObject)
        {
            var attribute = (ComEventInterfaceAttribute)typeof(_IMotionEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
            return (_IMotionEvents_Event)Activator.CreateInstance(attribute.EventProvider,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { comObject }, null);
        }

        static void Main(string[] args)
        {
            var module = new MotionModuleObject();
            var events = EventsOf(module.ComObject);
            _IMotionEvents_AxisModuleAssociationChangeEventHandler association = () => Console.WriteLine("AxisModuleAssociationChange");
            _IMotionEvents_AxisCollectionChangeEventHandler collection = () => Console.WriteLine("AxisCollectionChange");
            events.AxisModuleAssociationChange += association;
            events.AxisCollectionChange += collection;

            foreach (var name in args)
            {
                if (name == "association")
                {
                    module.RaiseAxisModuleAssociationChange();
                }
                else if (name == "collection")
                {
                    module.RaiseAxisCollectionChange();
                }
                else
                {
                    Console.WriteLine("'" + name + "' is no event (association or collection): skipped");
                }
            }

            events.AxisModuleAssociationChange -= association;
            events.AxisCollectionChange -= collection;
            Console.WriteLine("Sinks still advised: " + module.AdvisedSinks);
        }
    }
}
