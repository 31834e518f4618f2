// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): arrays. Indexes are
// PowerBuilder indexes (from the lower bound, 1 by default). Extend(i) makes index i usable and
// returns it, so generated code writes arr[arr.Extend(i)] = v. An unbounded array grows on write;
// reading past the upper bound, or writing outside a bounded array, is a runtime error.
using System;
using System.Collections.Generic;

namespace Sybase.PowerBuilder
{
    public abstract class PBArray
    {
        /// <summary>Bounds as pairs (lower, upper) per dimension.</summary>
        public class ArrayBounds
        {
            internal readonly int[] pairs;
            public ArrayBounds(params int[] bounds) { pairs = bounds ?? new int[0]; }
            internal int Lower => pairs.Length >= 2 ? pairs[0] : 1;
            internal int Count
            {
                get
                {
                    int c = 1;
                    for (int i = 0; i + 1 < pairs.Length; i += 2) c *= Math.Max(0, pairs[i + 1] - pairs[i] + 1);
                    return pairs.Length >= 2 ? c : 0;
                }
            }
        }

        internal readonly Type ElementType;
        internal readonly List<object> items = new List<object>();
        internal int lower = 1;
        internal readonly bool bounded;

        internal PBArray(Type elementType, bool isBounded) { ElementType = elementType ?? typeof(object); bounded = isBounded; }

        internal int LowerBound => lower;
        internal int UpperBound => lower + items.Count - 1;
        /// <summary>The upper bound of dimension n (1, 2) of an array declared with several.</summary>
        internal int UpperBoundOf(int n) => dims != null && dims.pairs.Length >= 2 * n && n > 0 ? dims.pairs[2 * n - 1] : UpperBound;

        internal object NewElement() => ElementType.IsValueType ? Activator.CreateInstance(ElementType) : null;

        internal object Coerce(object v)
        {
            if (v is PBAny a && ElementType != typeof(PBAny)) v = a.Obj;
            if (v == null) return NewElement() is IPBValue ? PBConvert.To(null, ElementType) : null;
            if (ElementType.IsInstanceOfType(v)) return v;
            if (typeof(IPBValue).IsAssignableFrom(ElementType) || ElementType == typeof(PBAny)) return PBConvert.To(v, ElementType);
            return v;
        }

        /// <summary>Makes index i usable (an unbounded array grows to it) and returns it.</summary>
        public int Extend(int index)
        {
            if (index < lower) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
            if (index > UpperBound)
            {
                if (bounded) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
                while (UpperBound < index) items.Add(NewElement());
            }
            return index;
        }
        public int Extend(PBLong index) => Extend(index.v);

        public object this[int index]
        {
            get
            {
                if (index < lower || index > UpperBound) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
                return items[index - lower];
            }
            set { items[Extend(index) - lower] = Coerce(value); }
        }
        public object this[PBLong index] { get => this[index.v]; set => this[index.v] = value; }

        /// <summary>Element (i, j) of a two-dimensional bounded array.</summary>
        public object this[PBLong i, PBLong j]
        {
            get => this[Flat(i.v, j.v)];
            set => this[Flat(i.v, j.v)] = value;
        }
        int Flat(int i, int j)
        {
            int[] p = dims?.pairs;
            if (p == null || p.Length < 4) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
            int rows = p[1] - p[0] + 1;
            if (i < p[0] || i > p[1] || j < p[2] || j > p[3]) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
            return lower + (i - p[0]) + (j - p[2]) * rows;   // column-major, as PowerBuilder fills and keeps them
        }
        internal ArrayBounds dims;

        /// <summary>PowerBuilder array assignment: an unbounded target takes the source's elements,
        /// a bounded target is filled from its start and keeps its size.</summary>
        public void AssignFrom(PBArray source)
        {
            if (source == null) { if (!bounded) items.Clear(); return; }
            List<object> src = new List<object>(source.items);
            if (!bounded)
            {
                items.Clear();
                foreach (object o in src) items.Add(Coerce(o));
            }
            else
            {
                for (int i = 0; i < items.Count; i++) items[i] = i < src.Count ? Coerce(src[i]) : NewElement();
            }
        }

        /// <summary>A new unbounded array of the given element type with this array's elements.</summary>
        public PBUnboundedArray ToUnbounded(Type elementType)
        {
            PBUnboundedArray r = PBUnboundedArray.Create(elementType ?? ElementType);
            r.AssignFrom(this);
            return r;
        }

        internal static void Fill(PBArray a, System.Collections.IEnumerable values)
        {
            if (values == null) return;
            int i = 0;
            foreach (object o in values)
            {
                if (a.bounded) { if (i < a.items.Count) a.items[i] = a.Coerce(o); }
                else a.items.Add(a.Coerce(o));
                i++;
            }
        }
    }

    public class PBUnboundedArray : PBArray
    {
        internal PBUnboundedArray(Type elementType) : base(elementType, false) { }

        internal static PBUnboundedArray Create(Type t)
        {
            if (t == typeof(PBString)) return new PBUnboundedStringArray();
            if (t == typeof(PBLong)) return new PBUnboundedLongArray();
            if (t == typeof(PBInt)) return new PBUnboundedIntArray();
            if (t == typeof(PBDouble)) return new PBUnboundedDoubleArray();
            if (t == typeof(PBDecimal)) return new PBUnboundedDecimalArray();
            if (t == typeof(PBDate)) return new PBUnboundedDateArray();
            if (t == typeof(PBAny)) return new PBUnboundedAnyArray();
            if (t == typeof(PBChar)) return new PBUnboundedCharArray();
            return new PBUnboundedArray(t);
        }
    }

    public class PBBoundedArray : PBArray
    {
        public PBBoundedArray(Type elementType, ArrayBounds bounds, Array values = null) : base(elementType, true)
        {
            lower = bounds?.Lower ?? 1;
            dims = bounds;
            int count = bounds?.Count ?? 0;
            for (int i = 0; i < count; i++) items.Add(NewElement());
            Fill(this, values);
        }

        public PBBoundedArray ToBounded(Type elementType, ArrayBounds bounds)
        {
            PBBoundedArray r = elementType == typeof(PBString) ? new PBBoundedStringArray(bounds) : new PBBoundedArray(elementType, bounds);
            r.AssignFrom(this);
            return r;
        }
    }

    public class PBBoundedStringArray : PBBoundedArray
    {
        public PBBoundedStringArray(ArrayBounds bounds, params PBString[] values) : base(typeof(PBString), bounds, values) { }
        public new PBString this[int i] { get => (PBString)base[i]; set => base[i] = value; }
        public new PBString this[PBLong i] { get => (PBString)base[i.v]; set => base[i.v] = value; }
        public PBUnboundedStringArray ToUnbounded() => (PBUnboundedStringArray)ToUnbounded(typeof(PBString));
    }

    public class PBBoundedLongArray : PBBoundedArray
    {
        public PBBoundedLongArray(ArrayBounds bounds, params PBLong[] values) : base(typeof(PBLong), bounds, values) { }
        public new PBLong this[int i] { get => (PBLong)base[i]; set => base[i] = value; }
        public PBUnboundedLongArray ToUnbounded() => (PBUnboundedLongArray)ToUnbounded(typeof(PBLong));
    }

    public class PBBoundedDecimalArray : PBBoundedArray
    {
        public PBBoundedDecimalArray(ArrayBounds bounds, params PBDecimal[] values) : base(typeof(PBDecimal), bounds, values) { }
        public new PBDecimal this[int i] { get => (PBDecimal)base[i]; set => base[i] = value; }
        public PBUnboundedDecimalArray ToUnbounded() => (PBUnboundedDecimalArray)ToUnbounded(typeof(PBDecimal));
    }

    public class PBUnboundedStringArray : PBUnboundedArray
    {
        public PBUnboundedStringArray(params PBString[] values) : base(typeof(PBString)) { Fill(this, values); }
        public new PBString this[int i] { get => (PBString)base[i]; set => base[i] = value; }
        public new PBString this[PBLong i] { get => (PBString)base[i.v]; set => base[i.v] = value; }
    }

    public class PBUnboundedLongArray : PBUnboundedArray
    {
        public PBUnboundedLongArray(params PBLong[] values) : base(typeof(PBLong)) { Fill(this, values); }
        public new PBLong this[int i] { get => (PBLong)base[i]; set => base[i] = value; }
        public new PBLong this[PBLong i] { get => (PBLong)base[i.v]; set => base[i.v] = value; }
    }

    public class PBUnboundedIntArray : PBUnboundedArray
    {
        public PBUnboundedIntArray(params PBInt[] values) : base(typeof(PBInt)) { Fill(this, values); }
        public new PBInt this[int i] { get => (PBInt)base[i]; set => base[i] = value; }
        public new PBInt this[PBLong i] { get => (PBInt)base[i.v]; set => base[i.v] = value; }
    }

    public class PBUnboundedDoubleArray : PBUnboundedArray
    {
        public PBUnboundedDoubleArray(params PBDouble[] values) : base(typeof(PBDouble)) { Fill(this, values); }
        public new PBDouble this[int i] { get => (PBDouble)base[i]; set => base[i] = value; }
        public new PBDouble this[PBLong i] { get => (PBDouble)base[i.v]; set => base[i.v] = value; }
    }

    public class PBUnboundedDecimalArray : PBUnboundedArray
    {
        public PBUnboundedDecimalArray(params PBDecimal[] values) : base(typeof(PBDecimal)) { Fill(this, values); }
        public new PBDecimal this[int i] { get => (PBDecimal)base[i]; set => base[i] = value; }
        public new PBDecimal this[PBLong i] { get => (PBDecimal)base[i.v]; set => base[i.v] = value; }
    }

    public class PBUnboundedDateArray : PBUnboundedArray
    {
        public PBUnboundedDateArray(params PBDate[] values) : base(typeof(PBDate)) { Fill(this, values); }
        public new PBDate this[int i] { get => (PBDate)base[i]; set => base[i] = value; }
        public new PBDate this[PBLong i] { get => (PBDate)base[i.v]; set => base[i.v] = value; }
    }

    public class PBUnboundedAnyArray : PBUnboundedArray
    {
        public PBUnboundedAnyArray(params PBAny[] values) : base(typeof(PBAny)) { Fill(this, values); }
        public new PBAny this[int i] { get => (PBAny)base[i]; set => base[i] = value; }
        public new PBAny this[PBLong i] { get => (PBAny)base[i.v]; set => base[i.v] = value; }
        public void Add(PBAny value) => items.Add(value);
    }

    /// <summary>A char array; PowerBuilder converts it to and from a string.</summary>
    public class PBUnboundedCharArray : PBUnboundedArray
    {
        public PBUnboundedCharArray() : base(typeof(PBChar)) { }
        public static implicit operator PBUnboundedCharArray(PBString s)
        {
            PBUnboundedCharArray a = new PBUnboundedCharArray();
            foreach (char c in s.Value ?? "") a.items.Add(new PBChar(c));
            return a;
        }
        public static explicit operator PBString(PBUnboundedCharArray a)
        {
            if (a == null) return PBString.NullValue;
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            foreach (object o in a.items) { string s = o.ToString(); if (s == "\0") break; b.Append(s); }
            return new PBString(b.ToString());
        }
    }
}
