/*
 * Pins the behaviour of the Helpers utilities: Spanish number words, SQL quoting, null
 * substitution, small conversions and DataSet merging.
 */
using System;
using System.Collections;
using System.Data;
using RallaTor.Utils;
using Xunit;

namespace RallaTor.Utils.Tests
{
	public class HelpersTests
	{
		[Fact]
		public void AmountsInWords()
		{
			Assert.Equal("un mil doscientos treinta y cuatro pesos", Helpers.IntegerToLetters(1234, "pesos"));
			Assert.Equal("veintiuno", Helpers.IntegerToLetters(21, ""));
			Assert.Equal("cero", Helpers.IntegerToLetters(0, ""));
			Assert.Equal("cien", Helpers.IntegerToLetters(100, ""));
			Assert.Equal("ciento uno", Helpers.IntegerToLetters(101, ""));
			Assert.Equal("dieciseis mil quince", Helpers.IntegerToLetters(16015, ""));

			// One million is written with the singular un millón, and larger counts use millones
			// with the multiplier spelled out, so 1001000000 reads as un mil un millones.
			Assert.Equal("un millón", Helpers.IntegerToLetters(1000000, ""));
			Assert.Equal("un millón uno", Helpers.IntegerToLetters(1000001, ""));
			Assert.Equal("dos millones", Helpers.IntegerToLetters(2000000, ""));
			Assert.Equal("veintiun millones", Helpers.IntegerToLetters(21000000, ""));
			Assert.Equal("ciento un millones", Helpers.IntegerToLetters(101000000, ""));
			Assert.Equal("un mil un millones", Helpers.IntegerToLetters(1001000000, ""));

			// CentsFormat writes the cents as 05/100 followed by the suffix, while AllLetterFormat
			// spells the cents out before the suffix.
			Assert.Equal("un mil doscientos treinta y cuatro pesos 05/100 M.N.", Helpers.CurrencyToLetters(1234.05, "pesos", "M.N.", NtoLFormats.CentsFormat));
			Assert.Equal("cien pesos cinco centavos", Helpers.CurrencyToLetters(100.05, "pesos", "centavos", NtoLFormats.AllLetterFormat));
		}

		[Fact]
		public void SqlLiteralsAndNulls()
		{
			// Single quotes are doubled for SQL literals, and scm also wraps the result in quotes;
			// dcm and sdcm do the same with double quotes.
			Assert.Equal("O''Brien", Helpers.cm("O'Brien"));
			Assert.Equal("'O''Brien'", Helpers.scm("O'Brien"));
			// An empty string becomes the keyword null unless the second argument is true, while a
			// null reference gives an empty quoted literal.
			Assert.Equal("null", Helpers.scm(""));
			Assert.Equal("''", Helpers.scm("", true));
			Assert.Equal("''", Helpers.scm(null));
			Assert.Equal("a\"\"b", Helpers.dcm("a\"b"));
			Assert.Equal("\"a\"\"b\"", Helpers.sdcm("a\"b"));

			// Nvl treats both DBNull and float NaN as missing. NullIf and IfEqualValue return the
			// first value when the two values differ.
			Assert.Equal("d", Helpers.Nvl(DBNull.Value, "d"));
			Assert.Equal("d", Helpers.Nvl(float.NaN, "d"));
			Assert.Equal(3, Helpers.Nvl(3, "d"));
			Assert.Null(Helpers.NullIf(5, 5));
			Assert.Equal(5, Helpers.NullIf(5, 6));
			Assert.Equal("x", Helpers.IfEqualValue(5, 5, "x"));
			Assert.Equal(5, Helpers.IfEqualValue(5, 6, "x"));
			Assert.Equal("x", Helpers.IfEqualValue(null, null, "x"));
			Assert.Null(Helpers.IfEqualValue(null, 5, "x"));
			Assert.True(Helpers.IsNull(null));
			Assert.False(Helpers.IsNull(0));
			Assert.Null(Helpers.BlankToNull("  "));
			Assert.Equal("a", Helpers.BlankToNull("a"));
			Assert.Equal("", Helpers.ObjToStr(null));
			Assert.Equal("NULL", Helpers.ObjToNullStr(""));
			Assert.Equal("7", Helpers.ObjToNullStr(7));
			// A null becomes -1, and text that cannot be parsed throws FormatException.
			Assert.Equal(-1, Helpers.ObjToInt64(null));
			Assert.Equal(42, Helpers.ObjToInt64("42"));
			Assert.Throws<FormatException>(() => Helpers.ObjToInt64("x"));

			Assert.True(Helpers.IsQuoted(new DataColumn("n", typeof(string))));
			Assert.False(Helpers.IsQuoted(new DataColumn("i", typeof(int))));
		}

		[Fact]
		public void SmallConversions()
		{
			Assert.Equal(1, Helpers.BoolToInt(true));
			Assert.True(Helpers.IntToBool(1));
			Assert.False(Helpers.IntToBool(2));
			// Underscores turn into spaces unless the second argument keeps them.
			Assert.Equal("Nombre Cliente", Helpers.InitCap("NOMBRE_CLIENTE"));
			Assert.Equal("Nombre_Cliente", Helpers.InitCap("nombre_cliente", true));
			Assert.Equal(25, Helpers.Porcentaje(50, 200));
			// With a zero total, the test expects the first argument back.
			Assert.Equal(7, Helpers.Porcentaje(7, 0));
			Assert.Equal(new string[] {"a", "1"}, Helpers.ArrayListToStrList(new ArrayList {"a", 1}));
		}

		/// <summary>
		/// Builds a one-table DataSet keyed on id with one row per id. All rows are accepted, so
		/// none count as changes.
		/// </summary>
		private static DataSet Clients(params int[] ids)
		{
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add("clientes");
			table.PrimaryKey = new DataColumn[] {table.Columns.Add("id", typeof(int))};
			table.Columns.Add("nombre", typeof(string));
			foreach (int id in ids)
				table.Rows.Add(id, "c" + id);
			ds.AcceptChanges();
			return ds;
		}

		[Fact]
		public void MergeDropsAddedRowsAndAcceptsChanges()
		{
			DataSet target = Clients(1);
			// Row 9 is added but not accepted, so the test can show that Merge discards pending
			// additions.
			target.Tables[0].Rows.Add(9, "nueva");
			Helpers.Merge(Clients(1, 2), target);
			DataTable table = target.Tables[0];
			Assert.Equal(2, table.Rows.Count);
			Assert.Null(table.Rows.Find(9));
			Assert.Null(target.GetChanges());
			Assert.True(target.EnforceConstraints);

			// Merge also takes a plain row array: it adds row 3 and still leaves no pending
			// changes.
			Helpers.Merge(Clients(3).Tables[0].Select(), target);
			Assert.Equal("c3", table.Rows.Find(3)["nombre"]);
			Assert.Null(target.GetChanges());
		}
	}
}
