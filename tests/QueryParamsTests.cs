/*
 * Checks how QueryParams fills &&Tag&& placeholders, joins repeated conditions, clears empty ones,
 * rejects leftovers, and behaves after XML saving and cloning.
 */
using System;
using RallaTor.Utils;
using Xunit;

namespace RallaTor.Utils.Tests
{
	public class QueryParamsTests
	{
		private const string Sql = "SELECT * FROM &&Tabla&& WHERE &&Filtro&& &&Condicion&& &&Orden&&";
		/// <summary>
		/// Filtro becomes ' a = 1 OR b &gt; 2 ', with no operator before the first condition
		/// because it follows WHERE. Condicion becomes ' AND activo = 1' and Orden becomes ' ORDER
		/// BY nombre'. The extra blanks come from these pieces plus the template's own spaces.
		/// </summary>
		private const string Filled = "SELECT * FROM clientes WHERE  a = 1 OR b > 2   AND activo = 1  ORDER BY nombre";

		private static QueryParams Sample()
		{
			QueryParams queryParams = new QueryParams();
			queryParams.AddParamBase(new ReplaceParam("Tabla", "clientes"));
			queryParams.AddRecursiveConditionParam("Filtro", "OR", "a", "=", "1");
			queryParams.AddRecursiveConditionParam("Filtro", "OR", "b", ">", "2");
			queryParams.ReplaceConditionParam("Condicion", "activo = 1");
			queryParams.AddOrderByParam("Orden", "nombre");
			return queryParams;
		}

		[Fact]
		public void ReplaceParamsFillsEachTagAndClearsTheRest()
		{
			Assert.Equal(Filled, Sample().ReplaceParams(Sql));

			QueryParams predefined = new QueryParams();
			predefined.AddRecursiveConditionParam(QueryParams.PredefinedTags.ToolbarTag, "AND", "x", "=", "1");
			Assert.Equal("SELECT * FROM t WHERE x = 1   ", predefined.ReplaceParams("SELECT * FROM t WHERE" + QueryParams.PredefinedTags.ToolbarTag));
		}

		[Fact]
		public void RecursiveConditionOmitsTheLogicalOperatorAfterWhereAndParenthesis()
		{
			QueryParams queryParams = new QueryParams();
			queryParams.AddRecursiveConditionParam("F", "AND", "a", "=", "1");
			// The logical operator is dropped right after WHERE or an opening parenthesis, and
			// kept after any other text.
			Assert.Equal("WHERE  a = 1 ", queryParams.ReplaceParams("WHERE &&F&&"));
			Assert.Equal("x IN (  a = 1 )", queryParams.ReplaceParams("x IN ( &&F&&)"));
			Assert.Equal("WHERE b = 2  AND a = 1 ", queryParams.ReplaceParams("WHERE b = 2 &&F&&"));
		}

		[Fact]
		public void EmptyConditionAndOrderByLeaveNothing()
		{
			QueryParams queryParams = new QueryParams();
			queryParams.ReplaceConditionParam("C", "");
			queryParams.AddOrderByParam("O", "");
			// The empty condition and the empty order both vanish, leaving only the template's own
			// blank.
			Assert.Equal("SELECT 1 ", queryParams.ReplaceParams("SELECT 1 &&C&&&&O&&"));
		}

		[Fact]
		public void LeftOverPlaceholderThrows()
		{
			Exception exc = Assert.Throws<Exception>(() => Sample().ReplaceParams(Sql + " &&Falta&&"));
			Assert.Equal("Faltan parámetros por substituir", exc.Message);
		}

		[Fact]
		public void SavedListLoadsBackAndFillsTheSame()
		{
			QueryParams loaded = new QueryParams();
			loaded.AddReplaceParam("Viejo", "x");
			// Loading replaces the existing list, so the Viejo entry is gone. The five entries are
			// Tabla, two Filtro, Condicion and Orden, in their saved order.
			loaded.LoadFromXML(Sample().ToXML());
			Assert.Equal(5, loaded.Count);
			Assert.IsType<OrderByParam>(loaded[4]);
			Assert.Equal(Filled, loaded.ReplaceParams(Sql));
		}

		[Fact]
		public void CloneAndFind()
		{
			QueryParams queryParams = Sample();
			QueryParams clone = queryParams.Clone();
			Assert.Equal(Filled, clone.ReplaceParams(Sql));
			// Assert.Same shows that the clone holds the same parameter objects, not copies of
			// them.
			Assert.Same(queryParams[3], clone.Find("Condicion"));
			Assert.Null(clone.Find("Nada"));
		}
	}
}
