/*
 * Drives the aiming, bob and sway scripts frame by frame with touches fed through Host.touches,
 * then checks the camera's field of view and the gun and view transforms. Push holds a moved touch
 * off the move pad's centre for a run of frames, adding one per frame because each touch lasts a
 * single frame. Touch, from Play, taps a button's centre once. Each test attaches its scripts to
 * the city that InTheCity builds, and runs a frame before touching.
 */
using System;
using UnityEngine;
using Xunit;

// Aiming by touches on the real "aim" button; bob and sway from the move pad's Joystick.
public class AimAndBobTests : InTheCity
{
    /// <summary>
    /// The offset is scaled by 80 pixels, so x 0.5 puts the touch 40 pixels right of centre, which
    /// the bob test expects to read back as a stick position of 0.5.
    /// </summary>
    static void Push(Joystick pad, float x, float y, int frames)
    {
        Vector2 centre = pad.guiTexture.pixelInset.center;
        for (int i = 0; i < frames; i++)
        {
            Host.touches.Add(new Touch(TouchPhase.Moved, centre.x + x * 80, centre.y + y * 80));
            Host.Frame();
        }
    }

    [Fact]
    public void AimPistolTogglesTheZoomOnEachTouchThatEndsOnAim()
    {
        var aimer = city.pistol.gameObject.AddComponent<aimpistol>();
        aimer.pistol = city.pistol.transform;
        aimer.camerazoompistol = city.camera.camera;
        Host.Frame();
        // A Began touch leaves the zoom unchanged; the toggle only shows after an Ended touch.
        Touch(city.aim, TouchPhase.Began);
        Assert.Equal(60f, city.camera.camera.fieldOfView);
        Touch(city.aim, TouchPhase.Ended);
        Assert.Equal(57f, city.camera.camera.fieldOfView);
        Assert.Equal(-0.01251221f, city.pistol.transform.localPosition.x, 6);
        Touch(city.aim, TouchPhase.Ended);
        Assert.Equal(60f, city.camera.camera.fieldOfView);
        Assert.Equal(0.06341553f, city.pistol.transform.localPosition.x, 6);
    }

    [Fact]
    public void AimScriptsSwapZoomAndBobOrEaseTheGunWhileHeld()
    {
        var rifle = Levels.Child("aek", city.camera, Vector3.zero);
        var zoom = rifle.AddComponent<aimaek>();
        zoom.GunTransform = rifle.transform;
        zoom.cameraaek = city.camera;
        var bobbing = Levels.Child("arms", city.camera, Vector3.zero).AddComponent<aim>();
        bobbing.GunTransform = rifle.transform;
        bobbing.moveTouchPad = city.move;
        var shotgun = Levels.Child("m37", city.camera, Vector3.zero).AddComponent<aimm37>();
        shotgun.pistola = shotgun.transform;
        Host.Frame();
        // One Ended touch acts on the aek zoom and the arms' bob together, while the m37 stays
        // where it is.
        Touch(city.aim, TouchPhase.Ended);
        Assert.Equal(50f, city.camera.camera.fieldOfView);
        Assert.Equal(0.08f, bobbing.bobbingSpeed);
        Assert.Equal(-0.05513847f, bobbing.transform.localPosition.y);
        Assert.Equal(Vector3.zero, shotgun.transform.localPosition);
        Touch(city.aim, TouchPhase.Ended);
        Assert.Equal(60f, city.camera.camera.fieldOfView);
        Assert.Equal(-0.06187785f, bobbing.midpoint);
        // Two held frames move the m37 forward, and the range allows it not to have reached the
        // far end yet.
        Touch(city.aim, TouchPhase.Stationary);
        Touch(city.aim, TouchPhase.Stationary);
        Assert.InRange(shotgun.transform.localPosition.z, 0.1f, 0.1758575f);
    }

    [Fact]
    public void HeadBobSwingsAroundItsMidpointWhileTheStickIsPushedAndRestsWhenCentred()
    {
        Host.Frame();
        // Both extremes start at the rest height of 2, so the range checks below need the view to
        // swing at least 0.0001 above and below it, and no more than 0.0076.
        float lowest = 2f, highest = 2f;
        for (int i = 0; i < 60; i++)
        {
            Push(city.move, 0.5f, 0, 1);
            lowest = Math.Min(lowest, city.view.transform.localPosition.y);
            highest = Math.Max(highest, city.view.transform.localPosition.y);
        }
        Assert.Equal(0.5f, city.move.position.x);
        Assert.InRange(lowest, 2f - 0.0076f, 1.9999f);
        Assert.InRange(highest, 2.0001f, 2f + 0.0076f);
        // A frame with no touch recentres the stick and puts the view back exactly at rest.
        Host.Frame();
        Assert.Equal(0f, city.move.position.x);
        Assert.Equal(2f, city.view.transform.localPosition.y);
    }

    [Fact]
    public void SwayLeansTheGunAgainstTheStickAndTheHeldGunTurnsTowardIt()
    {
        var swaying = Levels.Child("gun", city.camera, new Vector3(0.1f, -0.1f, 0.3f)).AddComponent<sway>();
        swaying.moveTouchPad = city.move;
        var held = new GameObject("held").AddComponent<bobpistolee>();
        held.cameraObject = city.camera;
        held.moveTouchPad = city.move;
        Push(city.move, 0.9f, 0, 150);
        // At 0.9 to the right, the gun leans 0.9 × 0.02 = 0.018 to the left of its 0.1 start,
        // giving 0.082.
        Assert.Equal(0.1f - 0.9f * 0.02f, swaying.transform.localPosition.x, 3);
        Assert.True(swaying.transform.localRotation.z > 0.1f);
        Assert.Equal(0.9f, held.targetXRotation, 2);
        Assert.Equal(0.5f, held.transform.position.x, 3);
    }
}
