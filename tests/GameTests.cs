/*
 * Drives the host with the same command lines a player types and checks the resulting scene
 * through GameObject.live and Host.Find. The constructor rebuilds the game, so each test starts
 * from a fresh scene. Play captures console output, where script exceptions surface. The
 * assertions pin down the scripts' expected timing, damage, wear and touch handling in concrete
 * numbers.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs Build before every one.
    /// </summary>
    public GameTests() => Host.Build();

    // Returns what the host printed, where a script's exception shows.
    static string Play(params string[] lines)
    {
        var said = new StringWriter();
        // Output stays redirected to this writer until another SetOut call.
        Console.SetOut(said);
        foreach (var line in lines) Host.Run(line);
        return said.ToString();
    }

    static void Gone(string name) => Assert.DoesNotContain(GameObject.live, live => live.name == name);

    static string Showing(string name) => Host.Find(name).GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void EnemiesComeInWaves()
    {
        // The frame counts add up: the waves appear at frames 531, 1423 and 2312. Each enemy is
        // named after its health and starts at (13, -2.6).
        foreach (var (frames, health, speed) in new[] { (531, "2700", -0.5f), (892, "1900", -1f), (889, "800", -1.5f) })
        {
            Gone(health);
            Host.Run($"frames {frames}");
            var enemy = Host.Find(health);
            Assert.Equal(new Vector2(13, -2.6f), enemy.transform.position);
            Assert.Equal(new Vector2(speed, 0), enemy.GetComponent<Rigidbody2D>().velocity);
        }
    }

    [Fact]
    public void AButtonChoosesTheItem()
    {
        // A caught script exception is printed with its type name, which contains "Exception".
        Assert.DoesNotContain("Exception", Play("frames 1"));
        Play("click stapler", "frames 1", "click paperclipshooter");
        Assert.Equal("stapler", Showing("paperclipshooter"));
        // The stapler button is at x -6, so the border is expected at -5.96.
        Assert.Equal(Host.Find("stapler").transform.position.x + 0.04f, Host.Find("border").transform.position.x);
        // Find throws when the name is missing, so this line is itself the assertion.
        Host.Find("stapleProj 1(Clone)");
    }

    [Fact]
    public void TheLauncherFiresAPaperclipWhenNothingIsChosen()
    {
        Host.Run("click paperclipshooter");
        var shot = Host.Find("paperclipprojectile(Clone)");
        Assert.Equal(Host.Find("paperclipshooter").transform.position, shot.transform.position);
        Assert.Equal(new Vector2(10, 0), shot.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void AHitTakesTheProjectilesDamageOffTheEnemy()
    {
        // After 2312 frames all three enemies are out. A staple is expected to take 800 to 0, a
        // paperclip 1900 to 1700, and a fire shot 1700 to 1200. Tape on 0 must not give -100.
        Play("frames 2312", "click stapler", "click paperclipshooter", "hit 800 \"stapleProj 1(Clone)\"");
        Gone("stapleProj 1(Clone)");
        Host.Find("0");
        Play("click tape", "click paperclipshooter", "hit 0 tape(Clone)");
        Gone("tape(Clone)");
        Gone("-100");
        Play("click paperclip", "click paperclipshooter", "hit 1900 paperclipprojectile(Clone)");
        Play("click fireExtinguisher", "click paperclipshooter", "hit 1700 fireProj(Clone)");
        Host.Find("1200");
    }

    [Fact]
    public void TheDividerRemovesOnlyARestingProjectile()
    {
        // A hit, or a touch moving at (10, 0), must leave the projectile. Only a touch at zero
        // relative velocity removes it.
        Assert.DoesNotContain("Exception", Play("click paperclipshooter", "hit divider paperclipprojectile(Clone)", "touch divider paperclipprojectile(Clone) 10 0"));
        Host.Find("paperclipprojectile(Clone)");
        Host.Run("touch divider paperclipprojectile(Clone)");
        Gone("paperclipprojectile(Clone)");
    }

    [Fact]
    public void TheChairButtonPlacesAChair()
    {
        Host.Run("click chairButton");
        Assert.Equal(new Vector2(-7.67f, 6), Host.Find("origChair(Clone)").transform.position);
    }

    [Fact]
    public void AChairWearsDownUnderAnEnemy()
    {
        // 531 frames bring the 2700 enemy. Each touch advances the chair one wear stage and costs
        // the enemy 250; the fourth touch, at 1950, removes the clone.
        Play("click chairButton", "frames 531");
        foreach (var (health, stage) in new[] { (2700, "chairDamage0point5"), (2450, "chairDamage1"), (2200, "broken") })
        {
            Host.Run($"touch origChair(Clone) {health}");
            Assert.Equal(stage, Showing("origChair(Clone)"));
            Host.Find($"{health - 250}");
        }
        Host.Run("touch origChair(Clone) 1950");
        Gone("origChair(Clone)");
        Host.Run("touch origChair 1700");
        Assert.Equal(new Vector2(200, 200), Host.Find("origChair").transform.position);
    }

    [Fact]
    public void ADragOnTheLeftMovesTheCharacterAndOnTheRightTurnsTheLauncher()
    {
        GameObject character = Host.Find("mainchar"), launcher = Host.Find("paperclipshooter");
        // Pixel x 100 maps to world x -7.5 and pixel x 1000 to world x 5. Left drags move the
        // character and launcher together by 0.02, keeping their one-unit gap. Right drags turn
        // only the launcher by 0.5 degrees.
        Host.Run("drag 100 300");
        Assert.Equal(new Vector2(-8, -0.02f), character.transform.position);
        Assert.Equal(new Vector2(-7, -0.02f), launcher.transform.position);
        Host.Run("drag 100 200");
        Assert.Equal(new Vector2(-8, 0), character.transform.position);
        Assert.Equal(new Vector2(-7, 0), launcher.transform.position);
        Host.Run("drag 1000 300");
        Assert.Equal(-0.5f, launcher.transform.rotation.z);
        Host.Run("drag 1000 200");
        Assert.Equal(0, launcher.transform.rotation.z);
        Assert.Equal(new Vector2(-8, 0), character.transform.position);
        Assert.Equal(0, character.transform.rotation.z);
    }
}
