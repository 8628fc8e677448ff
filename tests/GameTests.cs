// One test for each thing the game does, then the rules it rests on, run through the example's
// scenes as the host runs them: from empty PlayerPrefs, MainMenu loaded, actions as the host reads them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a fresh instance for each fact, so the constructor below runs before every test.
/// Parallel runs are turned off for the assembly, so tests use the static PlayerPrefs, Console and
/// Engine one at a time.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Each Next steps the open carousel one piece forward, so two of them from the start land on
    /// piece 2.
    /// </summary>
    const string Next = "click MenuCharacterManager.NextCharacter";
    /// <summary>
    /// Collects all console text of one test. Printed counts lines in it, so its counts add up over
    /// the whole test, not per step.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Output is redirected before the menu loads, so lines written while MainMenu starts are
        // counted too.
        Console.SetOut(output);
        // Clearing every key keeps one test's coins, unlocks, selections and mode out of the next
        // test.
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Engine.Reset();
        Engine.Load("MainMenu");
    }

    /// <summary>
    /// Actions run in order, each through Host.Do. The strings used here are: click, wait seconds,
    /// press at an x position, release, move an object to x y, and hit one object with another.
    /// </summary>
    static void Run(params string[] actions) { foreach (var action in actions) Host.Do(action); }
    static GameObject Find(string path) => Host.Find(path);
    /// <summary>
    /// Uses activeInHierarchy, so an object under a hidden panel counts as not shown even when it
    /// is active itself.
    /// </summary>
    static bool Shown(string path) => Find(path).activeInHierarchy;
    static string Text(string path) => Find(path).GetComponent<Text>().text;
    static float Velocity(string path) => Find(path).GetComponent<Rigidbody2D>().angularVelocity;
    static bool Playing(int sound) => SoundManager.instance.audioSources[sound].isPlaying;
    /// <summary>
    /// A missing key reads as 0, so a fresh test starts with 0 coins.
    /// </summary>
    static int Coins => PlayerPrefs.GetInt("Coins");
    /// <summary>
    /// Joins three digits with spaces, e.g. "1 2 8" for one minute and 28 seconds. A wait of 89
    /// seconds runs that clock down to "0 0 0".
    /// </summary>
    static string Clock() => $"{Text("Minutes")} {Text("SecondsTens")} {Text("SecondsUnits")}";
    /// <summary>
    /// Each line is trimmed so a trailing carriage return still matches, and only exact whole lines
    /// count.
    /// </summary>
    int Printed(string line) => output.ToString().Split('\n').Count(l => l.Trim() == line);

    // From the menu into a match of that mode, past the first tap.
    static LocalGameManager Match(string mode)
    {
        // The wait lets the match scene start. The tap at x 900 then starts play, since the match
        // stays idle until the first touch.
        Run($"click MenuManager.Start{mode}Game", "click SelectionControll.OnPlayButtonPressed", "wait 1", "press 900", "release");
        return LocalGameManager.instance;
    }

    static void Goals(int count, float x)
    {
        // Placing the ball at x 17 scores for red and at -17 for blue. The 5.1 second wait covers
        // the slow motion and restart after each goal, so the next goal lands in a fresh round.
        for (int i = 0; i < count; i++) Run($"move Football(Clone) {x} 2", "wait 5.1");
    }

    [Fact]
    public void Start_ResetsTheModeTurnsTheSoundsOnAndShowsAnAdOnTheFirstStartOnly()
    {
        // The menu must reset a leftover mode of 2 to 0 within 0.9 seconds.
        PlayerPrefs.SetInt("GamePlayMode", 2);
        Run("wait 0.9");
        Assert.Equal(0, PlayerPrefs.GetInt("GamePlayMode"));
        // The ad is not yet shown at 0.9 seconds but is by 1.1. A second menu load in the same run
        // adds none, so the ad appears on the first start only.
        Assert.Equal(0, Printed("ad: shown"));
        Run("wait 0.2");
        Assert.Equal(1, Printed("ad: shown"));
        Assert.All(Find("MainPanel").GetComponent<MenuManager>().mySounds, s => Assert.True(s.activeSelf));
        // Sound 4 plays once the menu has turned all its sound objects on.
        Assert.True(Playing(4));
        Engine.Load("MainMenu");
        Run("wait 1.1");
        Assert.Equal(1, Printed("ad: shown"));
    }

    [Fact]
    public void ChooseAMode_OpensTheSelectionScreen()
    {
        Run("click MenuManager.StartSinglePlayerGame");
        Assert.Equal(1, PlayerPrefs.GetInt("GamePlayMode"));
        // Counts are cumulative: choosing single player brings the interstitial lines to 2, and
        // choosing two players after a reload brings them to 3.
        Assert.Equal(2, Printed("ad: interstitial shown"));
        Assert.True(Shown("Selection"));
        Assert.False(Shown("MainPanel"));
        Engine.Load("MainMenu");
        Run("click MenuManager.StartTwoPlayerGame");
        Assert.Equal(2, PlayerPrefs.GetInt("GamePlayMode"));
        Assert.Equal(3, Printed("ad: interstitial shown"));
        Engine.Load("MainMenu");
        Run("click MenuManager.OnBallSelect");
        Assert.True(Shown("BallSelection"));
        Assert.False(Shown("MainPanel"));
    }

    [Fact]
    public void SelectionTabs_SwitchThePanelsAndPunchTheOtherTabs()
    {
        Run("click MenuManager.StartSinglePlayerGame", "wait 0.5");
        // In single player the second side's tab and badge stay hidden; two-player mode shows
        // them.
        Assert.False(Shown("Player2Tab"));
        Assert.False(Shown("Player2Badge"));
        Assert.Equal(1, Find("Player1Tab").transform.localScale.x);
        // Half a second in, the ball tab is still wobbling from its punch while the open player
        // tab sits at scale 1.
        Assert.NotEqual(1, Find("BallTab").transform.localScale.x);
        // After the switch the player tab wobbles within 0.8 to 1.2. The ball tab has settled back
        // to 1 within two decimals, as the punch shrinks by (1 - t) until it rests on the saved
        // scale.
        Run("click SelectionControll.OnBallSelectPressed", "wait 3");
        // The Selection key stores 2 while the ball tab is open.
        Assert.Equal(2, PlayerPrefs.GetInt("Selection"));
        Assert.True(Shown("Balls") && Shown("DotsBall") && Shown("SelectBall"));
        Assert.False(Shown("Players") || Shown("DotsPlayer") || Shown("SelectPlayer"));
        Assert.InRange(Find("Player1Tab").transform.localScale.x, 0.8f, 1.2f);
        Assert.NotEqual(1, Find("Player1Tab").transform.localScale.x);
        Assert.Equal(1, Find("BallTab").transform.localScale.x, 2);
        Engine.Load("MainMenu");
        Run("click MenuManager.StartTwoPlayerGame");
        Assert.True(Shown("Player2Tab") && Shown("Player2Badge"));
    }

    [Fact]
    public void BrowseACarousel_MovesTheCurrentPieceTheCameraAndTheButtons()
    {
        // Pieces sit 3 units apart on x: one Next moves the camera to 3, and piece 2 later puts it
        // at 6.
        Run("click MenuManager.StartTwoPlayerGame", Next, "wait 0.6");
        Assert.Equal(3, Camera.main.transform.position.x);
        Assert.Equal(1, Find("Character1").transform.localScale.x);
        // The piece in focus is at scale 1, and the piece beside it is at 0.6 and mirrored.
        Assert.Equal(0.6, Find("Character0").transform.localScale.x, 3);
        Assert.True(Find("Character0").GetComponent<SpriteRenderer>().flipX);
        Assert.True(Shown("Players/Prev") && Shown("Players/Unlock"));
        Assert.False(Shown("Players/Select") || Shown("Players/Selected"));
        // Piece 1 is locked and priced at 10 coins, so Unlock shows and Select does not.
        Assert.Equal("10", Text("Players/Unlock/CoinPrice"));
        // Two Prevs from piece 1 end at piece 0, which is owned and selected, so Prev and Unlock
        // hide.
        Run("click MenuCharacterManager.PrevCharacter", "click MenuCharacterManager.PrevCharacter", "wait 0.6");
        Assert.Equal(0, Camera.main.transform.position.x);
        Assert.False(Find("Character0").GetComponent<SpriteRenderer>().flipX);
        Assert.False(Shown("Players/Prev") || Shown("Players/Unlock"));
        Assert.True(Shown("Players/Selected"));
    }

    [Fact]
    public void Select_SavesTheIndexOfEachSideAndReturnsToTheMenuItCameFrom()
    {
        // Player 2's tab is opened on both screens before browsing. The free piece 2 is therefore
        // saved under Player2 only, and Player1 stays unset, read here with a -1 default.
        Run("click MenuManager.StartTwoPlayerGame", "click SelectionControll.OnPlayer2ButtonPressed", "click MenuCharacterManager.OnPlayer2ButtonPressed",
            Next, Next, "click MenuCharacterManager.OnGetThisFreeButtonPressed", "click MenuCharacterManager.OnSelectCalled");
        Assert.Equal(2, PlayerPrefs.GetInt("Player2"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Player1", -1));
        Assert.True(Shown("Selection/Play") && Shown("Players"));
        // Switching side tabs moves the camera to each side's saved piece: 0 for player 1, which
        // has nothing saved, and x 6 for player 2's piece 2.
        Run("click MenuCharacterManager.OnPlayer1ButtonPressed", "wait 0.6");
        Assert.Equal(0, Camera.main.transform.position.x);
        Run("click MenuCharacterManager.OnPlayer2ButtonPressed", "wait 0.6");
        Assert.Equal(6, Camera.main.transform.position.x);
        Assert.True(Shown("Players/Selected"));
        Engine.Load("MainMenu");
        // Confirming on the ball screen opened from the menu saves ball 0 and returns to the main
        // panel.
        Run("click MenuManager.OnBallSelect", "click MenuCharacterManager.OnSelectedCalled");
        Assert.Equal(0, PlayerPrefs.GetInt("Ball", -1));
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("BallSelection"));
    }

    [Fact]
    public void UnlockWithCoins_BuysThePieceForBothSidesAndNothingWithTooFewCoins()
    {
        // The purchase first adds 20 coins. Unlocking piece 1 then costs 10 and writes an owned
        // flag for both sides, Player11 and Player21.
        Run("click RemoveAdsPopUp.OnMakePurchase", "click MenuManager.StartTwoPlayerGame", Next, "click MenuCharacterManager.OnPurchaseByCoinsCalled");
        Assert.Equal(10, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Player11"));
        Assert.Equal(1, PlayerPrefs.GetInt("Player21"));
        Assert.True(Shown("Players/Select"));
        // With 10 coins left, piece 3 can't be bought, so coins stay at 10 and Unlock stays shown.
        Run(Next, Next, "click MenuCharacterManager.OnPurchaseByCoinsCalled");
        Assert.Equal(10, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("Player13"));
        Assert.True(Shown("Players/Unlock"));
        // On the ball tab the same 10 coins buy ball 1, leaving 0 and setting Ball1.
        Run("click SelectionControll.OnBallSelectPressed", "wait 0.1", Next, "click MenuCharacterManager.OnPurchaseByCoinsCalled");
        Assert.Equal(0, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Ball1"));
    }

    [Fact]
    public void GetThisFree_OwnsPieceTwoForBothSidesWithoutCoins()
    {
        // Piece 2 offers GetThisFree in place of Unlock.
        Run("click MenuManager.StartTwoPlayerGame", Next, Next);
        Assert.True(Shown("Players/GetThisFree"));
        Assert.False(Shown("Players/Unlock"));
        Run("click MenuCharacterManager.OnGetThisFreeButtonPressed");
        Assert.Equal(1, PlayerPrefs.GetInt("Player12"));
        Assert.Equal(1, PlayerPrefs.GetInt("Player22"));
        Assert.Equal(0, Coins);
        Assert.True(Shown("Players/Select"));
        Assert.False(Shown("Players/GetThisFree"));
    }

    [Fact]
    public void Store_OpensOverTheMenuClosesAndAddsTwentyCoins()
    {
        // The argument names the panel that the store hides while open and shows again on close.
        Run("click RemoveAdsPopUp.EnableStoreManager MainPanel");
        Assert.True(Shown("Popups/Store"));
        Assert.False(Shown("MainPanel"));
        Run("click RemoveAdsPopUp.DisableStoreManager");
        Assert.False(Shown("Popups/Store"));
        Assert.True(Shown("MainPanel"));
        Assert.Equal(0, Coins);
        // A purchase adds 20 coins and also closes the store.
        Run("click RemoveAdsPopUp.EnableStoreManager MainPanel", "click RemoveAdsPopUp.OnMakePurchase");
        Assert.Equal(20, Coins);
        Assert.False(Shown("Popups/Store"));
        Assert.True(Shown("MainPanel"));
    }

    [Fact]
    public void Achievements_ShowWhatTheMatchesSaved()
    {
        // Flags and counts saved before the menu reads them decide which Earned marks show and
        // what the totals read. The 1.1 second wait passes the first-start ad.
        PlayerPrefs.SetInt("Achievement_OnFire", 1);
        PlayerPrefs.SetInt("lifeGoalsAgainstAI", 7);
        PlayerPrefs.SetInt("lifeMatchesWonAgainstAI", 1);
        Run("wait 1.1", "click MenuManager.OnAchievementsButtonPressed");
        Assert.True(Shown("Achievements/OnFire/Earned"));
        Assert.False(Shown("Achievements/GoodSport/Earned"));
        Assert.Equal("7", Text("GoalsAgainstAI"));
        Assert.Equal("1", Text("WinsAgainstAI"));
        Assert.False(Shown("MainPanel"));
        Run("click AchievementPopUp.DisableStoreManager");
        // Closing the achievements plays sound 5.
        Assert.True(Playing(5));
        Assert.False(Shown("Popups/Achievements"));
        Assert.True(Shown("MainPanel"));
    }

    [Fact]
    public void Quit_EndsTheGame()
    {
        Run("click MenuManager.QuitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Play_LoadsTheMatch()
    {
        Run("click MenuManager.StartTwoPlayerGame", "click SelectionControll.OnPlayButtonPressed");
        Assert.Equal("SimpleGame", Engine.scene);
    }

    [Fact]
    public void SetUp_BuildsTheSidesDressesThemAndStartsOnTheFirstTap()
    {
        // Player1 set to 3 dresses the right, blue side with body and head 3. Ball set to 2 spawns
        // the volleyball.
        PlayerPrefs.SetInt("Player1", 3);
        PlayerPrefs.SetInt("Ball", 2);
        Run("click MenuManager.StartSinglePlayerGame", "click SelectionControll.OnPlayButtonPressed", "wait 1");
        var game = LocalGameManager.instance;
        Assert.Equal("Volleyball(Clone)", game.footBall.name);
        // Objects(true) counts inactive objects as well; two left forwards are found.
        Assert.Equal(2, Engine.Objects(true).Count(g => g.name == "LeftForward(Clone)"));
        Assert.Equal("Body3", game.rightForward.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Head3", game.rightDefender.GetComponent<RightPlayer>().headObject.sprite.name);
        var red = game.leftForward.GetComponent<SpriteRenderer>().sprite;
        // The red side wears a different sprite from the blue side, the same one for its forward
        // and defender.
        Assert.NotEqual("Body3", red.name);
        Assert.Same(red, game.leftDefender.GetComponent<SpriteRenderer>().sprite);
        Assert.StartsWith("Stadium", Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Shown("RedPointer"));
        Assert.False(Shown("LeftPlay"));
        // Exactly one of sounds 10 to 13 plays while the match waits.
        Assert.Single(Enumerable.Range(10, 4), Playing);
        Assert.False(game.game);
        // The first tap plays sound 6, starts the game and destroys the red pointer, which Unity's
        // null check then reads as false.
        Run("press 900");
        Assert.True(Playing(6));
        Assert.True(game.game);
        Assert.False(game.redPointer);
        // Loading the match straight after the menu, with no mode chosen, sends the game back to
        // MainMenu within 0.1 seconds.
        Engine.Load("MainMenu");
        Run("wait 0.1");
        Engine.Load("SimpleGame");
        Run("wait 0.1");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void Controls_LeftHalfDrivesRedDressedAsPlayer2AndRightHalfBlue()
    {
        // Player2 set to 4 dresses the left, red side, so its front leg shows Leg4.
        PlayerPrefs.SetInt("Player2", 4);
        var game = Match("TwoPlayer");
        Assert.True(Shown("LeftPlay"));
        Assert.Equal("Leg4", Find("LeftForward(Clone)/FrontLeg").GetComponent<SpriteRenderer>().sprite.name);
        // A press at x 100 falls on the left half. It spins red's front leg at 100 and, with red's
        // back leg on the ground, lifts red; blue doesn't move.
        Run("press 100", "hit LeftForward(Clone)/BackLeg Ground", "hit RightForward(Clone)/BackLeg Ground");
        Assert.Equal(100, Velocity("LeftForward(Clone)/FrontLeg"));
        Assert.Equal(0, Velocity("RightForward(Clone)/FrontLeg"));
        Assert.True(game.leftForward.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.Equal(0, game.rightForward.GetComponent<Rigidbody2D>().velocity.y);
        // A press at x 1000 on the right half spins blue's front leg the other way, at -100.
        Run("release", "press 1000");
        Assert.Equal(-100, Velocity("RightForward(Clone)/FrontLeg"));
    }

    [Fact]
    public void Controls_FeetOnTheGroundTurnATiltedPlayerUpright()
    {
        var game = Match("TwoPlayer");
        // A 30 degree tilt alone gives the head no push. Once the feet touch the ground, the head
        // gains positive x velocity.
        game.rightForward.transform.localEulerAngles = new Vector3(0, 0, 30);
        Run("wait 0.2");
        Assert.Equal(0, Find("RightForward(Clone)/Head").GetComponent<Rigidbody2D>().velocity.x);
        Run("hit RightForward(Clone)/Feet Ground", "wait 0.2");
        Assert.True(Find("RightForward(Clone)/Head").GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void Controls_InSinglePlayerAnyTouchDrivesBlueAndTheComputerRed()
    {
        Match("SinglePlayer");
        // In single player even a left-half press drives blue.
        Run("press 100");
        Assert.Equal(-100, Velocity("RightForward(Clone)/FrontLeg"));
        // The computer presses for red when the ball lies at -5 0 and lets go when it is at 10 7.
        Run("release", "move Football(Clone) -5 0", "wait 1");
        Assert.True(InputManager.instance.GetRedInput());
        Run("move Football(Clone) 10 7", "wait 1");
        Assert.False(InputManager.instance.GetRedInput());
    }

    [Fact]
    public void Goals_ScoreForTheOtherSideAndRestartTheRound()
    {
        var game = Match("TwoPlayer");
        var before = game.leftForward;
        // At x 17 the ball scores for red: sound 3 plays and time slows to 0.2.
        Run("move Football(Clone) 17 2");
        Assert.Equal("1", Text("RedScore"));
        Assert.True(Playing(3));
        Assert.Equal(0.2f, Time.timeScale);
        // One second in, the camera has zoomed in from 17.5. By 5.1 seconds, time and zoom are
        // back and the old left forward object reads as destroyed.
        Run("wait 1");
        Assert.True(Camera.main.orthographicSize < 17.5f);
        Run("wait 4.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(17.5f, Camera.main.orthographicSize);
        Assert.False(before);
        // After a goal, canChangeBG is saved as the string "false".
        Assert.Equal("false", PlayerPrefs.GetString("canChangeBG"));
        Goals(1, -17);
        Assert.Equal("1", Text("BlueScore"));
    }

    [Fact]
    public void Goals_OverTheBarRestartWithoutAScoreAndTheFourthCallsMatchPoint()
    {
        var game = Match("TwoPlayer");
        // At y 9 the ball is over the bar, so there is no score and the ball is put back at x
        // -2.5.
        Run("move Football(Clone) 17 9", "wait 1.1");
        Assert.Equal("0", Text("RedScore"));
        Assert.Equal(-2.5f, game.footBall.transform.position.x);
        Goals(3, 17);
        // Sound 9 stays silent through a side's first three goals and plays on the fourth.
        Assert.False(Playing(9));
        Goals(1, 17);
        Assert.True(Playing(9));
        Assert.Equal("4", Text("RedScore"));
    }

    [Fact]
    public void MatchEnd_TwoPlayersSavesGoodSportAndAddsCoins()
    {
        Match("TwoPlayer");
        // Five goals end the match: blue wins, and 5 coins are shown and added. GoodSport is
        // saved, and the counts against the computer are left alone in two-player mode.
        Goals(5, -17);
        Assert.True(Shown("BlueWins"));
        Assert.False(Shown("RedWins") || Shown("YouWin") || Shown("YouLose"));
        Assert.Equal("5", Text("CoinsWon"));
        Assert.Equal(5, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement_GoodSport"));
        Assert.Equal(0, PlayerPrefs.GetInt("lifeGoalsAgainstAI"));
    }

    [Fact]
    public void MatchEnd_AgainstTheComputerSavesTheWinsAndGoalsAgainstItAndRematches()
    {
        Match("SinglePlayer");
        // Against the computer, the player's five goals add 5 to the goal count, 1 win and OnFire.
        Goals(5, -17);
        Assert.True(Shown("YouWin"));
        Assert.Equal(5, Coins);
        Assert.Equal(5, PlayerPrefs.GetInt("lifeGoalsAgainstAI"));
        Assert.Equal(1, PlayerPrefs.GetInt("lifeMatchesWonAgainstAI"));
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement_OnFire"));
        // Rematch resets the score and shows the timer and score again. Play then waits for a tap,
        // as in Match.
        Run("click GameOverUIManager.OnRematchCalled");
        Assert.Equal("0", Text("BlueScore"));
        Assert.True(Shown("Timer") && Shown("Score"));
        Assert.False(Shown("GameOver"));
        Run("wait 1", "press 900");
        Goals(5, 17);
        Assert.True(Shown("YouLose"));
        Assert.False(Shown("YouWin") || Shown("RedWins"));
        // Losing adds no win and leaves GoodSport at 0.
        Assert.Equal(1, PlayerPrefs.GetInt("lifeMatchesWonAgainstAI"));
        Assert.Equal(0, PlayerPrefs.GetInt("Achievement_GoodSport"));
    }

    [Fact]
    public void Timer_CountsDownAndSellsMoreTimeOrLosesTheGame()
    {
        Match("SinglePlayer");
        // The clock starts at one minute 28.
        Assert.Equal("1 2 8", Clock());
        // After 89 seconds time is up: the clock reads zero and time stops.
        Run("wait 89");
        Assert.True(Shown("TimeOver"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("0 0 0", Clock());
        // With no coins the purchase does nothing. With 5 coins it spends them all and sets the
        // clock to 49 seconds.
        Run("click TimerGameController.OnTryPurchaseTimeFromCoins");
        Assert.True(Shown("TimeOver"));
        CoinManager.instance.AddCoinsNow(5);
        Run("click TimerGameController.OnTryPurchaseTimeFromCoins");
        Assert.False(Shown("TimeOver"));
        Assert.Equal(0, Coins);
        Assert.Equal("0 4 9", Clock());
        // After the next time-out, watching an ad prints the ad line and the clock reads 14
        // seconds.
        Run("wait 50", "click TimerGameController.Show_Ads");
        Assert.Equal(1, Printed("ad: shown"));
        Assert.Equal("0 1 4", Clock());
        // A failed ad hides TimeOver and ends the match as a loss, with coins reading 5 afterward.
        Run("wait 15", "click TimerGameController.AdPlayUnSuccessful");
        Assert.False(Shown("TimeOver"));
        Assert.True(Shown("YouLose"));
        Assert.Equal(5, Coins);
    }

    [Fact]
    public void GameOver_ShowsAnAdRemovesTheTimerAndLeadsHome()
    {
        Match("TwoPlayer");
        // The timer is kept before the goals, so its destruction at game over can be checked
        // through Unity's null test.
        var timer = Find("Timer");
        Goals(5, 17);
        Assert.True(Shown("RedWins"));
        // Game over shows one ad.
        Assert.Equal(1, Printed("ad: shown"));
        Assert.False(timer);
        Assert.False(Shown("Score"));
        Run("click GameOverUIManager.OnHomeButtonCalled");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void Back_ShowsAnInterstitialAndLoadsTheMenu()
    {
        Match("TwoPlayer");
        // Taking the count before the click keeps the check independent of earlier interstitials.
        int ads = Printed("ad: interstitial shown");
        Run("click SimpleGameButtons.OnBackButtonClick");
        Assert.Equal(ads + 1, Printed("ad: interstitial shown"));
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void BallSound_PlaysOnPlayersAndGoalsOnly()
    {
        Match("TwoPlayer");
        // The ball's sound 0 stays silent against the ground but plays against a goal and a
        // player.
        Run("hit Football(Clone) Ground");
        Assert.False(Playing(0));
        Run("hit Football(Clone) RightGoal");
        Assert.True(Playing(0));
        // Stopping all sounds means the next check can only pass on a fresh play.
        SoundManager.instance.StopAllSounds();
        Run("hit Football(Clone) LeftForward(Clone)");
        Assert.True(Playing(0));
    }

    [Fact]
    public void ScrollList_LaysItemsOutInColumnsAndRoundsTheRowsUp()
    {
        Run("click MenuManager.StartTwoPlayerGame");
        // Items are named by two numbers. The DotsPlayer row spans x -200 to 200 in 40 by 40
        // cells.
        var first = (RectTransform)Find("DotsPlayer item at (0,1)").transform;
        var last = (RectTransform)Find("DotsPlayer item at (9,1)").transform;
        Assert.Equal((-200f, -20f, 40f, 40f), (first.offsetMin.x, first.offsetMin.y, first.rect.width, first.rect.height));
        Assert.Equal(200, last.offsetMax.x);

        var grid = new GameObject("Grid", typeof(RectTransform));
        // The grid stays inactive while its fields are set; the layout is checked only after it is
        // turned on.
        grid.SetActive(false);
        ((RectTransform)grid.transform).offsetMax = new Vector2(400, 0);
        var list = grid.AddComponent<ScrollList_Script>();
        list.itemPrefab = Find("DotsPlayer").GetComponent<ScrollList_Script>().itemPrefab;
        (list.itemCount, list.columnCount) = (5, 2);
        grid.SetActive(true);
        // The grid grows down to -300, and the fifth item, alone in the last row, starts at the
        // left edge: x -200, y -300.
        Assert.Equal(-300, ((RectTransform)grid.transform).offsetMin.y);
        var corner = ((RectTransform)Find("Grid item at (4,3)").transform).offsetMin;
        Assert.Equal((-200f, -300f), (corner.x, corner.y));
    }

    [Fact]
    public void OneButtonPlayer_PushesKicksKeepsTheHeadUpAndLifts()
    {
        // The Stand tag marks what the back leg treats as ground.
        var stand = new GameObject("Stand") { tag = "Stand" };
        var head = new GameObject("Head", typeof(Rigidbody2D), typeof(ConstantForce2D), typeof(HeadForce));
        head.GetComponent<HeadForce>().maxForce = new Vector2(0, 10);
        var body = new GameObject("Body", typeof(Rigidbody2D), typeof(Push));
        var back = new GameObject("Back", typeof(Rigidbody2D), typeof(BackLeg));
        back.transform.SetParent(body.transform);
        back.GetComponent<BackLeg>().headForce = head.GetComponent<HeadForce>();
        var front = new GameObject("Front", typeof(Rigidbody2D), typeof(FrontLeg));
        front.GetComponent<FrontLeg>().backLegRigidBody2D = back.GetComponent<Rigidbody2D>();
        // A press at x 640 sets the body rising at 25 and spins the legs apart on x. It also puts
        // the head's full upward force of 10 on.
        Run("wait 0.1", "press 640", "wait 0.1");
        Assert.Equal(25, body.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(front.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.True(back.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal(10, head.GetComponent<ConstantForce2D>().force.y);
        // Leaving the stand turns the head force off. Staying on it turns the force back on and
        // sets the body's upward speed to 10.
        back.SendMessage("OnCollisionExit2D", new Collision2D(stand));
        Assert.False(head.GetComponent<ConstantForce2D>().enabled);
        back.SendMessage("OnCollisionStay2D", new Collision2D(stand));
        Assert.True(head.GetComponent<ConstantForce2D>().enabled);
        Assert.Equal(10, body.GetComponent<Rigidbody2D>().velocity.y);
    }
}
