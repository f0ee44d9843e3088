// Stand-in for SAP's .NET connector (SAP.Middleware.Connector; no SAP system or connector can be had
// here), written from the calls in IXVIVEX.Common/src/Database/SapLibrary.cs only. It plays a
// plain SAP system: the caller (a test) adds each function module with RfcStandInSystem.AddFunction,
// naming its parameters and the handler that Invoke runs. A destination without ASHOST, or a
// function name the system does not know, throws RfcCommunicationException as an unreachable
// system would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace SAP.Middleware.Connector
{
    public enum RfcDirection { IMPORT, EXPORT, TABLES }

    public enum RfcDataType { CHAR, DATE, NUM, BYTE, INT, INT1, INT2, INT4, FLOAT, STRUCTURE, TABLE }

    public class RfcCommunicationException : Exception { public RfcCommunicationException(string message) : base(message) { } }
    public class RfcLogonException : Exception { public RfcLogonException(string message) : base(message) { } }
    public class RfcAbapBaseException : Exception { public RfcAbapBaseException(string message) : base(message) { } }
    public class RfcAbapRuntimeException : RfcAbapBaseException { public RfcAbapRuntimeException(string message) : base(message) { } }

    public class RfcConfigParameters : Dictionary<string, string> { }

    public interface IDestinationConfiguration
    {
        bool ChangeEventsSupported();
        event RfcDestinationManager.ConfigurationChangeHandler ConfigurationChanged;
        RfcConfigParameters GetParameters(string destinationName);
    }

    public static class RfcDestinationManager
    {
        public delegate void ConfigurationChangeHandler(string destinationName);

        private static IDestinationConfiguration _configuration;

        public static void RegisterDestinationConfiguration(IDestinationConfiguration configuration)
        {
            // One configuration at a time: SapLibrary pairs each Open with a Close that unregisters.
            if (_configuration != null)
                throw new InvalidOperationException("A destination configuration is already registered.");
            _configuration = configuration;
        }

        public static void UnregisterDestinationConfiguration(IDestinationConfiguration configuration)
        {
            if (_configuration == configuration)
                _configuration = null;
        }

        public static RfcDestination GetDestination(string name)
        {
            if (_configuration == null)
                throw new InvalidOperationException("No destination configuration is registered.");
            RfcConfigParameters parameters = _configuration.GetParameters(name);
            string host;
            if (!parameters.TryGetValue("ASHOST", out host) || host == "")
                throw new RfcCommunicationException("Destination " + name + " has no application server (ASHOST).");
            return new RfcDestination { Parameters = parameters };
        }
    }

    public class RfcDestination
    {
        public RfcConfigParameters Parameters { get; internal set; }
        public RfcRepository Repository { get; } = new RfcRepository();
    }

    public class RfcRepository
    {
        public IRfcFunction CreateFunction(string name)
        {
            RfcStandInSystem.Function function;
            if (!RfcStandInSystem.Functions.TryGetValue(name, out function))
                throw new RfcCommunicationException("Function module " + name + " is not known to the SAP stand-in.");
            return new RfcFunction(function);
        }
    }

    /// <summary>The stand-in's SAP system: the function modules it knows.</summary>
    public static class RfcStandInSystem
    {
        internal class Function
        {
            public RfcElementMetadata[] Parameters;
            public Action<IRfcFunction, RfcDestination> Handler;
        }

        internal static readonly ConcurrentDictionary<string, Function> Functions = new ConcurrentDictionary<string, Function>();

        public static void AddFunction(string name, Action<IRfcFunction, RfcDestination> handler, params RfcElementMetadata[] parameters)
        {
            Functions[name] = new Function { Parameters = parameters, Handler = handler };
        }
    }

    public class RfcElementMetadata
    {
        public RfcElementMetadata(string name, RfcDataType dataType, RfcDirection direction = RfcDirection.IMPORT)
        {
            Name = name;
            DataType = dataType;
            Direction = direction;
        }

        public string Name { get; }
        public RfcDataType DataType { get; }
        public RfcDirection Direction { get; }
    }

    public class RfcStructureMetadata
    {
        public string Name { get; internal set; }
    }

    public interface IRfcElement
    {
        RfcElementMetadata Metadata { get; }
        object GetValue();
        string GetString();
        IRfcStructure GetStructure();
    }

    public interface IRfcStructure
    {
        RfcStructureMetadata Metadata { get; }
        int Count { get; }
        IRfcElement this[int index] { get; }
    }

    public interface IRfcTable : IEnumerable<IRfcStructure>
    {
        int Count { get; }
        IRfcStructure this[int index] { get; }
    }

    public interface IRfcFunction
    {
        int ElementCount { get; }
        IRfcElement this[int index] { get; }
        void SetValue(string name, object value);
        object GetValue(string name);
        void Invoke(RfcDestination destination);
    }

    public class RfcElement : IRfcElement
    {
        public RfcElement(RfcElementMetadata metadata, object value = null)
        {
            Metadata = metadata;
            Value = value;
        }

        public RfcElementMetadata Metadata { get; }
        public object Value { get; set; }
        public object GetValue() { return Value; }
        public string GetString() { return Convert.ToString(Value); }
        public IRfcStructure GetStructure() { return (IRfcStructure)Value; }
    }

    public class RfcStructure : IRfcStructure
    {
        private readonly RfcElement[] _fields;

        public RfcStructure(string name, params RfcElement[] fields)
        {
            Metadata = new RfcStructureMetadata { Name = name };
            _fields = fields;
        }

        public RfcStructureMetadata Metadata { get; }
        public int Count { get { return _fields.Length; } }
        public IRfcElement this[int index] { get { return _fields[index]; } }
    }

    public class RfcTable : List<IRfcStructure>, IRfcTable { }

    internal class RfcFunction : IRfcFunction
    {
        private readonly RfcStandInSystem.Function _function;
        private readonly RfcElement[] _elements;

        public RfcFunction(RfcStandInSystem.Function function)
        {
            _function = function;
            // Non-table parameters start as null in this stub, whereas the real connector gives
            // each the initial value of its ABAP type, such as an empty string or zero.
            _elements = function.Parameters.Select(m => new RfcElement(m, m.DataType == RfcDataType.TABLE ? new RfcTable() : null)).ToArray();
        }

        public int ElementCount { get { return _elements.Length; } }
        public IRfcElement this[int index] { get { return _elements[index]; } }
        /// <summary>
        /// The value is stored as given, with no conversion to the parameter's data type; the real
        /// connector converts it and throws when it cannot.
        /// </summary>
        public void SetValue(string name, object value) { Find(name).Value = value; }
        public object GetValue(string name) { return Find(name).Value; }
        /// <summary>
        /// The handler runs directly, with no network call or logon, so logon and ABAP exceptions
        /// come only from what a handler throws.
        /// </summary>
        public void Invoke(RfcDestination destination) { _function.Handler(this, destination); }

        private RfcElement Find(string name)
        {
            RfcElement element = _elements.FirstOrDefault(e => e.Metadata.Name == name);
            if (element == null)
                throw new ArgumentException("Function has no parameter " + name + ".");
            return element;
        }
    }
}
