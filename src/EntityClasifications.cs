/*
 * Holds classification strings in an ArrayList with add, clear, remove-by-index, lookup and
 * enumeration; Find matches by string value and returns null when nothing matches.
 */
using System.Collections;

namespace RallaTor.Utils
{
	public class EntityClasifications : System.Collections.IEnumerable
	{
		private ArrayList eclas;
		public EntityClasifications()
		{
			eclas = new ArrayList();
		}

		public int Add(string clasification)
		{
			return eclas.Add(clasification);
		}

		public void Clear()
		{
			eclas.Clear();
		}

		public void RemoveAt(int index)
		{
			eclas.RemoveAt(index);
		}

		public object Find(string clasification)
		{
			foreach (object st in eclas)
			{
				// Add only accepts strings, so this cast holds for every stored item.
				if ((string)st ==  clasification) return st;
			}

			return null;
		}

		public int Count
		{
			get
			{
				return eclas.Count;
			}
		}

		public IEnumerator GetEnumerator() 
		{
			return eclas.GetEnumerator();
		}

	}
}
