/*
 * Runs the built game as its own dotnet process for each Run call, feeds it commands on standard
 * input and splits what it prints into screens on blank lines, then asserts on those screens. Each
 * test instance gets a fresh temporary folder as working directory, so the PlayerPrefs file starts
 * absent. Calling Run twice in one test acts as a restart that keeps saved progress.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Drives the game's text host with its commands, as a user does, each test in a folder of its own.
public class GameTests
{
    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    // What the game printed at its start and after each command.
    string[] Run(params string[] commands)
    {
        // Starts the game's own built assembly with dotnet, in the test's folder, with input and
        // output redirected.
        ProcessStartInfo start = new("dotnet", $"\"{typeof(ItemManager).Assembly.Location}\"") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process game = Process.Start(start);
        game.StandardInput.Write(string.Concat(commands.Select(command => command + "\n")));
        // Closing input ends the host's read loop, so the game exits and ReadToEnd returns.
        game.StandardInput.Close();
        // Index 0 is the start screen and index k the screen after the k-th command.
        return game.StandardOutput.ReadToEnd().TrimEnd('\n').Split("\n\n");
    }

    // New Game, then the given rounds won by dropping each thing on the door at place 1.
    static string[] Winning(int rounds, params string[] then) => Enumerable.Range(1, rounds)
        .SelectMany(round => Enumerable.Range(0, round + 2).Select(n => $"drag {(ItemManager.eItemList)n} 1").Prepend("click Play"))
        .Prepend("click New Game").Concat(then).ToArray();

    /// <summary>
    /// Two lost rounds: each "wait 30" runs the 120 quarter-second frames that empty a 30-second
    /// timer, and Try Again starts the second round.
    /// </summary>
    static readonly string[] TwoLosses = { "click New Game", "click Play", "wait 30", "click Try Again", "wait 30" };

    // For each Game Over, whether an ad came with it.
    static bool[] Ads(IEnumerable<string> screens) => screens.Where(screen => screen.EndsWith("Try Again")).Select(screen => screen.Contains("Interstitial ad")).ToArray();

    [Fact]
    public void StartShowsTheMainMenuWithItsMusicAndNoContinue()
    {
        // In a fresh folder the first screen lists New Game as its only button.
        Assert.Matches("^Music plays MenuMusic\n(.*\n)*Buttons: New Game$", Run()[0]);
    }

    [Fact]
    public void NewGameStoresRoundOneAndShowsItsNewThings()
    {
        Run(Winning(1));
        // The first run saves progress past round 1, yet New Game in the second run still shows
        // round 1 with its three things.
        Assert.EndsWith("Round 1\nIcon: Book\nName: Book\nIcon: Teddy_Bear\nName: Teddy Bear\nIcon: Cup\nName: Cup\nButtons: Play", Run("click New Game")[1]);
    }

    [Fact]
    public void ContinueAfterARestartShowsTheStoredRound()
    {
        Run(Winning(1));
        // Round 2 adds only the fourth value, Clock: GetRoundItems(2, true) starts at 3 and stops
        // before 4.
        Assert.EndsWith("Round 2\nIcon: Clock\nName: Clock\nButtons: Play", Run("click Continue")[1]);
    }

    [Fact]
    public void PlayOpensTheGameScreenForTheRound()
    {
        string[] screens = Run(Winning(3, "click Play", "wait 1.5"));
        // screens[2] follows round 1's Play, screens[^2] follows round 4's with six things, and
        // screens[^1] follows 1.5 seconds of play.
        Assert.Matches("^Music stops\nBook(.*\n)*Timer: 00:30\nThings: 0/3 <size=70>Things</size>\nTutorial", screens[2]);
        Assert.Matches("^Music stops\nMusic plays LoudSpeaker\n(.*\n)*Place 0: Window 1 .*\nPlace 1: Door 0 (.*\n)*Things: 0/6 .*\nButtons: $", screens[^2]);
        Assert.Contains("Timer: 00:29", screens[^1]);
    }

    [Fact]
    public void DragOntoAWorkingPlaceReleasesTheThing()
    {
        // Index 3 is the screen after the drag, the third command.
        Assert.Matches("^Sound plays Correct once\nTeddy_Bear(.*\n)*Place 1: Door 1 (.*\n)*Things: 1/3 ", Run("click New Game", "click Play", "drag Book 1")[3]);
    }

    [Fact]
    public void LoudSpeakerSmokeAndAWindowThatDoesNotWork()
    {
        // The last four screens, one for each drag in round 4.
        string[] screens = Run(Winning(3, "click Play", "drag Book 4", "drag LoudSpeaker 1", "drag Smoke 1", "drag Book 4"))[^4..];
        // Dropped on place 4, Book is back at its start and nothing counts as released.
        Assert.Matches("^Book: Book at \\(0, 5, 0\\)\n(.*\n)*Place 4: Window 1 (.*\n)*Things: 0/6 ", screens[0]);
        Assert.Matches("^Music stops\n(.*\n)*LoudSpeaker: LoudSpeaker off ", screens[1]);
        Assert.Matches("^Sound plays Correct once\nTeddy_Bear(.*\n)*Place 4: Window 1 ", screens[3]);
    }

    [Fact]
    public void WinningTheLastRoundShowsTheFinalScreenForGood()
    {
        // Seven won rounds, then 31 seconds pass and the final screen still shows.
        string[] screens = Run(Winning(7, "wait 31"));
        Assert.Matches("^Sound plays Win once\n(.*\n)*Buttons: Star 1, Star 2, Star 3, Star 4, Star 5$", screens[^2]);
        Assert.EndsWith("Star 5", screens[^1]);
        // A new run after the last round shows no Continue.
        Assert.EndsWith("Buttons: New Game", Run()[0]);
    }

    [Fact]
    public void AStarLightsTheStarsUpToItAndOpensTheStorePage()
    {
        Assert.Matches("^Opens https://play.google.com/store/apps/details\\?id=com.example.things\n(.*\n)*Star 3: StarOn\nStar 4: StarOff\n", Run(Winning(7, "click Star 3"))[^1]);
    }

    [Fact]
    public void LossesShowGameOverAndAnAdOnTheFirstAndEveryThirdAcrossRestarts()
    {
        string[] first = Run(TwoLosses);
        Assert.Contains("Sound plays Loose once", first[3]);
        // Four Game Overs over two runs in the same folder; ads come with the first and the
        // fourth.
        Assert.Equal(new[] { true, false, false, true }, Ads(first.Concat(Run(TwoLosses))));
    }

    [Fact]
    public void ARemoteAdsFreqSetsTheCountAtTheNextAd()
    {
        // One more Try Again and loss makes three Game Overs; with AdsFreq 2 set first, the third
        // one has an ad.
        Assert.Equal(new[] { true, false, true }, Ads(Run(TwoLosses.Prepend("remote AdsFreq 2").Concat(TwoLosses[^2..]).ToArray())));
    }

    [Fact]
    public void TryAgainRestartsTheSameRound()
    {
        // After a loss, Try Again brings back round 1 with Book at its start and nothing released.
        Assert.Matches("^Music stops\nBook: Book at \\(0, 5, 0\\)\n(.*\n)*Timer: 00:30\nThings: 0/3 ", Run("click New Game", "click Play", "drag Book 1", "wait 30", "click Try Again")[^1]);
    }
}
