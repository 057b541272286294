/*
 * Turns one placeholder of a SQL string into an ORDER BY clause. It also stores that placeholder
 * as an XML parametro element with tipo, tag and valor attributes, which FromXML reads back.
 */
using System;
using System.Xml;

namespace RallaTor.Utils
{
	public class OrderByParam : ParamBase
	{
		private string paramValue;

		public OrderByParam(string pTag, string pValue)
		{
			this.Tag = pTag;
			this.paramValue = pValue;
		}

		public OrderByParam(XmlNode node)
		{
			this.FromXML(node);
		}

		public override string Replace(string pSql)
		{
			string strTag;
			// Accepts a tag given bare or already wrapped, so both Orden and &&Orden&& target
			// &&Orden&& in the SQL.
			if(tag.Trim().StartsWith("&&") && tag.Trim().EndsWith("&&"))
			{
				strTag = tag;
			}
			else
			{
				strTag = "&&" + tag + "&&";
			}

			// An empty value removes the placeholder, so no bare ORDER BY is left behind.
			if(paramValue == "")
				return pSql.Replace(strTag , paramValue);
			else
				return pSql.Replace(strTag , " ORDER BY " + paramValue);
		}

		public override XmlNode ToXML(XmlDocument docto)
		{
			XmlElement element = docto.CreateElement("parametro");
			XmlAttribute attrType = docto.CreateAttribute("tipo");
			XmlAttribute attrTag = docto.CreateAttribute("tag");
			XmlAttribute attrParamValue = docto.CreateAttribute("valor");
			
			attrType.Value = this.GetType().ToString();
			attrTag.Value = tag;
			attrParamValue.Value = paramValue;

			element.Attributes.Append(attrType);
			element.Attributes.Append(attrTag);		
			element.Attributes.Append(attrParamValue);		

			return element;
		}
		
		public override void FromXML(XmlNode node)
		{
			// Only tag and valor are read here. If an attribute is missing, the indexer yields
			// null and reading .Value then throws.
			XmlAttribute attrTag = node.Attributes["tag"];
			XmlAttribute attrParamValue = node.Attributes["valor"];
			this.tag = attrTag.Value;
			this.paramValue = attrParamValue.Value;
		}
	}
}
