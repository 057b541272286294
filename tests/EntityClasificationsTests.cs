/*
 * Tests the classification list. Add returns indexes starting at 0, Find is case-sensitive and
 * gives null on no match, RemoveAt shifts later items down, and Clear empties the list.
 */
using System.Linq;
using RallaTor.Utils;
using Xunit;

namespace RallaTor.Utils.Tests
{
	public class EntityClasificationsTests
	{
		[Fact]
		public void AddFindRemoveAndEnumerate()
		{
			EntityClasifications clasifications = new EntityClasifications();
			Assert.Equal(0, clasifications.Add("Cliente"));
			clasifications.Add("Proveedor");
			Assert.Equal("Proveedor", clasifications.Find("Proveedor"));
			Assert.Null(clasifications.Find("proveedor"));
			clasifications.RemoveAt(0);
			Assert.Equal(new object[] {"Proveedor"}, clasifications.Cast<object>());
			clasifications.Clear();
			Assert.Equal(0, clasifications.Count);
		}
	}
}
