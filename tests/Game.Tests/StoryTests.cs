using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
	public class StoryTests
	{
		// Clicks through a story scene until it loads the next one; returns each line as it stood when TalkTap showed.
		static List<string> Through(Play p)
		{
			string scene = p.Scene;
			List<string> lines = new List<string>();
			for (int i = 0; i < 100 && p.Scene == scene; i++)
			{
				p.Run("frames 10");
				string line = p.Player.Show("TalkLines");
				// A line counts only while the scene is unchanged, the tap marker is shown and the
				// text differs from the last kept line, so several frames showing one finished
				// line add it once.
				if (p.Scene == scene && !p.Player.Show("TalkTap").Contains("hidden") && (lines.Count == 0 || lines[^1] != line)) lines.Add(line);
				p.Run("click 0 0");
			}
			return lines;
		}

		[Fact]
		public void Talk_TypesALineWithSE6_ClickShowsTheRest_ThenTapAndNextLine()
		{
			Play p = new Play("storyd_4");
			string typed = p.Run("frames 111");
			Assert.Contains("text=\"モナー\"", p.Player.Show("TalkName"));
			Assert.Contains("text=\"大丈\"", p.Player.Show("TalkLines"));
			// Splitting the run's output on the sound message yields one more piece than there are
			// matches, so this means exactly two setrack_6 sounds in 111 frames.
			Assert.Equal(2, typed.Split("sound: se setrack_6 ").Length - 1);
			Assert.Contains("hidden", p.Player.Show("TalkTap"));
			// A click while text is typing fills in the whole line and brings up the tap marker.
			p.Run("click 0 0", "frames 1");
			Assert.Contains("text=\"大丈夫かい？　フサ。\"", p.Player.Show("TalkLines"));
			Assert.DoesNotContain("hidden", p.Player.Show("TalkTap"));
			// The next click moves on to the next speaker, whose text starts empty.
			p.Run("frames 10", "click 0 0", "frames 1");
			Assert.Contains("text=\"フサギコ\"", p.Player.Show("TalkName"));
			Assert.Contains("text=\"\"", p.Player.Show("TalkLines"));
		}

		[Fact]
		public void Opening_ShakesAtTheFourthLine_ThenMoralerWalksIn_ThenStageSelect()
		{
			Play p = new Play("storyd_0");
			List<string> lines = Through(p);
			Assert.Equal(4, lines.Count);
			// setrack_20 must have been output somewhere during the opening scene.
			Assert.Contains("sound: se setrack_20 ", p.Out.ToString());
			Assert.Equal("storyd_1", p.Scene);
			p.Run("frames 100");
			Assert.Contains("pos=(0.97, -0.13, 0.00)", p.Player.Show("Moraler"));
			Assert.Equal(7, Through(p).Count);
			Assert.Equal("ssel", p.Scene);
		}

		[Theory]
		[InlineData("storyd_2", 2, "早く奴の計画を打ち砕いてくれ、もう時間があまり無い…。", "ssel")]
		[InlineData("storyd_3", 0, "最後の戦いだ！　負けてたまるか！！", "game")]
		[InlineData("storyd_4", 0, "…そうだな！　では帰るとするか！", "storyd_5")]
		[InlineData("storyd_5", 0, "5大AAがいるかぎりこの世界の平和は続くだろう！", "staffr")]
		public void Story_LastLineThenNextScene(string scene, int chr, string last, string next)
		{
			Play p = new Play(scene);
			// The static character choice is set before the scene runs any frames.
			Game_MyCtrl.mychr = chr;
			p.Run("frames 100");
			Assert.Contains(last, Through(p)[^1]);
			Assert.Equal(next, p.Scene);
		}
	}
}
