using Xunit;

// The scripts share the host's one frame loop, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void Spline1DRunsFromTheMiddleKeyToTheNextAndTreatsTheMarkerAsNoPreviousKey()
    {
        var dance = new ep632danceflamenco();
        Assert.Equal(0f, dance.spline1D(-4, 0, 10, 0, 1, 1, false), 4);
        Assert.Equal(10f, dance.spline1D(-4, 0, 10, 1, 1, 1, false), 4);
        // With no previous key the curve leaves the middle key flat, unless sharpstart is set;
        // a real previous key gives the same start as sharpstart.
        Assert.Equal(2.5f, dance.spline1D(-10000, 0, 10, 0.5f, 1, 1, false), 4);
        Assert.Equal(5f, dance.spline1D(-10000, 0, 10, 0.5f, 1, 1, true), 4);
        Assert.Equal(5f, dance.spline1D(-10, 0, 10, 0.5f, 1, 1, false), 4);
        Assert.Equal(7f, dance.spline1D(3, 7, 7, 0.5f, 1, 1, false));
    }

    [Fact]
    public void TowerRandomRangeRepeatsForOneSequenceIdAndStaysBelowItsBound()
    {
        var a = new towerparams { RandomSequenceID = 5 };
        var b = new towerparams { RandomSequenceID = 5 };
        var c = new towerparams { RandomSequenceID = 6 };
        bool differs = false;
        for (int i = 0; i < 200; i++)
        {
            float x = a.RandomRange(0, 4);
            Assert.Equal(x, b.RandomRange(0, 4));
            Assert.InRange(x, 0f, 3.99999f);
            Assert.InRange((int)x, 0, 3);
            differs |= x != c.RandomRange(0, 4);
        }
        Assert.True(differs);
    }

    [Fact]
    public void CreateString03iPadsToThreeDigitsAndGivesNullFromOneThousand()
    {
        var tower = new towerparams();
        Assert.Equal("A005", tower.CreateString03i("A", 5));
        Assert.Equal("A042", tower.CreateString03i("A", 42));
        Assert.Equal("center999", tower.CreateString03i("center", 999));
        Assert.Null(tower.CreateString03i("A", 1000));
    }
}
