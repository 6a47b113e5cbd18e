// Stand-in for the module (a device) as the host's module services present it: its configuration
// tag and its connections, held in memory.
using System;
using System.Collections.Generic;
using Interop.ModuleServicesInterfaces;
using Interop.PSCIPObjectExtensions;

namespace AopFramework
{
    public class InMemoryModule : IModule5, ICIPObject
    {
        public InMemoryModule(int numberOfInputs)
        {
            NumberOfInputs = numberOfInputs;
        }

        public InMemoryTag ConfigTag { get; } = new InMemoryTag();
        public List<IConnection> Connections { get; } = new List<IConnection>();

        public ITag ConfigTagInterface
        {
            get { return ConfigTag; }
        }

        public ConnectionInterfaceList ConnectionInterface
        {
            get { return new ConnectionInterfaceList(Connections); }
        }

        public int NumberOfInputs { get; private set; }
    }

    /// <summary>A tag's members: values (an enum member's value is its number) and enum strings. A member it does not have throws.</summary>
    public class InMemoryTag : ITag
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
        public Dictionary<string, string[]> EnumStrings { get; } = new Dictionary<string, string[]>();

        public object get_Value(string memberName)
        {
            return Values[Member(memberName)];
        }

        public void set_Value(string memberName, object Value)
        {
            Values[Member(memberName)] = Value;
        }

        public int get_EnumValue(string memberName)
        {
            return Convert.ToInt32(Values[Member(memberName)]);
        }

        public void set_EnumValue(string memberName, int EnumValue)
        {
            Values[Member(memberName)] = EnumValue;
        }

        public string[] get_EnumStrings(string memberName)
        {
            string[] strings;
            if (!EnumStrings.TryGetValue(Member(memberName), out strings))
            {
                throw new ArgumentException("Tag member " + memberName + " is no enumeration.");
            }
            // the host hands out a new array each time
            return (string[])strings.Clone();
        }

        string Member(string memberName)
        {
            if (!Values.ContainsKey(memberName))
            {
                throw new ArgumentException("Tag has no member " + memberName + ".");
            }
            return memberName;
        }
    }

    public class InMemoryConnection : IConnection
    {
        public object InputTagInterface { get; } = new ConnectionTag();
        public object OutputTagInterface { get; } = new ConnectionTag();
    }

    /// <summary>A connection's tag: extended properties by member name (null where none is set).</summary>
    public class ConnectionTag : ITagExtProperty
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object GetTagExtendedProperty(TagExtProperty property, string memberName)
        {
            object value;
            return properties.TryGetValue(property + "/" + memberName, out value) ? value : null;
        }

        public void SetTagExtendedProperty(TagExtProperty property, string memberName, object value)
        {
            properties[property + "/" + memberName] = value;
        }
    }
}
