/*
 * Checks that dialing Oficina returns 0 and leaves an internet connection. It also checks that
 * after a failed dial with an empty name, hanging up Oficina fails too.
 */
using RallaTor.Utils;
using Xunit;

namespace RallaTor.Utils.Tests
{
	public class DialTests
	{
		[Fact]
		public void DialUpAndHangUp()
		{
			Dial dial = new Dial();
			Assert.Equal(0, dial.DialUp("Oficina"));
			Assert.True(dial.IsConnectedToInternet());
			Assert.Equal(0, dial.HangUp("Oficina"));
		}

		[Fact]
		public void FailedDialLeavesNoStaleHandle()
		{
			Dial dial = new Dial();
			Assert.Equal(0, dial.DialUp("Oficina"));
			Assert.NotEqual(0, dial.DialUp(""));
			Assert.NotEqual(0, dial.HangUp("Oficina"));
		}
	}
}
