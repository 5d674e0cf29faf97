/*
 * End-of-day tests. SleepFrom continues a save, accepts the question, moves past the end-of-day
 * screen and waits for the next day to load. Each test then checks GameScript's static date
 * fields, the screen text and the save read back from slot 1. The asserts show days counted 1 to
 * 7, weeks and seasons from 0 to 3, and season 0 shown as Spring.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The end of a day and the next one: the date's rules, the EXP of the day, tomorrow's story levels.</summary>
public class DaysTests : PlayerSession
{
    // the new day is saved
    void SleepFrom(GameData save)
    {
        Continue(save);
        // The 5 second wait lets the next day finish loading and be saved before Saved(1) reads
        // it.
        Do("click GameScript.YesToMiniQuestion", "wait 2", "click GameScript.EndOfDayNext", "wait 5");
    }

    [Fact]
    public void ANightMovesToTheNextDayOfTheWeek()
    {
        GameData save = PlayedSave();
        SleepFrom(save);
        Assert.Equal((4, 2, 1, 2), (GameScript.day, GameScript.week, GameScript.season, GameScript.year));
        Assert.Equal(25, GameScript.daysPlayed);
        // The day of the season is week * 7 + day: 2 * 7 + 4 = 18.
        Assert.Contains("txtDaysPlayed: Day 18 of Summer", Screen());
        NoExceptions();
    }

    [Fact]
    public void TheLastNightOfWinterStartsANewYear()
    {
        GameData save = PlayedSave();
        (save.day, save.week, save.season, save.year) = (7, 3, 3, 2);
        save.calendarEvents = new int[112];
        save.calendarEvents[50] = 121;
        SleepFrom(save);
        Assert.Equal((1, 0, 0, 3), (GameScript.day, GameScript.week, GameScript.season, GameScript.year));
        Assert.Contains("txtDaysPlayed: Day 1 of Spring", Screen());
        // The event stored in the calendar for this year, 121 at entry 50, is gone from the saved
        // calendar.
        Assert.DoesNotContain(121, Saved(1).calendarEvents);
    }

    [Fact]
    public void TheLastNightOfSpringGivesSummerItsLook()
    {
        GameData save = PlayedSave();
        (save.day, save.week, save.season) = (7, 3, 0);
        SleepFrom(save);
        Assert.Contains("txtDaysPlayed: Day 1 of Summer", Screen());
        GameObject[] particles = Script<GameScript>().seasonParticleObj;
        // Element 0 of the particles is turned off and element 1 turned on once the season becomes
        // summer.
        Assert.Equal((false, true), (particles[0].activeSelf, particles[1].activeSelf));
        NoExceptions();
    }

    [Fact]
    public void TheDaysEXPIsAddedAndTomorrowsStoryLevelsBegin()
    {
        GameData save = PlayedSave();
        save.townsfolkHeartEXP = new int[50];
        save.townsfolkHeartEXPTemp = new int[50];
        save.townsfolkHeartEXPTemp[2] = 30;
        save.hobbyEXP = new int[10];
        save.hobbyEXPTemp = new int[10];
        save.hobbyEXPTemp[1] = 12;
        save.townsfolkTomorrowLevel = new int[50];
        save.townsfolkTomorrowLevel[1] = 6;
        // Each Temp array holds the day's gains. The night adds them into the totals and zeroes
        // them, and each tomorrow level becomes that townsfolk's level.
        SleepFrom(save);
        GameData saved = Saved(1);
        Assert.Equal(30, saved.townsfolkHeartEXP[2]);
        Assert.Equal(0, saved.townsfolkHeartEXPTemp[2]);
        Assert.Equal(12, saved.hobbyEXP[1]);
        Assert.Equal(6, saved.townsfolkLevel[1]);
        NoExceptions();
    }
}
