/*
 * Exercises the tournament mode: the eight-entrant bracket reached through scene 6, the match
 * level in scene 5, and the won and lost screens. A tournament_Manager object carries the
 * bracket's tier flags and set scores across scenes, and the tests read and overwrite it directly.
 * EndMatch forces a result by writing the goals and nearly emptying the clock, and PlayMatch adds
 * the return to the bracket. ActiveRival reports which of the seven opponents is present in the
 * level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class TournamentTests
{
    static readonly string[] Entrants = { "Ares", "Anubis", "Coyote", "Dagda", "Loki", "Monkey", "Raija", "Shango" };

    static tournament_Manager StartTournament()
    {
        Boot(6);
        Run("frames");
        return Get<tournament_Manager>("tournament_Manager");
    }

    static Vector2 Position(string name) => Get<Transform>(name).position;

    /// <summary>
    /// Plays the match in scene 5 to this score, presses Space, and lets the bracket settle: its one
    /// FindObjects run binds a second after the return, and tied bot sets are drawn again once a frame.
    /// </summary>
    static void PlayMatch(int player1, int player2)
    {
        EndMatch(player1, player2);
        Run("keys Space");
        Run("frames");
        Run("keys");
        Run("frames 80");
    }

    /// <summary>Runs the clock of the match in scene 5 out at this score.</summary>
    static void EndMatch(int player1, int player2)
    {
        var goals = Get<tournament_GoalScoring>("Score");
        (goals.player1Score, goals.player2Score) = (player1, player2);
        Get<tournament_Timer>("Timer").timerSec = 0.01f;
        Run("frames 2");
    }

    /// <summary>
    /// Ares is the player, so Single expects exactly one of the other seven to be present and
    /// throws otherwise.
    /// </summary>
    static string ActiveRival() => Entrants.Skip(1).Single(name => GameObject.Find(name) != null);

    [Fact]
    public void BracketKeepsItsManagerPlacesTheEntrantsAndNextMatchLoadsTheLevel()
    {
        var manager = StartTournament();
        // Entrant i goes to set i / 2 + 1 as player i % 2 + 1; Monkey, at index 5, lands on set 3
        // as player 2.
        for (int i = 0; i < 8; i++)
            Assert.Equal(Position($"firstTeirSet{i / 2 + 1}Player{i % 2 + 1}"), Position(Entrants[i]));
        Run("call tournament_Manager NextMatch");
        Run("frames 2");
        Assert.Equal("Tournament_Level", SceneManager.GetActiveScene().name);
        // Loading the level must keep the same manager object rather than create a new one.
        Assert.Same(manager, Get<tournament_Manager>("tournament_Manager"));
        Assert.Equal("Anubis", ActiveRival());
    }

    [Fact]
    public void MatchRunsTheClockGoalsPauseAndQuit()
    {
        StartTournament();
        Run("call tournament_Manager NextMatch");
        Run("frames 2");
        var timer = Get<tournament_Timer>("Timer");
        Assert.Equal("120", TextOf("Timer"));
        Run("move Ball -2.2 -0.4");
        Run("frames");
        Assert.Equal("GOAL!", TextOf("Score"));
        // A ball at -2.2 scores for Player2, and the score shows 0 : 1 once the first frame and
        // 101 more have run.
        Run("frames 101");
        Assert.Equal("0 : 1", TextOf("Score"));
        float pausedAt = PauseWithEscape(() => timer.timerSec);
        Assert.Equal((RigidbodyConstraints2D.FreezeAll, RigidbodyConstraints2D.FreezeAll), (Get<Rigidbody2D>("Ball").constraints, Get<Rigidbody2D>("Player2").constraints));
        Run("call tournament_PauseMenu Resume");
        Run("frames");
        Assert.True(timer.timerSec < pausedAt);
        // After Resume, Player2 is moving left at 1 again.
        Assert.Equal(-1f, Get<Rigidbody2D>("Player2").velocity.x);
        Run("call tournament_PauseMenu Quit");
        Run("frames");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TieReplaysTheMatchAndADecidedMatchGoesBackToTheBracketWithItsScore()
    {
        var manager = StartTournament();
        Run("call tournament_Manager NextMatch");
        Run("frames 2");
        // A 1 : 1 result shows the tie text; Space then reloads the same level at 0 : 0 instead of
        // returning to the bracket.
        EndMatch(1, 1);
        Assert.Equal("The Game Was Tie. Replay the game to find a winner. Press Space to continue", TextOf("TieText"));
        Run("keys Space");
        Run("frames");
        Run("keys");
        Run("frames");
        Assert.Equal(("Tournament_Level", "0 : 0"), (SceneManager.GetActiveScene().name, TextOf("Score")));
        EndMatch(3, 1);
        Assert.Equal("Press Space to continue", TextOf("TieText"));
        Run("keys Space");
        Run("frames");
        // On the way back, the decided 3 : 1 score is stored on the manager as the last game's
        // score.
        Assert.Equal(("Tournament_MainScene", 3, 1), (SceneManager.GetActiveScene().name, manager.lastGamePlayer1Score, manager.lastGamePlayer2Score));
    }

    [Fact]
    public void WinnersAdvanceThroughTheTiersWithBotSetsDrawnUntilNoneTies()
    {
        var manager = StartTournament();
        Run("call tournament_Manager NextMatch");
        Run("frames 2");
        PlayMatch(2, 1);
        // The bracket copies the last game's 2 : 1 into the player's first set and clears the
        // last-game score to 0 : 0.
        Assert.Equal((2, 1, 0, 0), (manager.firstTeirSet1Player1Score, manager.firstTeirSet1Player2Score, manager.lastGamePlayer1Score, manager.lastGamePlayer2Score));
        Assert.True(manager.firstTeirCompleted);
        var sets = new[] { (manager.firstTeirSet2Player1Score, manager.firstTeirSet2Player2Score, "Coyote", "Dagda", "secondTeirSet1Player2"),
            (manager.firstTeirSet3Player1Score, manager.firstTeirSet3Player2Score, "Loki", "Monkey", "secondTeirSet2Player1"),
            (manager.firstTeirSet4Player1Score, manager.firstTeirSet4Player2Score, "Raija", "Shango", "secondTeirSet2Player2") };
        // Every bot set is expected to end untied, with each side scoring from 1 to 4, and its
        // winner moved to the second-tier slot listed with it.
        foreach (var (first, second, firstBot, secondBot, slot) in sets)
        {
            Assert.InRange(first, 1, 4);
            Assert.InRange(second, 1, 4);
            Assert.NotEqual(first, second);
            Assert.Equal(Position(slot), Position(first > second ? firstBot : secondBot));
        }
        Assert.Equal(Position("secondTeirSet1Player1"), Position("Ares"));

        Run("click playNextMatch");
        Run("frames 2");
        // The second-tier rival is the winner of bot set 2, either Coyote or Dagda.
        Assert.Equal(sets[0].Item1 > sets[0].Item2 ? "Coyote" : "Dagda", ActiveRival());
        PlayMatch(4, 2);
        Assert.Equal((4, 2), (manager.secondTeirSet1Player1Score, manager.secondTeirSet1Player2Score));
        Assert.True(manager.secondTeirCompleted && manager.finalGame);
        Assert.NotEqual(manager.secondTeirSet2Player1Score, manager.secondTeirSet2Player2Score);
        Assert.Equal(Position("thirdTeirSet1Player1"), Position("Ares"));
        // The other finalist comes from the other second-tier set: the winner of set 3 when its
        // upper side scored more, otherwise the winner of set 4.
        bool upperWins = manager.secondTeirSet2Player1Score > manager.secondTeirSet2Player2Score;
        string finalist = upperWins ? (sets[1].Item1 > sets[1].Item2 ? "Loki" : "Monkey") : (sets[2].Item1 > sets[2].Item2 ? "Raija" : "Shango");
        Assert.Equal(Position("thirdTeirSet1Player2"), Position(finalist));

        Run("click playNextMatch");
        Run("frames 2");
        Assert.Equal(finalist, ActiveRival());
    }

    [Fact]
    public void OpponentShownFollowsTheFirstUndecidedTierAndItsWinners()
    {
        // Each row fixes a manager state and the rival it should bring. A tied set 2 picks Dagda,
        // and in the second tier a higher secondTeirSet2Player1Score picks the winner of set 3,
        // otherwise the winner of set 4.
        foreach (var (rival, set) in new (string, System.Action<tournament_Manager>)[]
        {
            ("Anubis", m => { }),
            ("Coyote", m => (m.firstTeirCompleted, m.firstTeirSet2Player1Score, m.firstTeirSet2Player2Score) = (true, 3, 1)),
            ("Dagda", m => (m.firstTeirCompleted, m.firstTeirSet2Player1Score, m.firstTeirSet2Player2Score) = (true, 2, 2)),
            ("Loki", m => (m.firstTeirCompleted, m.secondTeirCompleted, m.firstTeirSet3Player1Score, m.secondTeirSet2Player1Score) = (true, true, 2, 1)),
            ("Monkey", m => (m.firstTeirCompleted, m.secondTeirCompleted, m.firstTeirSet3Player2Score, m.secondTeirSet2Player1Score) = (true, true, 2, 1)),
            ("Raija", m => (m.firstTeirCompleted, m.secondTeirCompleted, m.firstTeirSet4Player1Score, m.secondTeirSet2Player2Score) = (true, true, 2, 1)),
            ("Shango", m => (m.firstTeirCompleted, m.secondTeirCompleted, m.firstTeirSet4Player2Score, m.secondTeirSet2Player2Score) = (true, true, 2, 1)),
        })
        {
            set(StartTournament());
            Run("load 5");
            Run("frames");
            Assert.Equal(rival, ActiveRival());
        }
    }

    [Fact]
    public void LosingAMatchPutsThePlayerOutOfTheTournament()
    {
        var manager = StartTournament();
        Run("call tournament_Manager NextMatch");
        Run("frames 2");
        // Losing 0 : 2 marks the player out, hides the next-match button and moves Anubis into the
        // player's second-tier place.
        PlayMatch(0, 2);
        Assert.True(manager.hasLost);
        Assert.Null(GameObject.Find("playNextMatch"));
        Assert.Equal("Your out the tournament.", TextOf("Title"));
        Assert.Equal(Position("secondTeirSet1Player1"), Position("Anubis"));
    }

    [Fact]
    public void FinalGoesToTheWonOrLostScreenWhoseButtonEndsTheTournament()
    {
        // A tied final, reached here by loading scene 5 directly, stays on the level for a replay.
        StartTournament().finalGame = true;
        Run("load 5");
        PlayMatch(2, 2);
        Assert.Equal("Tournament_Level", SceneManager.GetActiveScene().name);
        foreach (var (player1, player2, scene) in new[] { (3, 0, "Tournament_Won"), (0, 3, "Tournament_Lost") })
        {
            var manager = StartTournament();
            manager.finalGame = true;
            Run("call tournament_Manager NextMatch");
            Run("frames 2");
            // A won final leads to Tournament_Won and a lost one to Tournament_Lost. Its button
            // returns to the main menu and removes the manager, which scene 6 then creates again.
            PlayMatch(player1, player2);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Run("click Button");
            Run("frames 2");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Assert.Null(GameObject.Find("tournament_Manager"));
            Run("load 6");
            Run("frames 2");
            Assert.NotNull(GameObject.Find("tournament_Manager"));
        }
    }
}
