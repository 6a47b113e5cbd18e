/*
 * Program.EventsOf builds the event interface over the stub module's COM object. Adding handlers
 * through it advises sinks on the module's connection point, and the Raise methods call every
 * advised sink in cookie order. Each test gets a new module, because xUnit creates an instance per
 * test.
 */
using System.Collections.Generic;
using Interop.PSMotionIO;
using MotionModule;
using Xunit;

namespace Tests
{
    public class MotionEventsTests
    {
        readonly MotionModuleObject module = new MotionModuleObject();
        readonly List<string> raised = new List<string>();

        [Fact]
        public void BothEventsReachTheirHandlersUntilRemoved()
        {
            var events = MotionEvents.Program.EventsOf(module.ComObject);
            _IMotionEvents_AxisModuleAssociationChangeEventHandler association = () => raised.Add("association");
            _IMotionEvents_AxisCollectionChangeEventHandler collection = () => raised.Add("collection");
            events.AxisModuleAssociationChange += association;
            events.AxisCollectionChange += collection;

            module.RaiseAxisCollectionChange();
            module.RaiseAxisModuleAssociationChange();
            events.AxisCollectionChange -= collection;
            module.RaiseAxisCollectionChange();
            module.RaiseAxisModuleAssociationChange();

            // Once the collection handler is removed only association fires, and one sink stays
            // advised.
            Assert.Equal(new[] { "collection", "association", "association" }, raised);
            Assert.Equal(1, module.AdvisedSinks);
        }

        [Fact]
        public void RemovingTheLastHandlerUnadvisesItAndReleasesTheConnectionPoint()
        {
            var events = MotionEvents.Program.EventsOf(module.ComObject);
            _IMotionEvents_AxisCollectionChangeEventHandler collection = () => raised.Add("collection");
            events.AxisCollectionChange += collection;
            Assert.True(module.ConnectionPointReferences > 0);

            // Removing the only handler must unadvise its sink and release every reference to the
            // connection point.
            events.AxisCollectionChange -= collection;
            module.RaiseAxisCollectionChange();

            Assert.Empty(raised);
            Assert.Equal(0, module.AdvisedSinks);
            Assert.Equal(0, module.ConnectionPointReferences);
        }
    }
}
