// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the metadata attributes the
// generator puts on classes, fields and methods, and the event delegates. The attributes only
// record what the generator wrote; AllowMultiple because the pieces of one split class repeat them.
using System;

namespace Sybase.PowerBuilder
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBEventAttribute : Attribute
    {
        public PBEventAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBEventTokenAttribute : Attribute
    {
        public PBEventTokenAttribute(PBEventTokens token) { Token = token; }
        public PBEventTokens Token { get; }
    }

    /// <summary>Design-time property values as triples (name, value, type).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBFieldInfoCollectionAttribute : Attribute
    {
        public PBFieldInfoCollectionAttribute(params object[] fields) { Fields = fields; }
        public object[] Fields { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBFunctionAttribute : Attribute
    {
        public PBFunctionAttribute(string name, object argumentTypes = null, object modifier = null, object functionType = null)
        { Name = name; ArgumentTypes = argumentTypes; Modifier = modifier; FunctionType = functionType; }
        public string Name { get; }
        public object ArgumentTypes { get; }
        public object Modifier { get; }
        public object FunctionType { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBVariableAttribute : Attribute
    {
        public PBVariableAttribute(VariableTypeKind kind, string name, string a = null, string b = null, object initialValue = null,
            Type type = null, PBModifier modifier = default, string c = null)
        { Kind = kind; Name = name; InitialValue = initialValue; Type = type; Modifier = modifier; }
        public VariableTypeKind Kind { get; }
        public string Name { get; }
        public Type Type { get; set; }
        public string ObjectType { get; set; }
        public PBModifier Modifier { get; set; }
        public object InitialValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBGroupAttribute : Attribute
    {
        public PBGroupAttribute(string name, PBGroupType type, string library = null, string ancestor = null)
        { Name = name; Type = type; Library = library; }
        public string Name { get; }
        public PBGroupType Type { get; }
        public string Library { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBArrayAttribute : Attribute
    {
        public PBArrayAttribute(Type elementType, int[] bounds = null) { ElementType = elementType; Bounds = bounds; }
        public Type ElementType { get; }
        public int[] Bounds { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBNoImplementAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBConstantAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class PBReadOnlyAttribute : Attribute { }

    // Event handlers; every handler returns the event's PBLong result.
    public delegate PBLong PBM_EventHandler();
    public delegate PBLong PBM_EventHandler_i(PBInt a);
    public delegate PBLong PBM_EventHandler_l(PBLong a);
    public delegate PBLong PBM_EventHandler_lbn(PBInt a);
    public delegate PBLong PBM_EventHandler_ii(PBInt oldIndex, PBInt newIndex);
    public delegate PBLong PBM_EventHandler_ulii(PBULong flags, PBInt x, PBInt y);
    public delegate PBLong PBM_EventHandler_dwn_iildw(PBInt x, PBInt y, PBLong row, PBDWObject dwo);
    public delegate PBLong PBM_EventHandler_dwn_ldws(PBLong row, PBDWObject dwo, PBString data);
    public delegate PBLong PBM_EventHandler_dwn_lldw(PBLong a, PBLong row, PBDWObject dwo);
    public delegate PBLong PBM_EventHandler_dwn_ldw(PBLong row, PBDWObject dwo);
}
