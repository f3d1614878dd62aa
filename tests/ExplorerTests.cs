/*
 * Drives an Explorer through Program.Frame, one text line per frame, and checks its fields or the
 * material values that Frame prints. xUnit builds a new ExplorerTests, and so a new Explorer, for
 * each test. Input and Screen are static, though, and keep their state between tests.
 */
using UnityEngine;
using Xunit;

public class ExplorerTests
{
    private Explorer explorer = Program.Load();

    private void Frames(string line, int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            Program.Frame(explorer, line);
        }
    }

    [Fact]
    public void Zoom()
    {
        Frames("O", 2000);
        Assert.Equal(3.736664e-05f, explorer.scale);
        Frames("P", 2000);
        Assert.Equal(5.7512478637695312f, explorer.scale);
    }

    [Fact]
    public void Turn()
    {
        Frames("Q");
        Assert.Equal(-0.01f, explorer.angle);
        Frames("E");
        Assert.Equal(0.0f, explorer.angle);
    }

    [Fact]
    public void Move()
    {
        // 1.5707964 is the float nearest pi/2.
        explorer.angle = 1.5707964f;
        Frames("A S");
        Assert.Equal(new Vector2(0.04f, -0.04f), explorer.pos);
        // Two frames take pos from (0.04,-0.04) to (-0.04,0.04), a step of (-0.04,0.04) each.
        Frames("D W", 2);
        Assert.Equal(new Vector2(-0.04f, 0.04f), explorer.pos);
    }

    [Fact]
    public void Iterations()
    {
        Frames("K", 500);
        Assert.Equal(2500.0f, explorer.maxIter);
        Frames("L");
        Assert.Equal(2500.0f * 0.99f, explorer.maxIter);
    }

    [Fact]
    public void Reset()
    {
        // All five keys arrive in one frame, and the test still expects the starting values that R
        // gives.
        Frames("O Q D K R");
        Assert.Equal((new Vector2(0.0f, 0.0f), 4.0f, 0.0f, 200.0f), (explorer.pos, explorer.scale, explorer.angle, explorer.maxIter));
    }

    [Fact]
    public void Colours()
    {
        Assert.Contains("_ColorFactors=Vector4 { x = 0.1, y = 0.2, z = 0.3, w = 1 }", Program.Frame(explorer, "red=0.1 green=0.2 blue=0.3"));
    }

    [Fact]
    public void JuliaMode()
    {
        // The first frame sets the toggle and the mouse while LeftShift is held. The second moves
        // the mouse to 0,0 without it, yet the expected _MousePos stays at (-0.5,0.5).
        Frames("julia=on mouse=200,450 LeftShift");
        string shown = Program.Frame(explorer, "mouse=0,0");
        Assert.Contains("_MousePos=Vector4 { x = -0.5, y = 0.5, z = 0, w = 0 }", shown);
        Assert.Contains("_Julia=1", shown);
        Assert.Contains("_Julia=0", Program.Frame(explorer, "julia=off"));
    }

    [Fact]
    public void JTogglesTheControls()
    {
        MonoBehaviour[] controls = { explorer.helpText, explorer.redSlider, explorer.greenSlider, explorer.blueSlider, explorer.juliaToggle };
        // J held for two frames counts as pressed only once, since Input treats a key as pressed
        // only if it was not held the frame before. The empty frame then releases it, so the next
        // J is a new press.
        Frames("J", 2);
        Assert.All(controls, control => Assert.False(control.gameObject.activeSelf));
        Frames("");
        Frames("J");
        Assert.All(controls, control => Assert.True(control.gameObject.activeSelf));
    }

    [Fact]
    public void Area()
    {
        explorer.pos = new Vector2(1.0f, 2.0f);
        explorer.angle = 1.0f;
        // Screen is static, so the height is put back to 600 before the second assertion and
        // before any later test.
        Screen.height = 1600;
        Assert.StartsWith("_Area=Vector4 { x = 0.05, y = 0.1, z = 0.06, w = 0.12 } _maxIter=200 _Angle=0.03 ", Program.Frame(explorer, ""));
        Screen.height = 600;
        Assert.StartsWith("_Area=Vector4 { x = 0.0975, y = 0.195, z = 0.23640001, w = 0.1773 }", Program.Frame(explorer, ""));
    }
}
