using Xunit;

namespace Game.Tests
{
	public class BootTests
	{
		[Fact]
		public void Boot_FadesThroughTheLogoAndLoadsTitleAtFrame240()
		{
			Play p = new Play("rogo");
			p.Run("frames 239");
			Assert.Equal("rogo", p.Scene);
			p.Run("frames 1");
			Assert.Equal("title", p.Scene);
		}
	}
}
