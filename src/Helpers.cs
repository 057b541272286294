/*
 * Static helpers for a data layer: null and DBNull normalization, doubling of quotes to build
 * quoted literal text, percentages, DataSet merging with constraint checks suspended, and spelling
 * numbers and currency amounts as Spanish words. CurrencyToLetters splits an amount into integer
 * and cent parts and spells each through the private IntegerToLetters, which walks the digits in
 * three-digit groups from the right and prepends each group's words.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Data.Common;

namespace RallaTor.Utils
{
	public class Helpers
	{
	
		public static string psocio;
		public static string pdocumento;
        public static string pFactCredito;
        
		/// <summary>
		/// Converts bool to int
		/// </summary>
		public static int BoolToInt(bool Flag)
		{
			return Flag ? 1 : 0;
		}
		/// <summary>
		/// Converts int to bool
		/// </summary>
		public static bool IntToBool(int i)
		{				
			return i == 1 ? true : false;
		}

		/// <summary>
		/// InitCap functions
		/// </summary>
		public static string InitCap(string sValue)
		{
			return InitCap(sValue, false);			
		}

		/// <summary>
		/// InitCap function
		/// </summary>
		public static string InitCap(string sValue, bool keepUnderscore)
		{
			string strReturn;
			// A fixed en-US culture keeps casing the same on every machine; lowering first matters
			// because ToTitleCase leaves all-capital words unchanged, so "CLIENTE" becomes
			// "Cliente" only after ToLower.
			CultureInfo cultureinfo= new CultureInfo("en-US", false);
			TextInfo textInfo = cultureinfo.TextInfo;
			
			if (keepUnderscore) 
				strReturn = textInfo.ToTitleCase(textInfo.ToLower(sValue));
			else 
			strReturn = textInfo.ToTitleCase(textInfo.ToLower(sValue)).Replace("_", " ");
			return strReturn;
		}

		/// <summary>
		///  Returns the default when the value is null
		/// </summary>
		public static object Nvl(object objData, object objDefault)
		{
			object objRetorno = objData;
			// A boxed float NaN also counts as missing, since float.Equals treats NaN as equal to
			// itself; a boxed double NaN does not match.
			if (objData == null || objData == System.DBNull.Value || objData.Equals(float.NaN)) 
				objRetorno = objDefault;
			
			return objRetorno;

		}

		/// <summary>
		///  NullIf Function
		/// </summary>
		public static object NullIf(object value1, object value2)
		{
			object objRetorno = value1;
			try
			{
				// Equals gives value equality for boxed values such as two boxed 5s, while == only
				// matches the same reference; a null value1 makes Equals throw, and the catch
				// returns value1, which is null.
				if (value1.Equals(value2)) 
					objRetorno = null;

				if (value1 == value2)
					objRetorno = null;
			}
			catch{}
			
			return objRetorno;

		}

		/// <summary>
		/// IfEqualValue Function
		/// </summary>
		public static object IfEqualValue(object value1, object value2, object returnValue)
		{
			object objRetorno = value1;
			try
			{
				// == runs first, so two nulls still yield returnValue before Equals throws on the
				// null value1 and the catch returns what was already set.
				if (value1 == value2)
					objRetorno = returnValue;

				if (value1.Equals(value2)) 
					objRetorno = returnValue;
			}
			catch{}
			
			return objRetorno;

		}

		/// <summary>
		/// Duplicate Char in string
		/// </summary>
		public static string dcm( string info )
		{
			// Null becomes empty and each double quote is doubled, so a"b gives a""b, which sdcm
			// wraps as "a""b".
			return Nvl(info, "").ToString().Replace("\"", "\"\"");
		}

		/// <summary>
		/// Duplicate Char in string and Return string
		/// </summary>
		public static string sdcm( string info )
		{
			return "\"" + dcm(info) + "\"";
		}

		/// <summary>
		/// Duplicate Single Quote in string
		/// </summary>
		public static string cm( string info )
		{
			return Nvl(info, "").ToString().Replace("'","''");
			
		}

		/// <summary>
		/// Duplicate Single Quote in string and Return string
		/// </summary>
		public static string scm( string info, bool allowempty )
		{
			// An empty string gives the bare word null unless allowempty; a null info is not equal
			// to "", so it gives '' because cm maps null to empty.
			return allowempty || info != "" ? "'" + cm(info) + "'" : "null";
		}

		/// <summary>
		/// Duplicate Single Quote in string and Return string
		/// </summary>
		public static string scm( string info )
		{
			return scm(info, false);
		}

		/// <summary>
		/// SqlDbNull Evaluation
		/// </summary>
		public static bool IsNull(object objData)
		{
			return objData == null || objData == System.DBNull.Value || objData.Equals(float.NaN) ? true : false;
		}

		/// <summary>
		/// Percent Calculation
		/// </summary>
		public static double Porcentaje(double Base, double Valor, double Total){
			double Porcentaje = 0;

			// A zero total returns Valor as is instead of dividing; otherwise Porcentaje(100, 25,
			// 200) gives 12.5.
			if (Total == 0) {
				Porcentaje = Valor;
			}else{
				Porcentaje = (Valor * Base) / Total;
			}

			return Porcentaje;
		}

		/// <summary>
		/// Percent Calculation
		/// </summary>
		public static double Porcentaje(double Valor,double Total){
			return Porcentaje(100, Valor, Total);
		}

		/// <summary>
		/// objToStr
		/// </summary>
		public static string ObjToStr(object s){
			return s==null?"":s.ToString();
		}
		
		public static object BlankToNull(object s){
			// Whitespace-only text counts as blank; any other input is returned as the original
			// object, not as its string.
			return ObjToStr(s).Trim() == "" ? null : s;
		}

		public static string ObjToNullStr(object s){
			return s==null || s.ToString() == ""?"NULL":s.ToString();
		}

		public static Int64 ObjToInt64(object s){
			return s==null?-1:Int64.Parse(s.ToString());
		}

		/// <summary>
		/// Verifica si el tipo de dato de una columna es un caracter, cadena o fecha.
		/// </summary>
		public static bool IsQuoted(DataColumn col)
		{
			if (col.DataType == typeof(char) || col.DataType == typeof(string) || col.DataType == typeof(DateTime)) 
			{	return true; 
			}else{ 
				return false; 
			}
		}

		/// <summary>
		/// Realiza el cometido de Merge del DataSet
		/// Sencillamente Evita el Problema FK, PK del Merge de DataSet
		/// </summary>
		public static void Merge(DataSet source, DataSet target)
		{
			
			// The target's own constraint setting is remembered and restored afterwards; a failure
			// when turning it back on is only written to the console, not thrown.
			bool conscheck = target.EnforceConstraints;
			if (conscheck)
				target.EnforceConstraints = false;
			foreach (DataTable table in target.Tables) 
			{
			    // Rows in the Added state are dropped from the target before merging; Select
			    // returns a separate array, so removing rows while iterating it is allowed.
			    foreach (DataRow row in table.Select("", "", DataViewRowState.Added))
					table.Rows.Remove(row);
			}
			target.Merge(source);
			target.AcceptChanges();
			if (conscheck)
			{
				try 
				{ target.EnforceConstraints = true;}
				catch (Exception exc) 
				{
					Console.WriteLine(exc.Message);
				}
			}
		}
		
		//Realiza el Merge de Datasets
		//Evita el problema FK, PK
		public static void Merge( DataRow[] source, DataSet target )
		{
			bool conscheck = target.EnforceConstraints;
			if (conscheck)
				target.EnforceConstraints = false;
			target.Merge(source);
			target.AcceptChanges();
			if (conscheck)
			{
				try { target.EnforceConstraints = true;}
				catch (Exception exc) {Console.WriteLine(exc.Message);}
				
			}
		}

		/// <summary>
		/// Convierte un Array Lists a un Array Estático de Tipo string
		/// </summary>
		public static string[] ArrayListToStrList(ArrayList array)
		{
			string[] result=new string[array.Count];
			int i=0;
			foreach (object o in array) 
			{
				result[i]=o.ToString();
				i++;
			}
			return result;
		}

		/// <summary>
		/// Numbers to Letters Convertion
		/// </summary>
		private  static string IntegerToLetters(int Number, bool Caption)
		{
			string strImporteLetras = "";
			string strNumeroLetras = "";
			bool blnEvaluate = true;

			int Centena = 0;
			int Decena = 0;
			int Unidad = 0;
			int Scale = 0;
			int Length = 0;

			#region Array Data Declaration

			string[] Numbers = new string[] {"cero","uno", "dos","tres","cuatro", "cinco","seis","siete","ocho","nueve"};
			string[]  Tens = new string[] { "diez", "veinte", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa" };
			string[] Hundred = new string[] {"cien", "ciento", "doscientos", "trescientos", "cuatrocientos", "quinientos", "seiscientos", "setecientos", "ochocientos", "novecientos"};
			string[] One = new string[] {"un" };
			string[] TensPrefix = new string[] {"dieci", "veinti" };
			string[] Teens = new string[] {"once", "doce", "trece", "catorce", "quince"};
			string[] ScaleSingular = new  string[] {"mil", "millón", "billón", "trillón"};
			string[] ScalePlural = new  string[] {"mil", "millones", "billones", "trillones"};

			#endregion

			// Digits are left-padded to whole three-digit groups, so 1234 becomes "001234" and
			// Length, the group count, is 2.
			string strNumberStr = Number.ToString("#0");
			int Size;

			Size = strNumberStr.Length % 3;
			if (Size > 0) strNumberStr = strNumberStr.PadLeft(strNumberStr.Length + (3 - Size), '0');

			Length = strNumberStr.Length / 3;
			if (Length> 8) throw new Exception("El número es demasiado grande");

			// i points at each group's units digit, moving left by three; Scale counts groups from
			// the right, so for "001234" i=5 gives Scale 0 and i=2 gives Scale 1.
			for( int i= strNumberStr.Length-1; i>= 0; i-=3){
				strNumeroLetras = "";
				Unidad = System.Convert.ToInt32(strNumberStr.Substring(i, 1));
				Decena = System.Convert.ToInt32(strNumberStr.Substring(i-1, 1));
				Centena = System.Convert.ToInt32(strNumberStr.Substring(i-2, 1));
				Scale = Length -((i+1)/3);

				#region Centena processing

				if (Centena> 0){
					switch (Centena){
						case 1:
							// Exactly 100 in a group reads cien; 101 to 199 read ciento, e.g. 101
							// is ciento uno.
							strNumeroLetras += Hundred[ Decena + Unidad == 0 ? 0: 1] +" ";
							break;
						default:
							strNumeroLetras += Hundred[ Centena ]+" ";
							break;
					}
				}
				#endregion

				#region Decena processing

				if (Decena> 0){
					switch (Decena){
						case 1:
							// 10 is diez, 11 to 15 use Teens, and 16 to 19 join dieci with the
							// unit, e.g. 17 gives diecisiete.
							if ( Unidad == 0) strNumeroLetras += Tens[Decena -1 ]+" ";
							else
								if ( Unidad <= 5 )	strNumeroLetras += Teens[Unidad -1 ]+" ";
							else
								strNumeroLetras += TensPrefix[0] + Numbers[ Unidad ]+" ";
							break;
						case 2:
							if ( Unidad == 0) 
								strNumeroLetras += Tens[Decena -1];
							else
							{	strNumeroLetras += TensPrefix[1];
								// 21 alone reads veintiuno, but in a higher group or with a
								// caption the unit shortens to un, e.g. 21000 gives veintiun mil.
								strNumeroLetras += !((Scale != 0 || Caption) && Unidad == 1) ?  Numbers[ Unidad ] : One[0];
							}
							strNumeroLetras +=" ";
							break;
						default:
							strNumeroLetras += Tens[ Decena-1 ];
							strNumeroLetras += Unidad > 0 ? " y " : " ";
							break;
					}
				}

				#endregion

				#region Unidad processing

				if ((Decena == 0) || (Decena > 2)){
					switch (Unidad)
									{
						case 0:
							// cero appears only when the whole number is 0; zero groups inside
							// larger numbers add nothing.
							strNumeroLetras +=  (Length == 1 && Decena + Centena	== 0) ? (Numbers[ Unidad ]+" "): "";
							break;
						case 1:
							// A lone 1 in the units group reads uno, but un with a caption or in a
							// higher group, as in un mil for 1000.
							strNumeroLetras +=  (Scale == 0 && Caption == false) ? Numbers[ Unidad ] : One[0];
							strNumeroLetras +=  " ";
							break;
						default:
							strNumeroLetras += Numbers[ Unidad ]+" ";
							break;
									}
				}

				#endregion

				blnEvaluate = true;
				// Odd scales add mil to any non-zero group; even scales 2, 4 and 6 take the
				// millón, billón or trillón forms at index Scale/2.
				switch (Scale){
					case 1:
					case 3:
					case 5:
					case 7:
						if (Decena + Centena + Unidad != 0)
							strNumeroLetras += (ScaleSingular[0] + " ");
						break;
					case 2:
					case 4:
					case 6:
						blnEvaluate = true;
						// With a group further left, the name is added only if that group is
						// non-zero: 2000000000 pads to 002000000000, the millions group is 000 but
						// the group left of it is 002, giving dos mil millones.
						if (Scale +1 < Length) blnEvaluate = (System.Convert.ToInt32(strNumberStr.Substring(i - 5, 3)) > 0);
						if (blnEvaluate) 
						{	
							// The singular ("millón") is only for exactly one: the digits from the left
							// up to this group's unit make 1, so 21000000 reads "millones".
							strNumeroLetras += (System.Convert.ToInt32(strNumberStr.Substring(0, i + 1)) == 1 ? ScaleSingular[Scale /2]: ScalePlural[Scale /2]);
							strNumeroLetras += " ";
						}
						break;
									}

				strImporteLetras = strNumeroLetras + strImporteLetras ;
								}				
			
			return strImporteLetras;
								}
		
		/// <summary>
		/// Numbers to Letters Convertion
		/// </summary>
		public static string IntegerToLetters(int Number, string Desc)
							{
			// A non-blank Desc turns on the caption forms and is appended straight after the
			// words' trailing space, so (21, "pesos") gives veintiun pesos.
			string strImporteLetras = IntegerToLetters(Number, Desc.Trim().Length > 0) + Desc;			

			return strImporteLetras.Trim();
						}

		/// <summary>
		/// Numbers to Letters Convertion
		/// </summary>
		public static string CurrencyToLetters(double Number, string CurrencyDesc, string CentsDesc, NtoLFormats fnFormat)
		{
			string strImporteLetras = "";
			// Formatting to two decimals rounds first, then the parts are split by position:
			// 1234.5 becomes "1234.50", giving 1234 and 50.
			string strNumber = Number.ToString("#0.00");
			int intEntero = System.Convert.ToInt32(strNumber.Substring(0, strNumber.Length - 3));
			int intDecimales = System.Convert.ToInt32(strNumber.Substring(strNumber.Length - 2, 2));

			string strEntero = IntegerToLetters(intEntero, (CurrencyDesc.Trim() + CentsDesc.Trim()).Length>0);
			string strDecimales = "";
			if (fnFormat == NtoLFormats.AllLetterFormat) 
			{
				strDecimales = IntegerToLetters(intDecimales, CentsDesc.Trim().Length>0);
			}else{
				strDecimales = string.Format("{0:#00}/100 ",intDecimales);
			}

			strImporteLetras = (strEntero + CurrencyDesc + " " + strDecimales + CentsDesc).Trim() ;
			
			return strImporteLetras;
		}
	}		 
}
