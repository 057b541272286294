/*
 * Holds an ordered list of SQL template parameters and turns SQL text containing &&Tag&& markers
 * into finished SQL. Callers fill the list through the Add methods and then call ReplaceParams.
 * ReplaceParams lets each parameter rewrite the text in list order, blanks out any markers the
 * parameters left in place, and rejects text that still holds "&&". The list can be saved to XML
 * and rebuilt from it: each element records its parameter's class name, so LoadFromXML can
 * recreate the parameter through that class's XmlNode constructor.
 */
using System;
using System.Collections;
using System.Xml;

namespace RallaTor.Utils
{
	public class QueryParams: ArrayList
	{
		public QueryParams()
		{
			
		}

		public int AddReplaceParam(string pTag, string pValue)
		{
			return this.Add(new ReplaceParam(pTag, pValue));
		}

		public int AddOrderByParam(string pTag, string pValue)
		{
			return this.Add(new OrderByParam(pTag, pValue));
		}

		public int AddRecursiveConditionParam(string pTag, string pLogicalOperator, string pColumnName, string pArithmeticalOperator, string pParamValue)
		{
			return this.Add(new RecursiveConditionParam(pTag, pLogicalOperator, pColumnName, pArithmeticalOperator, pParamValue));
		}

		public int ReplaceConditionParam(string pTag, string pValue)
		{
			return this.Add(new ReplaceConditionParam(pTag, pValue));
		}

		public int AddParamBase(object pParamBase)
		{
			return this.Add(pParamBase);
		}

		/// <summary>
		/// The copy is shallow: the new list holds the same parameter objects, so changing one
		/// parameter affects both lists.
		/// </summary>
		public QueryParams Clone()
		{
			QueryParams newparams = new QueryParams();
			foreach(ParamBase param in this) 
			{
				newparams.AddParamBase(param);
			}
			return newparams;
		}

		public ParamBase Find(string pTag)
		{
			foreach (ParamBase param in this)
			{
				if (param.Tag == pTag)
					return param;
			}
			return null;			
		}

		public string ReplaceParams(string sql)
		{
			foreach (ParamBase param in this)
			{
				sql = param.Replace(sql);
			}
			
			// This second pass is needed because RecursiveConditionParam keeps its marker after
			// inserting its condition. For example, "WHERE &&F&&" with tag "F", column "A",
			// operator "=" and value "1" becomes "WHERE  A = 1&&F&&" in the first loop and "WHERE
			// A = 1 " here.
			foreach (ParamBase param1 in this)
			{
				if (param1.Tag.Trim().StartsWith("&&") && param1.Tag.Trim().EndsWith("&&"))
				{
					sql = sql.Replace(param1.Tag.Trim(), " ");
				}
				else
				{
					sql = sql.Replace("&&" + param1.Tag +"&&", " ");
				}
			}
			// A remaining "&&" means that a marker had no matching parameter; the unfinished SQL
			// is carried as the inner exception's message.
			if (sql.IndexOf("&&") != -1)
			{
				throw new System.Exception("Faltan parámetros por substituir", new System.Exception(sql));
			}
			return sql;
		}

		public string ToXML()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode node = doc.CreateElement("root");
			doc.AppendChild(node);
			for (int i = 0; i<this.Count; i++)
			{
				ParamBase paramBase = (ParamBase)this[i];
				node.AppendChild(paramBase.ToXML(doc));
			}
			return doc.InnerXml;	
		}

		public void LoadFromXML(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			if (doc.ChildNodes.Count > 0)
			{
				XmlNode docNode = doc.FirstChild;
				// The list is cleared before any element is read, so an exception partway through
				// leaves it only partly loaded.
				this.Clear();
				foreach (XmlNode node in docNode.ChildNodes)
				{
					// Type.GetType receives the name that ToXML wrote, which is not
					// assembly-qualified, so it resolves only types in the calling assembly or
					// mscorlib.
					string typeStr = node.Attributes["tipo"].Value;
					ParamBase paramBase = (ParamBase)Activator.CreateInstance(System.Type.GetType(typeStr), new object[] {node});
					this.Add(paramBase);
				}
			}
		}

		#region PredefinedTags

		/// <summary>
		/// These padded values already start and end with &amp;&amp;, so the parameter classes use
		/// them as markers unchanged, surrounding spaces included.
		/// </summary>
		public class PredefinedTags
		{

			public PredefinedTags()
			{
				
			}

			//Todos
			public static string AllToolbarsTag = " &&ToolbarFilter&& &&AdvancedToolbarTag&& &&OrderByToolbarTag&&";

			//Filtro 
			public static string ToolbarTag = " &&ToolbarFilter&& "; //Catalogos

			public static string DetailRelationTag = " &&DetailRelationTag&& "; //Detalle

			//Filtro Avanzado
			public static string AdvancedToolbarTag = " &&AdvancedToolbarTag&& "; //Catalogos


			//Filtro Orden
			public static string OrderByToolbarTag = " &&OrderByToolbarTag&& "; //Catalogos
			
			//POS
			public static string PosToolbarTag = " &&PosToolbarTag&& "; //Catalogos

			//Reportes
			public static string RepToolbarTag = " &&RepToolbarTag&& "; //Reportes


		}

		#endregion
	}
}
