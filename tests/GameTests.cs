/*
 * xUnit tests that drive the game through a Scene from the Example namespace. Each test sets up
 * the 6×6 board with Clear, Put, Next and Preview, acts through Drop and the named commands given
 * to Do, and lets time pass with Run. It then checks cells through At, whose index is row*6+column
 * and whose text is "." when empty, ends in "*" for a star and starts with "#" when highlighted.
 * It also checks the static fields of GridMngScore, PlayerPrefs, and the console output that
 * Game.Printed captures. Tests that build a new Scene after "menu" check what the next start
 * restores.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class BoardTests
{
    /// <summary>
    /// Drop is given 29/60 s and the Run adds 1/60 s, making half a second. The next piece is still
    /// absent after the first part and has appeared, from the preview's 3 and 2 at angle 0, after
    /// the second.
    /// </summary>
    [Fact]
    public void ASingleStoneSitsInTheCellAndTheNextPieceComesFromThePreviewHalfASecondLater()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Next(1);
        s.Preview(3, 2);
        s.Drop(2, 3, 29 / 60f);
        Assert.Equal("1", s.At(2, 3));
        Assert.Equal("none", s.Spawned());
        Assert.True(s.grid.movebackbutton.Shown());
        // After the drop, each of the two preview slots' DOTweenAnimation must have played exactly
        // once.
        Assert.All(Enumerable.Range(0, 2).Select(i => s.previewpanel.transform.GetChild(i).GetComponent<DG.Tweening.DOTweenAnimation>()), t => Assert.Equal(1, t.played));
        s.Run(1 / 60f);
        Assert.Equal("pair 3 2 angle 0", s.Spawned());
    }

    /// <summary>
    /// Each row of data gives the second stone's cell for a drop at (2,2). No turns puts it at
    /// (2,3), to the right; one turn puts it at (1,2), above; two turns put it at (2,1), to the
    /// left; three turns put it at (3,2), below.
    /// </summary>
    [Theory]
    [InlineData(0, 2, 3)]
    [InlineData(1, 1, 2)]
    [InlineData(2, 2, 1)]
    [InlineData(3, 3, 2)]
    public void APairLandsItsSecondStoneRightAboveLeftOrBelowByAngle(int turns, int row, int column)
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Next(1, 3);
        for (int i = 0; i < turns; i++)
            s.Do("rotate", 0f);
        s.Drop(2, 2);
        Assert.Equal("1", s.At(2, 2));
        Assert.Equal("3", s.At(row, column));
    }

    /// <summary>
    /// Cell (3,3) is filled, and the second stone would land outside the board or on a full cell.
    /// At angle 0, Drop(2,5) would put it at column 6, and this must print no exception. Drop(3,2)
    /// would put it on (3,3). After one turn, Drop(0,0) would put it at row -1. No checked cell
    /// changes, and the pair stays at angle 90.
    /// </summary>
    [Fact]
    public void APairAtTheEdgeOrOverAFullCellIsNotPlacedAndGoesBack()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Put(3, 3, 2);
        s.Next(1, 3);
        Assert.DoesNotContain("Exception", Game.Printed(() => s.Drop(2, 5)));
        s.Drop(3, 2);
        s.Do("rotate", 0f);
        s.Drop(0, 0);
        Assert.Equal(". . . 2", string.Join(" ", s.At(2, 5), s.At(3, 2), s.At(0, 0), s.At(3, 3)));
        Assert.Equal("pair 1 3 angle 90", s.Spawned());
        // A returned pair sits at anchored position (0,-50), while the returned single in the next
        // test sits at (0,0).
        Assert.Equal(new Vector2(0f, -50f), ((RectTransform)s.Piece().transform).anchoredPosition);
    }

    [Fact]
    public void ASingleStoneOverAFullCellIsNotPlacedAndGoesBack()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Put(0, 0, 2);
        s.Next(1);
        s.Drop(0, 0);
        Assert.Equal(("2", "single 1"), (s.At(0, 0), s.Spawned()));
        Assert.Equal(new Vector2(0f, 0f), ((RectTransform)s.Piece().transform).anchoredPosition);
    }

    [Fact]
    public void RotatingAPairStepsTheAngleBy90AndComesRoundButASingleDoesNotTurn()
    {
        Scene s = Game.Launch();
        s.Next(1, 2);
        // The query is lazy, so the five rotations run once, when ToArray enumerates it inside the
        // Assert. After 360 the angle comes round to 90, not 450.
        var angles = Enumerable.Range(0, 5).Select(_ => { s.Do("rotate", 0f); return StoneScript.angle; });
        Assert.Equal(new[] { 90f, 180f, 270f, 360f, 90f }, angles.ToArray());
        Assert.Equal(90f, Highlight.angle);
        // A single stone leaves the angle at the 90 it already had.
        s.Next(3);
        s.Do("rotate", 0f);
        Assert.Equal(90f, StoneScript.angle);
    }

    [Fact]
    public void DraggingAPairHighlightsItsTwoCellsAtEachAngleAndPointerExitRestoresThem()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Put(4, 4, 1);
        s.Next(1, 2);
        // Lists the indices of the highlighted cells, those whose At text starts with "#".
        string Lit() => string.Join(" ", Enumerable.Range(0, 36).Where(i => s.At(i / 6, i % 6).StartsWith("#")));
        var lit = new List<string>();
        for (int turns = 0; turns < 4; turns++)
        {
            s.Do("drag 2 2", 0f);
            lit.Add(Lit());
            s.Do("release", 0f);
            s.Do("rotate", 0f);
        }
        // Cells 14 and 15 are (2,2) and (2,3) at angle 0. Cell 8 is (1,2) at 90, cell 13 is (2,1)
        // at 180, and cell 20 is (3,2) at 270.
        Assert.Equal(new[] { "14 15", "8 14", "13 14", "14 20" }, lit);
        // After four turns the second cell is to the right again. At (2,5) it is off the board,
        // and at (4,3) it is the full cell (4,4), so nothing lights. At (3,3), cells 21 and 22
        // light, and releasing clears them.
        s.Do("drag 2 5", 0f);
        Assert.Equal("", Lit());
        s.Do("drag 4 3", 0f);
        Assert.Equal("", Lit());
        s.Do("drag 3 3", 0f);
        Assert.Equal("21 22", Lit());
        s.Do("release", 0f);
        Assert.Equal("", Lit());
    }

    /// <summary>
    /// Row 4, columns 0 to 3, and column 3, rows 1 to 4, both pass through the stone dropped at
    /// (4,3), so 4 + 3 = 7 distinct stones clear. With the one star at (4,0) the score is 1 × 7 ×
    /// 10 = 70. The three 1s in row 0 are only a run of three and stay.
    /// </summary>
    [Fact]
    public void RunsOfFourClearOnceEachAndScoreStarsTimesStonesTimesTenButRunsOfThreeStay()
    {
        Scene s = Game.Launch();
        s.Clear();
        foreach (var (row, column) in new[] { (4, 0), (4, 1), (4, 2), (1, 3), (2, 3), (3, 3) })
            s.Put(row, column, 3, star: row == 4 && column == 0);
        s.Put(0, 0, 1);
        s.Put(0, 1, 1);
        s.Next(1);
        s.Drop(0, 2, 0f);
        s.Next(3);
        s.Drop(4, 3, 5 / 60f);
        // Five frames after the drop, the stone's child is still scaled below 1, mid-animation.
        Assert.True(s.grid.blocks[4 * 6 + 3].transform.GetChild(0).localScale.x < 1f);
        s.Run(1f);
        Assert.Equal("1 1 1 . . . . . .", string.Join(" ", s.At(0, 0), s.At(0, 1), s.At(0, 2), s.At(4, 0), s.At(4, 2), s.At(4, 3), s.At(1, 3), s.At(3, 3), s.At(4, 4)));
        Assert.Equal((70, 1), (GridMngScore.score, GridMngScore.gold));
        Assert.Equal(70, PlayerPrefs.GetInt("maxscore"));
        // After a clear the undo button is hidden.
        Assert.False(s.grid.movebackbutton.Shown());
    }

    [Fact]
    public void UndoPutsASingleOrAPairBackAtTheSpawnPointAndEmptiesItsCells()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Next(2);
        s.Drop(1, 1);
        s.Do("undo");
        Assert.Equal(("single 2", "."), (s.Spawned(), s.At(1, 1)));
        s.Next(1, 3);
        s.Preview(2, 1);
        // The pair fills (3,3) and (3,4) at angle 0. The rotated drop at (0,5) would reach row -1
        // and places nothing. The undo still empties (3,3) and (3,4) and brings back the 1 3 pair
        // at angle 0.
        s.Drop(3, 3);
        s.Do("rotate", 0f);
        s.Drop(0, 5);
        s.Do("undo");
        Assert.Equal(("pair 1 3 angle 0", ". ."), (s.Spawned(), s.At(3, 3) + " " + s.At(3, 4)));
        Assert.False(s.grid.movebackbutton.Shown());
    }

    [Fact]
    public void ClearingTheLastStarRaisesTheStarCountToFourAndLaysFourNewStars()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Put(5, 2, 2);
        s.Put(5, 3, 2);
        s.Put(5, 4, 2);
        s.Next(2);
        s.Drop(5, 1);
        Assert.Equal(4, PlayerPrefs.GetInt("starsayisi"));
        Assert.Equal(4, s.grid.FindStarValue());
    }

    [Fact]
    public void StarsLaidInOneRefillClearOnlyTheirOwnRuns()
    {
        Scene s = Game.Launch();
        s.Clear();
        // A full board: the refill lays a 1 at (5,4) under a 1, then a 3 at (5,5) under three 3s.
        for (int i = 0; i < 31; i++)
            s.Put(i / 6, i % 6, i == 3 * 6 + 5 || (i / 6 + i % 6) % 2 == 1 ? 3 : 1);
        s.Put(5, 2, 2);
        s.Put(5, 3, 2);
        s.Put(5, 4, 2);
        s.Next(2);
        s.Drop(5, 1);
        // Apart from those three 3s, the cells alternate, so no run exists before the drop. Cells
        // (2,5) and (4,5) hold 3s because row plus column is odd, and (3,5) holds one as index 23.
        // The expected cells show the new 3 star cleared with column 5, rows 2 to 5. The 1 star,
        // with only (4,4) next to it, stays.
        Assert.Equal("1 1* . . . .", string.Join(" ", s.At(4, 4), s.At(5, 4), s.At(2, 5), s.At(3, 5), s.At(4, 5), s.At(5, 5)));
    }

    /// <summary>
    /// Filling 35 cells leaves only (5,5) empty, and i % 3 + 1 gives 1 2 3 1 2 3 along each row.
    /// </summary>
    [Fact]
    public void AFullBoardEndsTheGameForASingleStone()
    {
        Scene s = Game.Launch();
        s.Clear();
        for (int i = 0; i < 35; i++)
            s.Put(i / 6, i % 6, i % 3 + 1);
        s.Next(1);
        Assert.True(s.grid.GameOverPanel.Shown() && s.grid.gameovertext.Shown() && s.grid.gameoverblock.Shown());
    }

    /// <summary>
    /// Skipping 5 and 6 leaves (0,5), (1,0) and (5,5) empty, no two of them side by side, so the
    /// pair has no place.
    /// </summary>
    [Fact]
    public void APairWithNoTwoSideBySideEmptyCellsShowsTheShineAndTheIndicatorButDoesNotEndTheGame()
    {
        Scene s = Game.Launch();
        s.Clear();
        for (int i = 0; i < 35; i++)
            if (i != 5 && i != 6)
                s.Put(i / 6, i % 6, i % 3 + 1);
        s.Next(1, 2);
        Assert.True(s.grid.shineeffect.Shown() && s.grid.IndicatorChangeStonePanel.Shown());
        Assert.False(s.grid.GameOverPanel.Shown());
    }

    /// <summary>
    /// Starting with 60 gold, the first purchase leaves 10, so a single stone costs 50. The second,
    /// with only 10, opens the not-enough-gold panel instead.
    /// </summary>
    [Fact]
    public void BuyingASingleStoneCostsFiftyGoldAndWithTooLittleGoldShowsThePanelUntilClosed()
    {
        Scene s = Game.Launch(true, ("gold", 60));
        s.Next(1, 2);
        s.Do("buystone");
        Assert.Equal(10, GridMngScore.gold);
        Assert.StartsWith("single", s.Spawned());
        s.Do("buystone");
        Assert.True(s.grid.notenoughgoldpanel.Shown());
        s.Do("closegold");
        Assert.False(s.grid.notenoughgoldpanel.Shown());
    }

    /// <summary>
    /// The 0.5 s after restart is too short for the stars. The further 0.6 s passes one second and
    /// lays three, leaving 33 of 36 cells empty.
    /// </summary>
    [Fact]
    public void RestartEmptiesTheBoardZeroesTheScoreAndLaysThreeStarsASecondLater()
    {
        Scene s = Game.Launch(true, ("scoreingame", 50));
        s.Put(0, 0, 1);
        s.Do("restart", 0.5f);
        Assert.Equal(0, GridMngScore.score);
        Assert.Equal(36, s.grid.getemptyslotsnumber());
        s.Run(0.6f);
        Assert.Equal(3, s.grid.FindStarValue());
        Assert.Equal(33, s.grid.getemptyslotsnumber());
    }

    /// <summary>
    /// The new Scene, made without Launch, has to restore what the first one saved on "menu".
    /// blocks[7] is cell (1,1), whose child image shows skin 2's sprite for value 3. blocks[1] is
    /// the empty cell (0,1), whose own image shows skin 2's sprite 0.
    /// </summary>
    [Fact]
    public void TheSavedBoardComesBackAtTheNextStartUnderAnotherSkin()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Put(0, 0, 1);
        s.Put(1, 1, 3, star: true);
        s.Run(1 / 60f);
        s.Do("menu");
        PlayerPrefs.SetInt("chosenspriteindex", 2);
        s = new Scene();
        s.Do("play");
        Assert.Equal("1 3* 2* .", string.Join(" ", s.At(0, 0), s.At(1, 1), s.At(5, 5), s.At(0, 1)));
        Assert.Same(s.sprites[2][3], s.grid.blocks[7].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Same(s.sprites[2][0], s.grid.blocks[1].GetComponent<UnityEngine.UI.Image>().sprite);
    }
}

public class MenuTests
{
    /// <summary>
    /// Starting with 150 gold, buying skin 1 leaves 50, chooses it and sets key "1" to 1. With 50
    /// left, buying skin 2 opens the market and takes no gold. The chosen skin's button is green
    /// and the others white.
    /// </summary>
    [Fact]
    public void SkinsAreBoughtWithEnoughGoldOrOpenTheMarketAndTheChosenOneIsGreen()
    {
        Scene s = Game.Launch(false, ("gold", 150));
        s.Do("skins");
        s.Do("skin 1 buy");
        Assert.Equal((50, 1, 1), (GridMngScore.gold, PlayerPrefs.GetInt("chosenspriteindex"), PlayerPrefs.GetInt("1")));
        Assert.False(s.custompanel.Shown());
        s.Do("skins");
        Assert.Contains("skin 1: Use (green)", s.Screen());
        s.Do("skin 2 buy");
        Assert.True(s.marketpanel.Shown() && !s.custompanel.Shown());
        Assert.Equal(50, GridMngScore.gold);
        s.Do("close");
        s.Do("skins");
        s.Do("skin 0 use");
        Assert.Contains("skin 0: Default (green) | Use (white)", s.Screen());
        Assert.Contains("skin 1: Use (white)", s.Screen());
    }

    /// <summary>
    /// Pausing shows the game-over panel with the resume button in place of pause. The sound switch
    /// sets the main camera's AudioSource and the music switch sets the music loop's, to 0 and back
    /// to 1.
    /// </summary>
    [Fact]
    public void PlayPauseResumeMainMenuAndTheSoundAndMusicSwitches()
    {
        Scene s = Game.Launch(false);
        s.Do("play");
        Assert.True(s.gamecanvas.Shown() && !s.menucanvas.Shown());
        s.Do("pause");
        Assert.True(s.grid.GameOverPanel.Shown() && s.grid.resumebutton.Shown() && !s.grid.pausebutton.Shown());
        s.Do("resume");
        Assert.False(s.grid.GameOverPanel.Shown());
        s.Do("menu");
        Assert.True(s.menucanvas.Shown() && !s.gamecanvas.Shown());
        AudioSource sound = Camera.main.GetComponent<AudioSource>(), music = s.menu.musicloopobject.GetComponent<AudioSource>();
        s.Do("sound off");
        s.Do("music off");
        Assert.Equal((0f, 0f), (sound.volume, music.volume));
        s.Do("sound on");
        s.Do("music on");
        Assert.Equal((1f, 1f), (sound.volume, music.volume));
    }

    /// <summary>
    /// A saved "noads" of 1 makes the button's third child read Purchased and leaves its
    /// EventTrigger with no entries. Across the menu, the market and the game, no line with "ads:"
    /// is printed.
    /// </summary>
    [Fact]
    public void WithNoAdsSavedTheButtonReadsPurchasedAndNoAdShows()
    {
        string printed = Game.Printed(() =>
        {
            Scene s = Game.Launch(false, ("noads", 1));
            s.Do("market");
            Assert.Equal("Purchased", s.noadsbutton.transform.GetChild(2).gameObject.Text());
            Assert.Empty(s.noadsbutton.GetComponent<EventTrigger>().triggers);
            s.Do("close");
            s.Do("play");
            s.Do("menu");
        });
        Assert.DoesNotContain("ads:", printed);
    }

    /// <summary>
    /// The banner shows on the menu and hides in the game and on the leaderboard. Returning to the
    /// menu and undoing a drop each show an interstitial.
    /// </summary>
    [Fact]
    public void TheBannerHidesInTheGameAndOnTheLeaderboardAndAnInterstitialShowsAfterMainMenuAndUndo()
    {
        Scene s = null;
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID shown", Game.Printed(() => s = Game.Launch(false)));
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID hidden", Game.Printed(() => s.Do("play")));
        string menu = Game.Printed(() => s.Do("menu"));
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID shown", menu);
        Assert.Contains("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", menu);
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID hidden", Game.Printed(() => s.Do("ranks")));
        s.Do("close");
        s.Do("play");
        s.Next(1);
        s.Drop(0, 0);
        Assert.Contains("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", Game.Printed(() => s.Do("undo")));
    }

    /// <summary>
    /// Before login the default platform's user is not signed in, so nothing is reported. After
    /// login the saved best of 300 is reported and listed.
    /// </summary>
    [Fact]
    public void TheSavedBestIsReportedToTheLeaderboardOnlyAfterLogin()
    {
        Scene s = Game.Launch(false, ("maxscore", 300));
        Assert.DoesNotContain("Score", Game.Printed(() => s.Do("leaderboard")));
        s.Do("login");
        string printed = Game.Printed(() => s.Do("leaderboard"));
        Assert.Contains("score 300 reported to YOUR_LEADERBOARD_ID", printed);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: local player 300", printed);
    }

    /// <summary>
    /// UpdatePlayerStatistics prints all statistics stored for the player, so the line shows both
    /// values sent.
    /// </summary>
    [Fact]
    public void GoingToTheBackgroundSendsMaxscoreAndGoldToPlayFab()
    {
        Scene s = Game.Launch(false, ("maxscore", 300), ("gold", 7));
        Assert.Contains("statistics maxscore=300, gold=7", Game.Printed(() => s.Do("background")));
    }

    /// <summary>
    /// Row 2, columns 0 to 3, holds four 1s with one star: 1 × 4 × 10 = 40 points and 1 gold. The
    /// statics are zeroed before the new Scene, so the menu texts must come from what was saved.
    /// </summary>
    [Fact]
    public void GoldEarnedAndTheBestScoreComeBackAtTheNextStart()
    {
        Scene s = Game.Launch();
        s.Clear();
        s.Put(2, 0, 1, star: true);
        s.Put(2, 1, 1);
        s.Put(2, 2, 1);
        s.Next(1);
        s.Drop(2, 3);
        s.Do("menu");
        GridMngScore.gold = GridMngScore.maxscore = 0;
        s = new Scene();
        Assert.Equal(("1", "40"), (s.menu.goldtext.Text(), s.menu.maxscoretext.Text()));
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Scene s = Game.Launch(false);
        Assert.Contains("open: market://details?id=", Game.Printed(() => s.Do("rate")));
    }

    /// <summary>
    /// Changing the builder after Build leaves the built options unchanged.
    /// </summary>
    [Fact]
    public void ServerSideVerificationOptionsKeepTheValuesOfTheirBuild()
    {
        var builder = new ServerSideVerificationOptions.Builder().SetUserId("user").SetCustomData("data");
        ServerSideVerificationOptions options = builder.Build();
        builder.SetUserId("other").SetCustomData(null);
        Assert.Equal(("user", "data"), (options.UserId, options.CustomData));
    }
}
