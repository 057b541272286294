/*
 * Fills a SQL template whose &&Name&& placeholders are set through a QueryParams list. It then
 * saves that list as XML, loads it into a new list that must fill the template the same way,
 * prints an amount in Spanish words and tries a dial-up entry.
 */
using System;
using RallaTor.Utils;

namespace RallaTor.Utils.Example
{
	public class Program
	{
		public static void Main()
		{
			string sql = "SELECT * FROM &&Tabla&& WHERE &&Filtro&& &&Condicion&& &&Orden&&";

			QueryParams queryParams = new QueryParams();
			queryParams.AddReplaceParam("Tabla", "clientes");
			// Both conditions share the Filtro tag, so they end up joined with OR in a single
			// clause.
			queryParams.AddRecursiveConditionParam("Filtro", "OR", "a", "=", "1");
			queryParams.AddRecursiveConditionParam("Filtro", "OR", "b", ">", "2");
			queryParams.ReplaceConditionParam("Condicion", "activo = 1");
			queryParams.AddOrderByParam("Orden", "nombre");
			Console.WriteLine(queryParams.ReplaceParams(sql));

			string xml = queryParams.ToXML();
			QueryParams loaded = new QueryParams();
			loaded.LoadFromXML(xml);
			Console.WriteLine(loaded.ReplaceParams(sql));

			Console.WriteLine(Helpers.CurrencyToLetters(1234.05, "pesos", "M.N.", NtoLFormats.CentsFormat));

			Dial dial = new Dial();
			Console.WriteLine(dial.IsConnectedToInternet());
			Console.WriteLine(dial.DialUp("Oficina"));
			Console.WriteLine(dial.HangUp("Oficina"));
		}
	}
}
