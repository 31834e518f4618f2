// Tests of the PowerBuilder runtime stand-in (stubs/PowerBuilder) on the rules IMDesktop's
// generated code rests on, written the way that code calls the runtime.
using System;
using System.IO;
using Sybase.PowerBuilder;
using Xunit;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

namespace TorteNia.Tests
{
    public class PowerBuilderTests
    {
        /// <summary>
        /// DefaultValue alone is "" and not null, as the first test checks, so SetNull is needed.
        /// </summary>
        static PBString Null()
        {
            PBString s = PBString.DefaultValue;
            s.SetNull();
            return s;
        }

        [Fact]
        public void NullPropagatesThroughOperationsAndCountsAsFalse()
        {
            PBString ls_null = Null();
            // Concatenation, Len and Mid all give null rather than "" or 0 when an argument is
            // null.
            Assert.True((bool)PBSystemFunctions.IsNull(ls_null + new PBString("x")));
            Assert.True((bool)PBSystemFunctions.IsNull(PBSystemFunctions.Len(ls_null)));
            Assert.True((bool)PBSystemFunctions.IsNull(PBSystemFunctions.Mid(ls_null, 1, 2)));
            PBLong ll = PBLong.NullValue;
            // The cast to PBAny lets IsNull take the long result.
            Assert.True((bool)PBSystemFunctions.IsNull((PBAny)(ll + new PBLong(1))));
            // A comparison with null is null: neither it nor its negation enters an if.
            Assert.False((bool)(ls_null == new PBString("")));
            Assert.False((bool)!(ls_null == new PBString("")));
            Assert.True((bool)PBSystemFunctions.IsNull((PBAny)(ll > 0)));
            // AND/OR with null: false AND null is false, true OR null is true, otherwise null.
            PBBoolean lb_null = PBBoolean.NullValue;
            Assert.True((bool)PBSystemFunctions.IsNull((PBAny)(lb_null & PBBoolean.True)));
            // false AND null gives a non-null false, the one case here where the null operand does
            // not win; true AND null above stays null.
            Assert.False((bool)PBSystemFunctions.IsNull((PBAny)(lb_null & PBBoolean.False)));
            Assert.True((bool)(lb_null | PBBoolean.True));
            // Declared values start as "" and 0, not null.
            Assert.False((bool)PBSystemFunctions.IsNull(default(PBString)));
            Assert.True((bool)(default(PBString) == new PBString("")));
        }

        [Fact]
        public void ComparisonsArithmeticAndConcatenation()
        {
            PBString ls = new PBString("Main");
            // Equality with a plain string is case-sensitive, so "main" differs.
            Assert.True((bool)(ls == "Main"));
            Assert.False((bool)(ls == "main"));
            Assert.Equal("Main site", (string)(ls + " site"));
            // A PBInt converts into a PBLong and an int literal into a PBInt, so mixed comparison
            // and += compile: 5 + 3 gives 8.
            PBLong ll = new PBInt(5);
            PBInt li = 3;
            Assert.True((bool)(ll > li) && (bool)(li + 1 == 4));
            ll += li;
            Assert.Equal(8, (int)ll);
            // An integer wraps at 16 bits; integer division rounds.
            Assert.Equal(-32768, (int)(new PBInt(32767) + 1));
            // 3 / 2 is 1.5, which rounds to 2 instead of truncating to 1.
            Assert.Equal(2, (int)(new PBInt(3) / 2));
            // A long read from text: not a number gives 0.
            Assert.Equal(0, (int)PBSystemFunctions.Long(new PBString("12ab")));
            // "1234.5" is read as a number and rounded, giving 1235.
            Assert.Equal(1235, (int)PBSystemFunctions.Long(new PBString("1234.5")));
            PBDecimal ld = new PBDecimal(new decimal(1), 4) / new PBDecimal(3m);
            // 1 / 3 is about 0.3333, which rounds to 0.33 at 2 places.
            Assert.Equal(0.33m, (decimal)PBSystemFunctions.Round(ld, 2));
            // Text positions are 1-based; a start past the end gives "" and 0.
            Assert.Equal(4, (int)PBSystemFunctions.Pos("a,,b", "b"));
            Assert.Equal(0, (int)PBSystemFunctions.Pos("abc", "c", 4));
            Assert.Equal("", (string)PBSystemFunctions.Mid("abc", 4));
            // In c:\a\b the backslashes are at 3 and 5, and LastPos returns the later one.
            Assert.Equal(5, (int)PBSystemFunctions.LastPos(@"c:\a\b", @"\"));
            // Starting at position 3 for 1 character, "c" is replaced by "XY".
            Assert.Equal("abXYd", (string)PBSystemFunctions.Replace("abcd", 3, 1, "XY"));
            Assert.Equal("ab", (string)PBSystemFunctions.Trim("  ab  "));
        }

        [Fact]
        public void MatchFollowsPowerBuildersPatternRules()
        {
            // ^ anchors to the start, so "header\t1" matches and "name_t" does not.
            Assert.True((bool)PBSystemFunctions.Match("header\t1", "^header"));
            Assert.False((bool)PBSystemFunctions.Match("name_t", "^header"));
            Assert.True((bool)PBSystemFunctions.Match("12345", "^[0-9]+$"));
            Assert.False((bool)PBSystemFunctions.Match("123a5", "^[0-9]+$"));
            // The backslash makes the dot literal, so "axb" fails.
            Assert.True((bool)PBSystemFunctions.Match("a.b", "a\\.b"));
            Assert.False((bool)PBSystemFunctions.Match("axb", "a\\.b"));
            Assert.True((bool)PBSystemFunctions.Match("Item-7", "^[A-Za-z]+-?[0-9]*$"));
            // Characters that are special only in .NET regular expressions stay literal.
            Assert.True((bool)PBSystemFunctions.Match("(a|b)", "^(a|b)$"));
            // A pattern PowerBuilder rejects does not match.
            Assert.False((bool)PBSystemFunctions.Match("abc", "[abc"));
            // Null text gives a null result rather than false.
            Assert.True((bool)PBSystemFunctions.IsNull(PBSystemFunctions.Match(Null(), "a")));
        }

        [Fact]
        public void StringFormatsNumbersDatesAndTimes()
        {
            // # is an optional digit, 0 a required one and the comma a group separator, so 1234.5
            // becomes "1,234.50".
            Assert.Equal("1,234.50", (string)PBSystemFunctions.String(new PBDecimal(1234.5m), "#,##0.00"));
            // Trailing # positions drop zeros, so 12.345 keeps exactly three decimals.
            Assert.Equal("12.345", (string)PBSystemFunctions.String(new PBDouble(12.345), "######0.#####"));
            PBDateTime ldt = new PBDateTime(new DateTime(2024, 1, 5, 13, 7, 9));
            // Date drops the time, and MMM gives the month abbreviation.
            Assert.Equal("05-Jan-24", (string)PBSystemFunctions.String(PBSystemFunctions.Date(ldt), "dd-MMM-yy"));
            // m after h is minutes, otherwise month.
            Assert.Equal("2024-01-05T13:07:09", (string)PBSystemFunctions.String(ldt, "yyyy-mm-ddThh:mm:ss"));
            // AM/PM switches to a 12-hour clock, so 13:07 is shown as 01:07 PM.
            Assert.Equal("01:07 PM", (string)PBSystemFunctions.String(ldt, "hh:mm AM/PM"));
            Assert.Equal("true", (string)PBSystemFunctions.String(new PBBoolean(true)));
            Assert.Equal("42", (string)PBSystemFunctions.String(new PBLong(42)));
            // Today() keeps the time of day for formats with time codes (used to make unique line ids).
            DateTime before = DateTime.Now;
            string id = PBSystemFunctions.String(PBSystemFunctions.Today(), "yyyymmddhhmmss");
            Assert.Equal(14, id.Length);
            // Same-length digit strings compare ordinally in time order, so the id is no earlier
            // than the moment taken before the call.
            Assert.True(string.CompareOrdinal(id, before.ToString("yyyyMMddHHmmss")) >= 0);
        }

        [Fact]
        public void DateParsingAndArithmetic()
        {
            // This form is read as month/day/year, so adding one day crosses into the next year.
            PBDate ld = PBSystemFunctions.Date("12/31/2014");
            Assert.Equal("2015-01-01", (string)PBSystemFunctions.String(PBSystemFunctions.RelativeDate(ld, 1), "yyyy-mm-dd"));
            // The ISO form is parsed too, and one day before 2024-03-01 is the leap day.
            Assert.Equal("2024-02-29", (string)PBSystemFunctions.String(PBSystemFunctions.RelativeDate(PBSystemFunctions.Date("2024-03-01"), -1), "yyyy-mm-dd"));
            Assert.True((bool)(ld < PBSystemFunctions.RelativeDate(ld, 1)));
            // Text that is no date gives 1900-01-01, as PowerBuilder's Date does.
            Assert.Equal("1900-01-01", (string)PBSystemFunctions.String(PBSystemFunctions.Date("not a date"), "yyyy-mm-dd"));
            // 25 is no valid hour.
            Assert.True((bool)PBSystemFunctions.IsTime("23:15") && !(bool)PBSystemFunctions.IsTime("25:00"));
            // Without a format a time prints as hh:mm:ss, with the seconds at 00.
            Assert.Equal("23:15:00", (string)PBSystemFunctions.String(PBSystemFunctions.Time("23:15")));
        }

        [Fact]
        public void ArraysGrowOnWriteAndCheckBounds()
        {
            // Writing at the index Extend(3) returns grows the unbounded array to 3, leaving
            // elements 1 and 2 at "".
            PBUnboundedStringArray lsa = new PBUnboundedStringArray();
            ((PBArray)lsa)[((PBUnboundedArray)lsa).Extend(3)] = (object)new PBString("c");
            Assert.Equal(3, (int)PBSystemFunctions.UpperBound((PBAny)(PBArray)lsa));
            Assert.Equal("", (string)lsa[1]);
            // The bounded array runs 1 to 2 with initial values a and b, and AssignFrom replaces
            // lsa's contents, so its upper bound drops to 2.
            PBBoundedStringArray lbs = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 2 }), new PBString("a"), new PBString("b"));
            lsa.AssignFrom(lbs);
            Assert.Equal(2, (int)PBSystemFunctions.UpperBound(lsa));
            // A bounded array cannot grow past 2, and reading index 5 from the unbounded one
            // throws as well, so reads never extend.
            Assert.Throws<PBThrowableE>(() => lbs[lbs.Extend(3)] = new PBString("x"));
            Assert.Throws<PBThrowableE>(() => { PBString x = lsa[5]; });
        }

        [Fact]
        public void DataStoreFilterSortFindAndItemStatus()
        {
            Sybase.PowerBuilder.Win.PBDataStore lds = new Sybase.PowerBuilder.Win.PBDataStore();
            PBString ls_err = PBString.DefaultValue;
            // The DataWindow syntax lists the select, the table and each column with key and
            // update flags; 1 means success, and errors would go into ls_err.
            Assert.Equal(1, (int)lds.Create("select: select listid, name, qty from item\ntable: item\ncolumn: listid char(36) key update\n"
                + "column: name char(40) update\ncolumn: qty decimal(2) update\n", ref ls_err));
            string[] names = { "Bolt", "nut", "Washer", "axle" };
            for (int i = 0; i < names.Length; i++)
            {
                // InsertRow(0) appends at the end and returns the new row number.
                PBLong ll_row = lds.InsertRow(0);
                lds.SetItem(ll_row, "listid", "L" + i);
                lds.SetItem(ll_row, "name", names[i]);
                // Washer gets no qty and keeps null; the others get 0, 1.5 and 4.5.
                if (i != 2) lds.SetItem(ll_row, "qty", new PBDecimal(i * 1.5m));
            }
            // Column 0 asks for the row status, and a new row with data set reports NewModified.
            Assert.Equal(PBDWItemStatus.NewModified, lds.GetItemStatus(1, 0, PBDWBuffer.Primary).Value);
            // Sorting on upper(name) ignores case, giving axle, Bolt, nut, Washer, so NUT is found
            // at row 3.
            lds.SetSort("upper(name) A");
            lds.Sort();
            Assert.Equal("axle", (string)lds.GetItemString(1, "name"));
            Assert.Equal(3, (int)lds.Find("Upper(name) = Upper('NUT')", 1, lds.RowCount()));
            // No matching row gives 0, and the malformed expression below gives -1.
            Assert.Equal(0, (int)lds.Find("qty > 100", 1, lds.RowCount()));
            Assert.Equal(-1, (int)lds.Find("name ==", 1, lds.RowCount()));
            // A comparison with a null qty is null: null AND true is not found, null OR true passes.
            Assert.Equal(0, (int)lds.Find("qty < 100 and name = 'Washer'", 1, lds.RowCount()));
            // Bolt (0, not W) is filtered out, nut and axle pass on qty, and Washer passes through
            // null OR true, leaving 3 rows with 1 filtered.
            lds.SetFilter("qty >= 1.5 or name like 'W%'");
            lds.Filter();
            Assert.Equal(3, (int)lds.RowCount());
            Assert.Equal(1, (int)lds.FilteredCount());
            // An empty filter brings every row back.
            lds.SetFilter("");
            lds.Filter();
            // sum skips the null qty, so 0 + 1.5 + 4.5 gives 6.0.
            Assert.Equal("6.0", (string)lds.Describe("Evaluate('sum(qty for all)', 0)"));
            // ResetUpdate marks everything NotModified, so the next SetItem flags only that one
            // column as DataModified.
            lds.ResetUpdate();
            lds.SetItem(2, "qty", 7);
            Assert.Equal(PBDWItemStatus.DataModified, lds.GetItemStatus(2, "qty", PBDWBuffer.Primary).Value);
            Assert.Equal(PBDWItemStatus.NotModified, lds.GetItemStatus(2, "name", PBDWBuffer.Primary).Value);
            // The deleted row moves to the delete buffer, which DeletedCount reports.
            Assert.Equal(1, (int)lds.DeleteRow(1));
            Assert.Equal(1, (int)lds.DeletedCount());
        }

        [Fact]
        public void ProfileStringReadsAndSetProfileStringWritesIniFiles()
        {
            // A unique temp name keeps runs apart, and finally deletes the file even when an
            // assert fails.
            string ini = Path.Combine(Path.GetTempPath(), "pbtest_" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                File.WriteAllLines(ini, new[] { "[Application]", "QBFile = c:\\data\\company.qbw", "", "[Database]", "DSN=TorteNia" });
                // Section and key lookup ignores case, and the spaces around = are trimmed.
                Assert.Equal("c:\\data\\company.qbw", (string)PBSystemFunctions.ProfileString(ini, "application", "qbfile", ""));
                // A missing key returns the default given.
                Assert.Equal("none", (string)PBSystemFunctions.ProfileString(ini, "Application", "Missing", "none"));
                Assert.Equal(1, (int)PBSystemFunctions.SetProfileString(ini, "Application", "QBFile", "d:\\x.qbw"));
                // Writing to a missing section creates it and still returns 1.
                Assert.Equal(1, (int)PBSystemFunctions.SetProfileString(ini, "Monitor", "Interval", "5"));
                Assert.Equal("d:\\x.qbw", (string)PBSystemFunctions.ProfileString(ini, "Application", "QBFile", ""));
                // The untouched Database section still reads back after both writes.
                Assert.Equal("TorteNia", (string)PBSystemFunctions.ProfileString(ini, "Database", "DSN", ""));
                Assert.Equal("5", (string)PBSystemFunctions.ProfileString(ini, "Monitor", "Interval", ""));
            }
            finally { File.Delete(ini); }
        }
    }
}
