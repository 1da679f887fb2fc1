/*
 * Checks the PostProcessing scene's wheel, which spins under the arrow keys and writes a clamped
 * motion amount to its material, and tests MaterialFactory's per-shader cache and its disposal
 * directly.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class PostProcessingTests
{
    [Fact]
    public void WheelSpinsWithTheArrowsAndClampsTheMotionAmount()
    {
        Game.Play("PostProcessing", "hold UpArrow", "hold DownArrow", "wait 0.1");
        Rigidbody wheel = Game.Get<Rigidbody>("Wheel");
        Material material = Game.Get<Renderer>("Wheel").material;
        int motionAmount = Shader.PropertyToID("_MotionAmount");
        // Up wins over Down.
        Assert.Equal(-5, wheel.angularVelocity.x, 3);
        // In 0.1 seconds the amount reaches 0.05, a rate of 0.5 per second, so one more second
        // would pass 0.25 and the amount is held at that limit.
        Assert.Equal(0.05f, material.GetFloat(motionAmount), 4);
        Game.Do("wait 1");
        Assert.Equal(0.25f, material.GetFloat(motionAmount));
        Game.Do("release UpArrow", "wait 3");
        Assert.Equal(-0.25f, material.GetFloat(motionAmount));
    }

    [Fact]
    public void MaterialFactoryReusesItsMaterialsUntilDisposed()
    {
        Game.Play("PostProcessing");
        MaterialFactory factory = new MaterialFactory();
        Material material = factory.Get(Scenes.MotionShader);
        Assert.Same(material, factory.Get(Scenes.MotionShader));
        Assert.Equal("PostFX - Motion Vectors", material.name);
        Assert.Equal("Shader not found (Hidden/Missing)", Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing")).Message);
        factory.Dispose();
        // The wait lets the disposed material's destruction take effect, after which it compares
        // equal to null and Get builds a new one.
        Game.Do("wait 0.02");
        Assert.True(material == null);
        Assert.NotSame(material, factory.Get(Scenes.MotionShader));
    }
}
