// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the object layer. Every
// PowerBuilder object is a PBPowerObject; it derives from the Windows Forms Control so that windows
// and controls are real Windows Forms controls and `this.Parent` (a Control) casts to the user's
// window class. Non-visual objects never get a window handle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Sybase.PowerBuilder
{
    public class PBPowerObject : System.Windows.Forms.Control
    {
        internal bool destroyed;

        /// <summary>The session the object lives in.</summary>
        public PBSessionBase Session => PBSessionBase.GetCurrentSession();

        public virtual void create() { }
        public virtual void destroy() { }

        /// <summary>The PowerBuilder parent: the control or window that holds this one.</summary>
        public PBPowerObject GetParent() => Parent as PBPowerObject;

        /// <summary>The class name as PowerBuilder knows it (the generated prefix c__ dropped).</summary>
        public PBString ClassName() => new PBString(PBSessionBase.PBClassName(GetType()));

        /// <summary>Runs the named event (or function) now; 1 if it ran, -1 if the object has none.</summary>
        public PBInt TriggerEvent(PBString name) => PBMethod.RunEvent(this, name.Value, null, out _) ? new PBInt(1) : new PBInt(-1);
        /// <summary>TriggerEvent(name, word, long): the event runs with the Message object's WordParm and LongParm set.</summary>
        public PBInt TriggerEvent(PBString name, PBLong word, PBLong lparam)
        {
            PBApplication.Message.WordParm = (PBULong)word;
            PBApplication.Message.LongParm = lparam;
            return TriggerEvent(name);
        }

        /// <summary>Creates a child object of the nested class `name` (searched in this object's
        /// classes), adds it to this control and runs its create event.</summary>
        public object CreateInstance(object parent, string name) => PBSessionBase.GetCurrentSession().CreateChild(parent ?? this, name);
        public object CreateInstance(Type type) => PBSessionBase.GetCurrentSession().CreateInstance(type);
        public T CreateInstance<T>() => (T)PBSessionBase.GetCurrentSession().CreateInstance(typeof(T));
    }

    /// <summary>Event subscription as the generated code expects it: an ancestor's _init and its
    /// descendant's _init both add the handler of an event the descendant scripts (this.clicked, a
    /// virtual method, so the same delegate twice); it is hooked once and runs once.</summary>
    public static class PBEventList
    {
        public static T Add<T>(T list, T handler) where T : Delegate
            => list != null && Array.IndexOf(list.GetInvocationList(), handler) >= 0 ? list : (T)Delegate.Combine(list, handler);
    }

    /// <summary>Base of the non-visual objects (transaction, datastore, structures, …).</summary>
    public class PBNonVisualObject : PBPowerObject
    {
    }

    /// <summary>Base of the global-function classes. It carries the system functions and the
    /// embedded-SQL entry the generated functions call without qualification.</summary>
    public class PBFunction_Object : PBNonVisualObject
    {
        public static PBLong Pos(PBString s, PBString find) => PBSystemFunctions.Pos(s, find);
        public static PBLong Pos(PBString s, PBString find, PBLong start) => PBSystemFunctions.Pos(s, find, start);
        public static PBLong Len(PBString s) => PBSystemFunctions.Len(s);
        public static PBString Mid(PBString s, PBLong start) => PBSystemFunctions.Mid(s, start);
        public static PBString Mid(PBString s, PBLong start, PBLong length) => PBSystemFunctions.Mid(s, start, length);
        public static PBString Replace(PBString s, PBLong start, PBLong n, PBString with) => PBSystemFunctions.Replace(s, start, n, with);
        public static PBBoolean IsNull(PBAny v) => PBSystemFunctions.IsNull(v);
        public static PBBoolean IsNumber(PBString s) => PBSystemFunctions.IsNumber(s);
        public static PBString String(PBAny v) => PBSystemFunctions.String(v);
        public static PBString String(PBAny v, PBString format) => PBSystemFunctions.String(v, format);
        public static PBBlob BlobMid(PBBlob b, PBULong start) => PBSystemFunctions.BlobMid(b, start);
        public static PBBlob BlobMid(PBBlob b, PBULong start, PBULong length) => PBSystemFunctions.BlobMid(b, start, length);
        public static void Select(IntPtr session, DB.DBStatement statement, IPBValue[] inputs, out IPBValue[] outputs, PBDataType[] types, PBTransaction trans)
            => DB.PBSQL.Select(session, statement, inputs, out outputs, types, trans);
        public static void Select(IntPtr session, DB.DBStatement statement, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types, PBTransaction trans)
            => DB.PBSQL.Select(session, statement, inputs, outputs, types, trans);
        public static PBString String(PBAny blob, PBEncodingValue encoding) => PBSystemFunctions.String(blob, encoding);
    }

    /// <summary>A PowerBuilder structure: fields only; Clone makes a new instance that the
    /// generated override fills field by field.</summary>
    public class PBStructure : PBNonVisualObject, IPBValue
    {
        // a structure passes as a value (posted arguments); it is never null
        bool IPBValue.IsNull => false;
        object IPBValue.ToClr() => this;
        public virtual object Clone() => Activator.CreateInstance(GetType());
        public virtual PBUnboundedAnyArray ToUnboundedAnyArray() => new PBUnboundedAnyArray();
    }

    /// <summary>The Message object that OpenWithParm/CloseWithReturn fill.</summary>
    public class PBMessage : PBNonVisualObject
    {
        public PBPowerObject PowerObjectParm;
        public PBString StringParm = PBString.DefaultValue;
        public PBDouble DoubleParm = PBDouble.DefaultValue;
        public PBULong WordParm;
        public PBLong LongParm;

        /// <summary>Takes an OpenWithParm/CloseWithReturn parameter: text into StringParm, a number into DoubleParm, an object into PowerObjectParm.</summary>
        internal void Set(PBAny v)
        {
            switch (v.Obj)
            {
                case PBString s: StringParm = s; break;
                case PBPowerObject p: PowerObjectParm = p; break;
                case null: break;
                default:
                    if (PBConvert.IsNumber(PBConvert.Clr(v.Obj))) DoubleParm = new PBDouble(PBConvert.ToDouble(v.Obj));
                    else StringParm = new PBString(PBConvert.ToText(v.Obj));
                    break;
            }
        }
    }

    public class PBApplication : PBPowerObject
    {
        static PBApplication current;
        public PBMessage message = new PBMessage();
        public PBBoolean FreeDBLibraries = PBBoolean.False;
        static readonly PBMessage fallback = new PBMessage();
        public PBApplication() { current = this; }
        public static PBApplication GetCurrentApplication() => current;
        /// <summary>The Message object (the application's, or the runtime's own while there is no application object).</summary>
        internal static PBMessage Message => current?.message ?? fallback;
    }

    public class PBEnvironment : PBNonVisualObject
    {
        public PBLong ScreenWidth;
        public PBLong ScreenHeight;
    }

    public class PBThrowable : PBNonVisualObject
    {
        public static implicit operator Exception(PBThrowable t) => t == null ? null : new PBThrowableE(t);
        public PBString Text = PBString.DefaultValue;
        public virtual PBString GetMessage() => Text;
        public virtual void SetMessage(PBString text) { Text = text; }
    }

    public class PBRuntimeError : PBThrowable
    {
        public RuntimeErrorCode Code;

        /// <summary>Raises the runtime error as PowerBuilder does: a null object reference as
        /// PBNullObjectErrorE, anything else as PBThrowableE holding the error.</summary>
        public static void Throw(RuntimeErrorCode code)
        {
            PBRuntimeError e = new PBRuntimeError { Code = code };
            switch (code)
            {
                case RuntimeErrorCode.NullObjectReference: e.Text = "Null object reference"; throw new PBNullObjectErrorE(e);
                case RuntimeErrorCode.DivideByZero: e.Text = "Divide by zero"; break;
                case RuntimeErrorCode.ArrayBoundsExceeded: e.Text = "Array boundary exceeded"; break;
                default: e.Text = code.ToString(); break;
            }
            throw new PBThrowableE(e);
        }
    }

    public class PBThrowableE : Exception
    {
        public PBThrowable E;
        public PBThrowableE(PBThrowable e) : base(e?.Text.Value ?? "PowerBuilder exception") { E = e; }
    }

    public class PBNullObjectErrorE : PBThrowableE
    {
        public PBNullObjectErrorE(PBThrowable e) : base(e) { }
    }

    /// <summary>Argument of a dynamic or posted call.</summary>
    public class PBArgument
    {
        public object Value;
        public ParameterStyle Style;
        public Type Type;
        public PBArgument(object value, ParameterStyle style, Type type = null) { Value = value; Style = style; Type = type; }
    }

    /// <summary>Dynamic calls: PowerBuilder's DYNAMIC keyword and events triggered by name.</summary>
    public static class PBMethod
    {
        /// <summary>Calls the named function or event on target with the arguments; ref arguments
        /// come back in args. The result is wrapped in an any.</summary>
        public static PBAny InvokeDynamic(PBSessionBase session, object target, string name, ref PBArgument[] args, int flags = 0)
        {
            object[] values = (args ?? new PBArgument[0]).Select(a => a.Value).ToArray();
            if (!RunEvent(target, name, values, out object result))
                throw new PBThrowableE(new PBRuntimeError { Text = "Error calling external object function " + name });
            for (int i = 0; i < values.Length; i++) args[i].Value = values[i];
            return new PBAny(result);
        }
        public static PBAny InvokeDynamic(PBSessionBase session, object target, string name, PBArgument[] args, int flags = 0)
            => InvokeDynamic(session, target, name, ref args, flags);

        /// <summary>Finds an instance method by name (case-insensitive, or by its [PBEvent] name)
        /// taking as many parameters as given, converts the arguments and runs it.</summary>
        internal static bool RunEvent(object target, string name, object[] values, out object result)
        {
            result = null;
            if (target == null || name == null) return false;
            values = values ?? new object[0];
            MethodInfo m = FindMethod(target.GetType(), name, values.Length);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] call = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                Type t = ps[i].ParameterType.IsByRef ? ps[i].ParameterType.GetElementType() : ps[i].ParameterType;
                call[i] = PBConvert.To(values[i], t);
            }
            try { result = m.Invoke(target, call); }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            for (int i = 0; i < ps.Length; i++) if (ps[i].ParameterType.IsByRef) values[i] = call[i];
            return true;
        }

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null && t != typeof(System.Windows.Forms.Control); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(f | BindingFlags.DeclaredOnly))
                {
                    if (m.GetParameters().Length != argc) continue;
                    if (string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)) return m;
                    if (m.GetCustomAttributes<PBEventAttribute>().Any(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase))) return m;
                }
            }
            return null;
        }
    }
}
