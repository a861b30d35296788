/*
 * Exercises the season mode: the league table reached through scene 8, its rival order, upgrades
 * and tooltips, and the match level with its result screen. A season_GlobalVariableManager object
 * holds the shared season state, which the tests read and overwrite directly between commands.
 * StartSeason returns that object, NextMatch loads the next fixture, and FinishMatch forces a
 * result. Slot maps each team's row back to its numbered table position.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class SeasonTests
{
    static readonly string[] Teams = { "Ares", "Anubis", "Coyote", "Dagda", "Loki", "Monkey", "Raija", "Shango" };

    static season_GlobalVariableManager StartSeason()
    {
        Boot(8);
        Run("frames 2");
        return Get<season_GlobalVariableManager>("season_GlobalVariableManager");
    }

    static void NextMatch()
    {
        Run("call season_NextMatch NextMatchVoid");
        Run("frames 2");
    }

    /// <summary>Ends the match at this score by running the clock out.</summary>
    static void FinishMatch(int player1, int player2)
    {
        // Scores are written straight into the goal counter and the clock is left at 0.01 seconds,
        // so the two frames end the match at exactly this result.
        var goals = Get<season_GoalScoring>("Score");
        (goals.player1Score, goals.player2Score) = (player1, player2);
        Get<season_Timer>("Timer").timerSec = 0.01f;
        Run("frames 2");
    }

    /// <summary>The slot (1 is the top) that each team's row stands on.</summary>
    static int Slot(string team)
    {
        // Each row is expected to stand 0.04 above its pos_ marker; Single throws unless exactly
        // one of the eight markers lies within 0.001 of that height.
        float y = Get<Transform>(team).position.y - 0.04f;
        return Enumerable.Range(1, 8).Single(n => System.Math.Abs(Get<Transform>("pos_" + n).position.y - y) < 0.001f);
    }

    [Fact]
    public void NewSeasonKeepsItsStateAndShowsAllTeamsAtZero()
    {
        StartSeason();
        Run("frames");
        Assert.Equal("Season_MainScene", SceneManager.GetActiveScene().name);
        Assert.All(Teams, team => Assert.Equal("0", TextOf(team + "_Score")));
        // At zero points the table is expected in reverse list order: Ares on slot 8 at the
        // bottom, up to Shango on slot 1.
        Assert.Equal(Enumerable.Range(1, 8).Reverse(), Teams.Select(Slot));
        Assert.Equal(("Wins = 0", "Loses = 0", "Shots = 0", "Saves = 0"), (TextOf("Wins"), TextOf("Loses"), TextOf("Shots"), TextOf("Saves")));
    }

    [Fact]
    public void NextMatchPicksTheFirstUnplayedRivalInOrderAndLoadsTheMatch()
    {
        var season = StartSeason();
        NextMatch();
        // Ares holds the player's points, so the first unplayed rival in list order is Anubis.
        Assert.Equal(("Anubis", "Season_Level"), (season.nextMatch, SceneManager.GetActiveScene().name));
        Assert.NotNull(GameObject.Find("Anubis"));
        // After scene 9 is loaded, Anubis and Coyote are marked played, so the next pick skips to
        // Dagda and only Dagda's object is present in the level.
        Run("load 9");
        Run("frames");
        (season.played_Anubis, season.played_Coyote) = (true, true);
        NextMatch();
        Assert.Equal("Dagda", season.nextMatch);
        Assert.Null(GameObject.Find("Anubis"));
        Assert.NotNull(GameObject.Find("Dagda"));
    }

    [Fact]
    public void MatchAppliesUpgradesCountsShotsAndSavesAndPausesTheClock()
    {
        var season = StartSeason();
        (season.current_MovementSpeed, season.current_JumpHeight) = (1.5f, 1.25f);
        NextMatch();
        var player = Get<season_PlayerMovement>("Player1");
        Assert.Equal((1.5f, 2.5f), (player.movementSpeed, player.jumpHeight));
        Run("keys A W");
        Run("frames");
        Assert.Equal(new Vector2(-1.5f, 2.5f), Get<Rigidbody2D>("Player1").velocity);
        Run("keys");

        // The ball at x 1.6 over two frames counts one shot, and the ball at (-1.35, -0.5) for one
        // frame counts one save.
        Run("move Ball 1.6 0");
        Run("frames");
        Run("frames");
        Assert.Equal(1, season.stats_Shots);
        Run("move Ball -1.35 -0.5");
        Run("frames");
        Assert.Equal(1, season.stats_Saves);

        float pausedAt = PauseWithEscape(() => Get<season_Timer>("Timer").timerSec);
        Assert.Equal(0f, Time.timeScale);
        // With the time scale at 0, the ball still meets a foot and is sent back as (-2, 3).
        Get<Rigidbody2D>("Ball").velocity = new Vector2(2, 0);
        Run("move Ball 1.0 -0.786");
        Run("frames 2");
        Assert.Equal(new Vector2(-2, 3), Get<Rigidbody2D>("Ball").velocity);
        Run("call season_LevelManager ResumeVoid");
        Run("frames");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<season_Timer>("Timer").timerSec < pausedAt);
    }

    [Fact]
    public void ResultIsRecordedOnceAsAWinADrawOrALoss()
    {
        // Each row runs one fresh season and gives the goals, the expected finish text, the
        // player's and rival's points, and the wins and losses. The upgrade points gained equal
        // the player's goals, for example 4 after winning 4 : 2.
        foreach (var (player1, player2, text, points, rival, wins, loses) in new[]
        {
            (4, 2, "You Won! Press Space to Continue", 3, 0, 1, 0),
            (1, 1, "It was a draw. Pres Space to Continue", 1, 1, 0, 0),
            (0, 2, "You Lost. Press Space to Continue", 0, 3, 0, 1),
        })
        {
            var season = StartSeason();
            NextMatch();
            FinishMatch(player1, player2);
            Run("frames 5");
            Assert.Equal(text, TextOf("FinishText"));
            Assert.Equal((points, rival, wins, loses, player1, true), (season.score_P1, season.score_B1, season.stats_Wins,
                season.stats_Loses, season.upgrade_PointsLeft, season.played_Anubis));
            Run("keys Space");
            Run("frames");
            Run("keys");
            Assert.Equal(("Season_MainScene", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
        }
    }

    [Fact]
    public void QuitRecordsALossAndGoesBackToTheTable()
    {
        var season = StartSeason();
        NextMatch();
        Run("call season_LevelManager QuitVoid");
        Run("frames");
        // Quitting is scored as a loss: 3 points to Anubis, one more loss, no upgrade points, and
        // Anubis marked played.
        Assert.Equal((0, 3, 1, 0, true), (season.score_P1, season.score_B1, season.stats_Loses, season.upgrade_PointsLeft, season.played_Anubis));
        Assert.Equal("Season_MainScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OtherSixTeamsPlayThreeFixturesInTableOrderAndTheTableIsRedrawnByPoints()
    {
        var season = StartSeason();
        NextMatch();
        FinishMatch(3, 0);
        Run("keys Space");
        Run("frames");
        Run("keys");
        var generating = Get<season_GeneratingScores>("season_GeneratingScores");
        // After 60 frames the bots' three fixtures pair the remaining six teams in reverse list
        // order: Shango with Raija, Monkey with Loki and Dagda with Coyote. After 60 more frames,
        // their points are checked as 3 for a win and 1 each for a draw.
        Run("frames 60");
        Assert.Equal(new[] { "Shango", "Raija", "Monkey", "Loki", "Dagda", "Coyote" }, new[] { generating.match1Player1, generating.match1Player2,
            generating.match2Player1, generating.match2Player2, generating.match3Player1, generating.match3Player2 });
        Run("frames 60");
        var points = new[] { season.score_P1, season.score_B1, season.score_B2, season.score_B3, season.score_B4, season.score_B5, season.score_B6, season.score_B7 };
        foreach (var (first, second, a, b) in new[] { (generating.match1Player1Score, generating.match1Player2Score, 7, 6),
            (generating.match2Player1Score, generating.match2Player2Score, 5, 4), (generating.match3Player1Score, generating.match3Player2Score, 3, 2) })
            Assert.Equal((first > second ? 3 : first == second ? 1 : 0, first < second ? 3 : first == second ? 1 : 0), (points[a], points[b]));
        Assert.Equal((3, 0), (points[0], points[1]));
        // Every team's score text must match its points, and any team with more points must sit on
        // a smaller, higher slot than a team with fewer.
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(points[i].ToString(), TextOf(Teams[i] + "_Score"));
            for (int j = 0; j < 8; j++)
                if (points[i] > points[j]) Assert.True(Slot(Teams[i]) < Slot(Teams[j]), Teams[i] + " above " + Teams[j]);
        }
    }

    [Fact]
    public void UpgradesStepThroughPricedTiersAndBoughtTiersComeBackFree()
    {
        var season = StartSeason();
        // With 6 points, the first speed tier costs 2 and the second 4, leaving 0 at 1.5. The
        // third tier's price of 6 cannot be paid, so that click changes nothing.
        season.upgrade_PointsLeft = 6;
        Run("frames");
        Run("call season_UpgradesToolTip MouseOver Speed");
        Assert.Equal("Costs 2 Upgrade Points", TextOf("ToolTip"));
        Run("click movementSpeed_Upgrade");
        Run("click movementSpeed_Upgrade");
        Assert.Equal((1.5f, 0), (season.current_MovementSpeed, season.upgrade_PointsLeft));
        Run("call season_UpgradesToolTip MouseOver Speed");
        Assert.Equal("Costs 6 Upgrade Points", TextOf("ToolTip"));
        Run("click movementSpeed_Upgrade");
        Assert.Equal((1.5f, 0), (season.current_MovementSpeed, season.upgrade_PointsLeft));
        // Three downgrades stop at 1, the last one having nothing below it, and buying 1.25 again
        // costs nothing because it was already bought.
        Run("click movementSpeed_Downgrade");
        Run("click movementSpeed_Downgrade");
        Run("click movementSpeed_Downgrade");
        Run("call season_UpgradesToolTip MouseOver Speed");
        Assert.Equal(("Already Bought it", 1f), (TextOf("ToolTip"), season.current_MovementSpeed));
        Run("click movementSpeed_Upgrade");
        Run("frames");
        Assert.Equal(("x1.25", "Upgrade Points Left = 0"), (TextOf("movementSpeedAmount"), TextOf("pointsLeft")));

        // With 18 points, speed goes to 1.5 for free and to 2 for 6. Jump climbs to 1.25, 1.5 and
        // 2 for 2, 4 and 6, and its fourth call reaches Max Upgrade, so the 18 are spent exactly.
        season.upgrade_PointsLeft = 18;
        Run("click movementSpeed_Upgrade");
        Run("click movementSpeed_Upgrade");
        for (int i = 0; i < 4; i++) Run("call season_UpgradeManager JumpHeightUpGrade");
        Run("call season_UpgradesToolTip MouseOver Jump");
        Assert.Equal(("Max Upgrade", 2f, 2f, 0), (TextOf("ToolTip"), season.current_MovementSpeed, season.current_JumpHeight, season.upgrade_PointsLeft));
        // Dropping each back to 1.5 and buying 2 again leaves the points at 0, because both top
        // tiers were already paid for.
        Run("click movementSpeed_Downgrade");
        Run("call season_UpgradeManager JumpHeightDownGrade");
        Assert.Equal((1.5f, 1.5f), (season.current_MovementSpeed, season.current_JumpHeight));
        Run("click movementSpeed_Upgrade");
        Run("call season_UpgradeManager JumpHeightUpGrade");
        Assert.Equal((2f, 2f, 0), (season.current_MovementSpeed, season.current_JumpHeight, season.upgrade_PointsLeft));

        Run("call season_ToolTip Posx 5");
        Run("call season_ToolTip PosY -3");
        Run("call season_ToolTip ToolTipVoid Next rival");
        Assert.Equal(("Next rival", new Vector2(5, -3)), (TextOf("ToolTip"), Get<RectTransform>("ToolTip").localPosition));
    }

    [Fact]
    public void SeasonFinishesOnceEveryRivalIsPlayedAndHidesNextMatch()
    {
        var season = StartSeason();
        (season.played_Anubis, season.played_Coyote, season.played_Dagda, season.played_Loki, season.played_Monkey, season.played_Raija, season.played_Shango)
            = (true, true, true, true, true, true, true);
        Run("frames");
        // With every rival played, NextMatch keeps the table scene, reports position 8 and removes
        // the next-match button.
        Run("call season_NextMatch NextMatchVoid");
        Run("frames");
        Assert.Equal("Season_MainScene", SceneManager.GetActiveScene().name);
        Assert.Equal("You have finished the season. You finished at position 8", TextOf("FinishedSeason"));
        Assert.Null(GameObject.Find("NextMatchButton"));
    }

    [Fact]
    public void MainMenuDiscardsTheSeasonAndTheNextStartsFromZero()
    {
        var season = StartSeason();
        NextMatch();
        FinishMatch(2, 0);
        // Going to the main menu mid-season destroys the season object, so the next StartSeason
        // builds a new one from zero.
        Run("load 0");
        Run("frames");
        Assert.Null(GameObject.Find("season_GlobalVariableManager"));
        var next = StartSeason();
        Assert.NotSame(season, next);
        Assert.Equal((0, 0, false), (next.score_P1, next.upgrade_PointsLeft, next.played_Anubis));
    }
}
