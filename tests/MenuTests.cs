/*
 * Checks the level-select menu and the mission screen through the host's mouse and key fields: a
 * card chosen by the pointer spins about up and loads its level, the cards form a grid with an
 * aspect scale, and clicks on the next sign load a level or quit.
 */
using UnityEngine;
using Xunit;
using static Check;

public class MenuTests
{
    [Fact]
    public void HoldingTheButtonOnACardSpinsItAboutUpAndLoadsItsLevel()
    {
        ep1301_609menu_2 m = Scenes.BuildMenu();
        Frames.Step();
        // Pointer on card 5 with the button held; while turning, the card must keep its up axis
        // and its forward axis must leave the start rotation. Card n loads level n + 13.
        Input.mousePosition = m.cardsmxy[5];
        Input.held.Add(KeyCode.Mouse0);
        Transform card = m.cardssl[5];
        bool spun = false;
        for (int n = 0; n < 200 && Application.requestedLevel < 0; n++)
        {
            Frames.Step();
            if (!m.turnup) continue;
            Near(Vector3.up, card.rotation * Vector3.up);
            spun |= (card.rotation * new Vector3(0, 0, 1) - m.strtrot * new Vector3(0, 0, 1)).magnitude > 0.1f;
        }
        Assert.Equal(5, m.turncardno);
        Assert.True(spun);
        Assert.Equal(5 + 13, Application.requestedLevel);
    }

    [Fact]
    public void FarFromEveryCardTheFirstStaysSelectedAndNothingLoadsWithoutTheButton()
    {
        ep1301_609menu_2 m = Scenes.BuildMenu();
        Input.mousePosition = new Vector3(5, 5, 0);
        Frames.Run(3);
        Assert.Equal(0, m.turncardno);
        Assert.Equal(-1, Application.requestedLevel);
    }

    [Fact]
    public void CardsArePinnedInAFourByThreeGridAndTheMenuFollowsTheAspect()
    {
        ep1301_609menu_2 m = Scenes.BuildMenu();
        Frames.Step();
        // The menu's x scale is the screen aspect over 1368:768; at 1920x1080 that is about 0.998.
        Assert.Equal((1920f / 1080) / (1368f / 768), m.menu.localScale.x, 5);
        float left = m.pointD.position.x, width = m.pointC.position.x - left;
        float bottom = m.pointD.position.y, height = m.pointC.position.y - bottom;
        for (int j = 0; j < 3; j++)
            for (int i = 0; i < 4; i++)
            {
                Transform card = m.cardssl[j * 4 + i];
                // Cards sit at cell centres of a 4 by 3 grid between pointD and pointC: x at 1/8,
                // 3/8, 5/8 and 7/8 of the width, rows from the top at 5/6, 3/6 and 1/6 of the
                // height.
                Near(new Vector3(left + width * (2 * i + 1) / 8, bottom + height * (5 - 2 * j) / 6, m.cardsslz), card.position);
                Near(new Vector3(16, 9, 1) * m.prescale, card.localScale);
            }
    }

    [Fact]
    public void ClickInsideTheNextSignLoadsTheNextLevelOrQuits()
    {
        ep1301_609mission_2 m = Scenes.BuildMission(false);
        // A click at (1500, 200) falls inside the next sign; with the flag true, the same click
        // quits instead.
        Scenes.MoveAndClick(1500, 200);
        Assert.True(m.nextsignon);
        Assert.Equal(m.NEXTLEVELNUMBER, Application.requestedLevel);

        Scenes.BuildMission(true);
        Scenes.MoveAndClick(1500, 200);
        Assert.True(Application.quitRequested);
        Assert.Equal(-1, Application.requestedLevel);
    }

    [Fact]
    public void ClickOutsideTheSignOrOnItsEdgeAsksForNothing()
    {
        // x = 100 lies outside the sign and x = 960 on its edge; neither asks for a level or a
        // quit.
        foreach (float x in new[] { 100f, 960f })
        {
            ep1301_609mission_2 m = Scenes.BuildMission(false);
            Scenes.MoveAndClick(x, 200);
            Assert.False(m.nextsignon);
            Assert.Equal(-1, Application.requestedLevel);
            Assert.False(Application.quitRequested);
        }
    }
}
