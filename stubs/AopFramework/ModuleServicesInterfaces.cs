// Stand-in for Interop.ModuleServicesInterfaces, the COM interop of the module services of the
// controller programming software (the host), which can't be had here: only the members that the
// IxnoVel helpers call.
using System.Collections.Generic;

namespace Interop.ModuleServicesInterfaces
{
    public enum TagExtProperty
    {
        TAGEXT_ENG_UNITS
    }

    /// <summary>A tag of the module; its members are named, e.g. Ch0RangeType.</summary>
    public interface ITag
    {
        object get_Value(string memberName);
        void set_Value(string memberName, object Value);
        int get_EnumValue(string memberName);
        void set_EnumValue(string memberName, int EnumValue);
        string[] get_EnumStrings(string memberName);
    }

    public interface ITagExtProperty
    {
        object GetTagExtendedProperty(TagExtProperty property, string memberName);
        void SetTagExtendedProperty(TagExtProperty property, string memberName, object value);
    }

    public interface IConnection
    {
        object InputTagInterface { get; }
        object OutputTagInterface { get; }
    }

    public interface IModule5
    {
        ITag ConfigTagInterface { get; }
        /// <summary>An indexed property in the real interop.</summary>
        ConnectionInterfaceList ConnectionInterface { get; }
        int NumberOfInputs { get; }
    }

    /// <summary>The module's connections by index; null past the last one.</summary>
    public sealed class ConnectionInterfaceList
    {
        readonly IList<IConnection> connections;

        public ConnectionInterfaceList(IList<IConnection> connections)
        {
            this.connections = connections;
        }

        public IConnection this[int index]
        {
            get { return index < connections.Count ? connections[index] : null; }
        }
    }
}
