// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): late-bound objects. There is
// no COM here: an OLE object connects to the .NET class that stands under the OLE name (a class
// marked [ProgId(name)], or named so, in the loaded assemblies or those beside the program), and
// its methods and properties are called by name through reflection. PBExtObject is the late-bound
// accessor the generated code casts to (dw.Object, dwo, OLE results); an OLE object is one, and
// every object an OLE call gives back is handed out as an OLE object.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Sybase.PowerBuilder
{
    /// <summary>Gives late-bound access to named members of a target: a PowerBuilder object that
    /// implements IPBExtTarget (DataWindow objects), or any .NET object (OLE stand-ins).</summary>
    public class PBExtObject : PBPowerObject
    {
        internal object Target;
        internal PBExtObject() { }
        internal PBExtObject(object target) { Target = target; }

        /// <summary>Reads a property or column; the generator's flag is true for a value and false for an object
        /// the code goes on into (dw.Object.datawindow.print.preview.zoom).</summary>
        public PBAny this[PBString name, PBBoolean flag]
        {
            get => Target is IPBExtTarget t ? (flag ? t.GetMember(name.Value) : new PBAny((object)new PBExtObject(t.Member(name.Value)))) : Wrap(LateBinding.Get(Target, name.Value));
            set => this[name] = value;
        }
        public PBAny this[PBString name]
        {
            get => this[name, PBBoolean.True];
            set { if (Target is IPBExtTarget t) t.SetMember(name.Value, value); else LateBinding.Set(Target, name.Value, Unwrap(value)); }
        }
        /// <summary>Column data of the given rows in a buffer (dw.Object.col.Primary.Current[rows]). The generated
        /// code numbers the buffers from 1 (1 Primary, 2 Delete, 3 Filter: PBDWBuffer + 1) and marks current
        /// values with true.</summary>
        public PBAny this[PBString column, PBUInt buffer, PBUnboundedLongArray rows, PBBoolean current]
            => Target is IPBExtTarget t ? t.GetData(column.Value, buffer.v - 1, rows, !current) : default;
        public PBAny this[PBString column, PBUInt buffer, PBUnboundedLongArray rows]
        {
            get => this[column, buffer, rows, PBBoolean.True];
            set { if (Target is IPBExtTarget t) t.SetData(column.Value, buffer.v - 1, rows, value); }
        }

        /// <summary>Calls a method (or reads a property when there are no arguments) by name.</summary>
        public PBAny __invoke_method(PBString name, PBUInt argCount, PBUnboundedAnyArray args, PBBoolean flag)
        {
            object[] a = args == null ? new object[0] : args.items.Take(argCount.v).Select(o => Unwrap((PBAny)o)).ToArray();
            if (Target is IPBExtTarget t) return t.Invoke(name.Value, a);
            return Wrap(LateBinding.Invoke(Target, name.Value, a));
        }

        /// <summary>A .NET result as an any: strings and numbers as PowerBuilder values, objects as PBExtObject.</summary>
        internal static PBAny Wrap(object o)
        {
            switch (o)
            {
                case null: return default;
                case PBAny a: return a;
                case IPBValue _: case PBPowerObject _: case PBArray _: return new PBAny(o);
                case string s: return new PBAny(new PBString(s));
                case bool b: return new PBAny(new PBBoolean(b));
                case short _: case int _: case ushort _: case byte _: case Enum _: return new PBAny((object)new PBLong(System.Convert.ToInt64(o)));
                case long l: return new PBAny((object)new PBDecimal(l));
                case decimal m: return new PBAny((object)new PBDecimal(m));
                case double _: case float _: return new PBAny((object)new PBDouble(System.Convert.ToDouble(o)));
                case DateTime t: return new PBAny((object)new PBDateTime(t));
                default: return new PBAny((object)new PBOleObject { Target = o });
            }
        }

        internal static object Unwrap(PBAny a)
        {
            object o = a.Obj;
            switch (o)
            {
                case PBExtObject e: return e.Target;
                case IPBValue p: return p.ToClr();
                default: return o;
            }
        }
    }

    /// <summary>What a PowerBuilder object that answers late-bound access provides.</summary>
    internal interface IPBExtTarget
    {
        PBAny GetMember(string name);
        void SetMember(string name, PBAny value);
        IPBExtTarget Member(string name);
        PBAny GetData(string column, int buffer, PBUnboundedLongArray rows, bool original);
        void SetData(string column, int buffer, PBUnboundedLongArray rows, PBAny value);
        object GetIndex(object[] indexes);
        void SetIndex(object[] indexes, PBAny value);
        PBAny Invoke(string name, object[] args);
        object Value();
    }

    /// <summary>OMObject: connects to a late-bound object by name or by file.</summary>
    public class PBOmObject : PBExtObject
    {

        /// <summary>Creates the object standing under the OLE class name; 0 on success, -2 if the class is unknown.</summary>
        public PBInt connectToNewObject(PBString className)
        {
            Type t = LateBinding.FindClass(className.Value);
            if (t == null) return new PBInt(-2);
            try { Target = Activator.CreateInstance(t); return new PBInt(0); }
            catch (Exception) { return new PBInt(-9); }
        }

        /// <summary>Connects to the object for a file: the stand-in registered for the file's kind
        /// (its class has a static Open(string) method and a [ProgId] naming the extension, e.g. "Excel.Application").
        /// 0 on success, -2 if nothing stands for it, -3 if the file can't be opened.</summary>
        public PBInt connectToObject(PBString fileName, PBString className = default)
        {
            string cls = string.IsNullOrEmpty(className.Value) ? LateBinding.ClassForFile(fileName.Value) : className.Value;
            Type t = cls == null ? null : LateBinding.FindClass(cls);
            MethodInfo open = t?.GetMethod("Open", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (open == null) return new PBInt(-2);
            try { Target = open.Invoke(null, new object[] { PBSystemFunctions.LocalPath(fileName.Value) }); return new PBInt(0); }
            catch (Exception) { return new PBInt(-3); }
        }

        public PBInt disconnectObject()
        {
            (Target as IDisposable)?.Dispose();
            Target = null;
            return new PBInt(0);
        }

    }

    public class PBOleObject : PBOmObject
    {
    }

    /// <summary>Reflection over the .NET stand-ins of OLE classes.</summary>
    internal static class LateBinding
    {
        const BindingFlags Inst = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

        static readonly Dictionary<string, string> fileClasses = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".xls", "Excel.Application" }, { ".xlsx", "Excel.Application" }, { ".csv", "Excel.Application" },
        };

        internal static string ClassForFile(string file)
            => file != null && fileClasses.TryGetValue(Path.GetExtension(file), out string c) ? c : null;

        /// <summary>The class marked [ProgId(name)] or named name, in the loaded assemblies or the ones beside the program.</summary>
        internal static Type FindClass(string name)
        {
            Type t = Search(AppDomain.CurrentDomain.GetAssemblies(), name);
            if (t != null) return t;
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Assembly a;
                try { a = Assembly.LoadFrom(dll); } catch (Exception) { continue; }
                if ((t = Search(new[] { a }, name)) != null) return t;
            }
            return null;
        }

        static Type Search(IEnumerable<Assembly> assemblies, string name)
        {
            foreach (Assembly a in assemblies)
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                foreach (Type t in types)
                {
                    if (!t.IsClass || t.IsAbstract) continue;
                    ProgIdAttribute p = t.GetCustomAttribute<ProgIdAttribute>();
                    if ((p != null && string.Equals(p.Value, name, StringComparison.OrdinalIgnoreCase)) || string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                        return t;
                }
            }
            return null;
        }

        internal static object Get(object target, string name)
        {
            if (target == null) return null;
            PropertyInfo p = target.GetType().GetProperty(name, Inst);
            if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(target);
            FieldInfo f = target.GetType().GetField(name, Inst);
            if (f != null) return f.GetValue(target);
            return Invoke(target, name, new object[0]);
        }

        internal static void Set(object target, string name, object value)
        {
            PropertyInfo p = target?.GetType().GetProperty(name, Inst);
            if (p == null) throw new PBThrowableE(new PBRuntimeError { Text = "Error accessing external object property " + name });
            p.SetValue(target, Convert(value, p.PropertyType));
        }

        /// <summary>Calls the method (or indexed property) name with the arguments, converted to its parameter types.</summary>
        internal static object Invoke(object target, string name, object[] args)
        {
            if (target == null) throw new PBThrowableE(new PBRuntimeError { Text = "Null object reference: " + name });
            foreach (MethodInfo m in target.GetType().GetMethods(Inst).Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length < args.Length || ps.Skip(args.Length).Any(x => !x.IsOptional)) continue;
                object[] call = ps.Select((x, i) => i < args.Length ? Convert(args[i], x.ParameterType) : x.DefaultValue).ToArray();
                try { return m.Invoke(target, call); }
                catch (TargetInvocationException e) { throw new PBThrowableE(new PBRuntimeError { Text = e.InnerException?.Message ?? e.Message }); }
            }
            PropertyInfo p = target.GetType().GetProperty(name, Inst);
            if (p != null)
            {
                ParameterInfo[] ps = p.GetIndexParameters();
                if (ps.Length == args.Length) return p.GetValue(target, ps.Select((x, i) => Convert(args[i], x.ParameterType)).ToArray());
                if (args.Length == 0) return p.GetValue(target);
            }
            throw new PBThrowableE(new PBRuntimeError { Text = "Error calling external object function " + name });
        }

        static object Convert(object v, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            if (v == null || t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return Enum.ToObject(t, System.Convert.ToInt64(v));
            try { return System.Convert.ChangeType(v, t, PBConvert.Inv); } catch (Exception) { return v; }
        }
    }
}
