/*
 * Checks the boot logo, the title and the sound test, then saving and loading files. Each test
 * starts a fresh Play, clicks named buttons and waits set frame counts. SaveFileTests runs several
 * Plays in one test, passing keepSave so the saved-game file outlives a restart while the statics
 * start over.
 */
using System;
using Xunit;

namespace Game.Tests
{
	public class BootTests
	{
		[Fact]
		public void Boot_FadesThroughTheLogoAndLoadsTitleAtFrame240()
		{
			Play p = new Play("rogo");
			// The logo scene hands over to the title on exactly frame 240.
			p.Run("frames 239");
			Assert.Equal("rogo", p.Scene);
			p.Run("frames 1");
			Assert.Equal("title", p.Scene);
		}

		[Fact]
		public void Title_ShowsCopyright_NewGameBlinksAndLoadsFileSelect_PrivacyLinkPrintsTheAddress()
		{
			Play p = new Play("title");
			p.Run("frames 1");
			Assert.Contains("text=\"(C) BRINOBEX 2018-" + DateTime.Now.Year + "\"", p.Player.Show("Copyright"));
			Assert.Contains("open url: https://", p.Run("click PrivacyLink"));
			Assert.Contains("sound: se setrack_1 ", p.Run("click Button_NewGame"));
			p.Run("frames 5");
			Assert.Contains("color=(0.50, 0.50, 0.50, 1.00)", p.Player.Show("Button_NewGame"));
			p.Run("frames 99");
			Assert.Equal("title", p.Scene);
			p.Run("frames 1");
			Assert.Equal("fsel", p.Scene);
		}

		[Fact]
		public void SoundTest_StepsBothWaysWithWrapAround_PlaysTheChosenTracks_OkReturnsToTitle()
		{
			Play p = new Play("title");
			p.Run("frames 1", "click Button_STest", "frames 105");
			Assert.Equal("stest", p.Scene);
			// Prev shows BGM 17, which plays as bgmtrack_16; Next wraps it to 00, where Play stops
			// the music. The SE counter wraps as well, and its number matches the played setrack
			// name.
			p.Run("frames 1", "click Button_BPrev");
			Assert.Contains("chars=\"17\"", p.Player.Show("CharParent_BGMTrack"));
			Assert.Contains("sound: play bgmtrack_16 ", p.Run("click Button_BPlay"));
			p.Run("click Button_BNext");
			Assert.Contains("chars=\"00\"", p.Player.Show("CharParent_BGMTrack"));
			Assert.Contains("sound: stop bgmtrack_16", p.Run("click Button_BPlay"));
			p.Run("click Button_SPrev");
			Assert.Contains("chars=\"31\"", p.Player.Show("CharParent_SETrack"));
			Assert.Contains("sound: se setrack_31 ", p.Run("click Button_SPlay"));
			p.Run("click Button_SNext", "click Button_SNext");
			Assert.Contains("chars=\"01\"", p.Player.Show("CharParent_SETrack"));
			p.Run("click Button_OK", "frames 105");
			Assert.Equal("title", p.Scene);
		}
	}

	public class SaveFileTests
	{
		/// <summary>
		/// New Game, 105 frames to file select, one frame for it to set up, the file button, then
		/// 105 frames to whatever that file leads to.
		/// </summary>
		static void ChooseFile(Play p, string file)
		{
			p.Run("frames 1", "click Button_NewGame", "frames 105", "frames 1", "click " + file, "frames 105");
		}

		[Fact]
		public void NewGame_FileNeverSaved_GoesToTheOpeningStory()
		{
			Play p = new Play("title");
			// A never-saved file starts at the opening story with no stage opened and five lives.
			ChooseFile(p, "Button_FileA");
			Assert.Equal("storyd_0", p.Scene);
			Assert.Equal(0, Game_WarpJudge.cstage);
			Assert.Equal(5, Game_WarpJudge.zanki);
		}

		[Fact]
		public void SavedInStageSelect_ComesBackAfterARestart_AndOtherFilesStayNew()
		{
			Play p = new Play("ssel");
			// savedn 0 is file A. OK on stage select saves it and goes to the title, and Quit ends
			// that player.
			Game_WarpJudge.savedn = 0;
			Game_WarpJudge.cstage = 3;
			Game_WarpJudge.coin = 123;
			Game_WarpJudge.zanki = 7;
			Game_WarpJudge.pdrink = 2;
			Game_WarpJudge.wpnp[2] = true;
			Game_WarpJudge.aadataf[88] = true;
			p.Run("frames 1", "click Button_OK", "frames 105");
			Assert.Equal("title", p.Scene);
			p.Player.Quit();

			// keepSave keeps the file. The new player has cstage 0 until file A loads, which
			// restores every saved value, the weapon part and the data flag, and lands on stage
			// select.
			p = new Play("title", keepSave: true);
			Assert.Equal(0, Game_WarpJudge.cstage);
			ChooseFile(p, "Button_FileA");
			Assert.Equal("ssel", p.Scene);
			Assert.Equal((3, 123, 7, 2), (Game_WarpJudge.cstage, Game_WarpJudge.coin, Game_WarpJudge.zanki, Game_WarpJudge.pdrink));
			Assert.True(Game_WarpJudge.wpnp[2] && Game_WarpJudge.aadataf[88] && !Game_WarpJudge.wpnp[0]);

			p = new Play("title", keepSave: true);
			// File B was never saved, so it starts new, and loading it sets savedn to 1.
			ChooseFile(p, "Button_FileB");
			Assert.Equal("storyd_0", p.Scene);
			Assert.Equal((0, 0, 5), (Game_WarpJudge.cstage, Game_WarpJudge.coin, Game_WarpJudge.zanki));
			Assert.Equal(1, Game_WarpJudge.savedn);
		}
	}
}
