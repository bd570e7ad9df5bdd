/*
 * Drives CustomTween through the iTween stub's linear tweens. Each test builds a scene, advances
 * one frame and adds a Box with a Renderer. The tests run the engine with Program.Run and read the
 * box's transform or material colour part way through. Every expected value below is the linear
 * interpolation in the stub's Update.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TweenTests
{
    CustomTween tween;
    GameObject box;

    public TweenTests()
    {
        tween = Program.BuildScene().GetComponent<CustomTween>();
        Engine.Step(0.125f);
        box = new GameObject("Box");
        box.AddComponent<Renderer>();
    }

    [Fact]
    public void CustomTweenType_TweensOverFrames_AndCallsBackOnGeneralScript()
    {
        ButtonsManager.interfataDeschisa = true;
        // The box's scale goes from 1 to 3. At 0.5 s, x is 1 + (3 − 1) × 0.5 = 2. The showTitle
        // callback clears interfataDeschisa only when the tween ends.
        Assert.True(tween.CustomTweenType("ScaleTo", box, 3f, 3f, 3f, 1f, OnCompleteMethod: "showTitle"));
        Program.Run(0.5f);
        Assert.Equal(2f, box.transform.localScale.x, 3);
        Assert.True(ButtonsManager.interfataDeschisa);
        Program.Run(0.5f);
        Assert.Equal(3f, box.transform.localScale.z, 3);
        Assert.False(ButtonsManager.interfataDeschisa);

        // RotateBy counts whole turns, so 0.5 on y becomes 180 degrees. MoveFrom starts the box at
        // x 4 and brings it back to 0, so x is 2 at the halfway point.
        Assert.True(tween.CustomTweenType("RotateBy", box, 0f, 0.5f, 0f, 1f));
        Assert.True(tween.CustomTweenType("MoveFrom", box, 4f, 0f, 0f, 1f));
        Program.Run(0.5f);
        Assert.Equal(2f, box.transform.position.x, 3);
        Program.Run(0.5f);
        Assert.Equal(180f, box.transform.localEulerAngles.y, 3);
        Assert.Equal(0f, box.transform.position.x, 3);
    }

    [Fact]
    public void CustomMoveTo_MovesToOnePoint_OrAlongAPath()
    {
        ButtonsManager.interfataDeschisa = true;
        // A single point gives one leg from y 0 to y 2, so y is 1 at 0.5 s.
        tween.CustomMoveTo(new Vector3[] { new Vector3(0f, 2f, 0f) }, box, 1f, OnCompleteMethod: "showTitle");
        Program.Run(0.5f);
        Assert.Equal(1f, box.transform.position.y, 3);
        Program.Run(0.5f);
        Assert.Equal(2f, box.transform.position.y, 3);
        Assert.False(ButtonsManager.interfataDeschisa);

        // The two-node path gives the stub three points and two legs of 0.5 s each. At 0.5 s, t ×
        // legs − leg = 1 − 1 = 0, so the box sits exactly on the first node (0, 2, 4).
        tween.CustomMoveTo(new Vector3[] { new Vector3(0f, 2f, 4f), new Vector3(4f, 2f, 4f) }, box, 1f);
        Program.Run(0.5f);
        Assert.Equal(4f, box.transform.position.z, 3);
        Assert.Equal(0f, box.transform.position.x, 3);
        Program.Run(0.5f);
        Assert.Equal(4f, box.transform.position.x, 3);
    }

    [Fact]
    public void FadesAndColours_ActOnTheMaterial_ColoursAfterTheirDelay()
    {
        // The fades have no delay. FadeTo 0 reaches alpha 0.5 halfway, and FadeFrom 1 starts at 1
        // and is at 1 − 0.25 = 0.75 after 0.25 s.
        Assert.True(tween.CustomFadeType("FadeTo", box, 0f, 1f));
        Program.Run(0.5f);
        Assert.Equal(0.5f, box.GetComponent<Renderer>().material.color.a, 3);
        Program.Run(0.5f);
        Assert.True(tween.CustomFadeType("FadeFrom", box, 1f, 1f));
        Program.Run(0.25f);
        Assert.Equal(0.75f, box.GetComponent<Renderer>().material.color.a, 3);
        Program.Run(0.75f);

        Assert.True(tween.CustomColorTween(new Color(1f, 0f, 1f, 0f), "ColorTo", box, 1f));
        Program.Run(0.5f);
        Assert.Equal(0.55f, box.GetComponent<Renderer>().material.color.g, 3);
        Program.Run(0.625f);
        // After ColorTo, red ends at 1, and ColorFrom runs red from 0 back to 1. A red of 0.075
        // after 0.125 s fits a 0.05 s delay: t = (0.125 − 0.05) / 1 = 0.075.
        Assert.True(tween.CustomColorTween(new Color(0f, 0f, 1f, 0f), "ColorFrom", box, 1f));
        Program.Run(0.125f);
        Assert.Equal(0.075f, box.GetComponent<Renderer>().material.color.r, 3);
    }

    [Fact]
    public void UnknownTypes_ReturnFalse_MoveAndColourStillRun_FadeStartsNothing()
    {
        // Unknown names return false, yet after 1 s the move has reached x 2. Green 0 and alpha 1
        // match the Flash colour, so the fade changed nothing.
        Assert.False(tween.CustomTweenType("Spin", box, 2f, 0f, 0f, 0.5f));
        Assert.False(tween.CustomFadeType("Blink", box, 0f, 0.5f));
        Assert.False(tween.CustomColorTween(new Color(1f, 0f, 0f, 1f), "Flash", box, 0.5f));
        Program.Run(1f);
        Assert.Equal(2f, box.transform.position.x, 3);
        Assert.Equal(0f, box.GetComponent<Renderer>().material.color.g, 3);
        Assert.Equal(1f, box.GetComponent<Renderer>().material.color.a, 3);
    }
}
