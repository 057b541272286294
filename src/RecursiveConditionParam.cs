/*
 * Appends one column condition at a &&Tag&& marker while keeping the marker in place, so several
 * parameters with the same tag build a chained condition list one after another. It looks at the
 * text just before the marker to decide whether a logical operator is needed, and it round-trips
 * its five values through XML attributes.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace RallaTor.Utils
{
	public class RecursiveConditionParam: RallaTor.Utils.ParamBase
	{
		private string logicalOperator;
		private string columnName;
		private string arithmeticalOperator;
		private string paramValue;


		public RecursiveConditionParam(string pTag, string pLogicalOperator, string pColumnName, string pArithmeticalOperator, string pParamValue)
		{
			this.Tag = pTag;
			this.logicalOperator = pLogicalOperator;
			this.columnName = pColumnName;
			this.arithmeticalOperator = pArithmeticalOperator;
			this.paramValue = pParamValue;
		}

		/// <summary>
		/// QueryParams.LoadFromXML calls this through Activator; the node must carry every
		/// attribute that FromXML reads.
		/// </summary>
		public RecursiveConditionParam(XmlNode node)
		{
			this.FromXML(node);
		}

		public override string Replace(string pSql)
		{
			string strTag;
			// A tag already wrapped in && is used as given, including any spaces; any other tag is
			// wrapped in && first.
			if(tag.Trim().StartsWith("&&") && tag.Trim().EndsWith("&&"))
			{
				strTag = tag;
			}
			else
			{
				strTag = "&&" + tag + "&&";
			}
			// The pattern and the SQL are both upper-cased, so WHERE matches in any letter case;
			// only space characters may sit between WHERE and the marker.
			Regex re = new Regex("WHERE *" + strTag.ToUpper());
			Match match = re.Match(pSql.ToUpper());
			if (match.Success)
			{
				// The first condition after WHERE gets no logical operator. The marker is kept at
				// the end so later parameters can follow it.
				return pSql.Replace(strTag , " " + columnName + " " + arithmeticalOperator + " " + paramValue + strTag);
			}
			else 
			{
				// A marker directly after "(" also opens a fresh list, so no leading operator is
				// added.
				Regex re1 = new Regex("[(] *" + strTag.ToUpper());
				Match match1 = re1.Match(pSql.ToUpper());
				if (match1.Success)
				{
					return pSql.Replace(strTag , " " + columnName + " " + arithmeticalOperator + " " + paramValue + strTag);
				}
				else 
				{
					// For example, from "WHERE  A = 1&&F&&", a second parameter with AND, B, > and
					// 2 no longer sits right after WHERE, and it yields "WHERE  A = 1 AND B >
					// 2&&F&&".
					return pSql.Replace(strTag , " " + logicalOperator + " " + columnName + " " + arithmeticalOperator + " " + paramValue + strTag);
				}
			}
		}

		public override XmlNode ToXML(XmlDocument docto)
		{
			XmlElement element = docto.CreateElement("parametro");
			XmlAttribute attrType = docto.CreateAttribute("tipo");
			XmlAttribute attrTag = docto.CreateAttribute("tag");
			XmlAttribute attrLogicalOp = docto.CreateAttribute("operadorLogico");
			XmlAttribute attrColumnName = docto.CreateAttribute("columna");
			XmlAttribute attrArithmeticalOp = docto.CreateAttribute("operadorArimetico");
			XmlAttribute attrParamValue = docto.CreateAttribute("valor");
			
			// QueryParams.LoadFromXML reads back this full type name to pick the class to create.
			attrType.Value = this.GetType().ToString();
			attrTag.Value = tag;
			attrLogicalOp.Value = logicalOperator;
			attrColumnName.Value = columnName;
			attrArithmeticalOp.Value = arithmeticalOperator;
			attrParamValue.Value = paramValue;

			element.Attributes.Append(attrType);
			element.Attributes.Append(attrTag);		
			element.Attributes.Append(attrLogicalOp);		
			element.Attributes.Append(attrColumnName);		
			element.Attributes.Append(attrArithmeticalOp);		
			element.Attributes.Append(attrParamValue);		

			return element;
		}
		
		/// <summary>
		/// If an attribute is missing, its lookup returns null and the .Value access throws.
		/// </summary>
		public override void FromXML(XmlNode node)
		{
			XmlAttribute attrTag = node.Attributes["tag"];
			XmlAttribute attrLogicalOp = node.Attributes["operadorLogico"];
			XmlAttribute attrColumnName = node.Attributes["columna"];
			XmlAttribute attrArithmeticalOp = node.Attributes["operadorArimetico"];
			XmlAttribute attrParamValue = node.Attributes["valor"];
			this.tag = attrTag.Value;
			this.logicalOperator = attrLogicalOp.Value;
			this.columnName = attrColumnName.Value;
			this.arithmeticalOperator = attrArithmeticalOp.Value;
			this.paramValue = attrParamValue.Value;
		}
	}
}
