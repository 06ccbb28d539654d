/*
 * Loads scenes through the example's scene helpers and checks what gamecontroller is expected to
 * do with the timer, collisions, finish line, cameras and saved unlocks. xUnit builds a new
 * instance per test, so the constructor clears PlayerPrefs and the static pause flag before each
 * one. open saves a level value, and optionally a clear flag, before loading.
 */
using UnityEngine;
using Xunit;

public class gamecontrollertests {
    public gamecontrollertests() {
        PlayerPrefs.DeleteAll();
        pause.isPause = false;
    }

    /// <summary>
    /// The clear flag is the string "clear" stored under its own key.
    /// </summary>
    private static gamecontroller open(int number, string key = "level", int value = 0, string clear = null) {
        PlayerPrefs.SetInt(key, value);
        if (clear != null)
            PlayerPrefs.SetString(clear, "clear");
        return scene.load(number);
    }

    /// <summary>
    /// Scene 5 expects 120 even with level 3 saved. Scene 3 expects 100 with level 3 but 120 with
    /// level 9.
    /// </summary>
    [Theory]
    [InlineData(3, "level", 3, 100f)]
    [InlineData(4, "levelsnow", 6, 270f)]
    [InlineData(3, "level", 9, 120f)]
    [InlineData(5, "level", 3, 120f)]
    public void countdown_follows_scene_and_saved_level(int number, string key, int value, float timer) {
        Assert.Equal(timer, open(number, key, value).myTimer);
    }

    [Fact]
    public void countdown_shows_whole_seconds_stands_while_paused_and_ends_the_run() {
        var bus = open(3);
        var button = new pause();
        // After 25 frames the display is expected to read 119, so it shows whole seconds only.
        scene.play(bus, 0.5);
        Assert.Equal("119", bus.mytime.text);
        button.pausegame();
        scene.play(bus, 1);
        Assert.Equal("119", bus.mytime.text);
        button.pausegame();
        scene.play(bus, 120);
        Assert.True(bus.Gameover.activeSelf);
        Assert.False(bus.steer.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
        // With time scaled almost to zero, a further second is expected to still show 0.
        scene.play(bus, 1);
        Assert.Equal("0", bus.mytime.text);
    }

    [Fact]
    public void no_countdown_outside_the_driving_scenes() {
        var bus = open(5);
        scene.play(bus, 121);
        Assert.Equal("", bus.mytime.text);
        Assert.False(bus.Gameover.activeSelf);
    }

    [Fact]
    public void a_civilian_ends_the_run_half_a_second_later_and_nothing_else_does() {
        var bus = open(3);
        bus.OnCollisionEnter(scene.touching("tree"));
        scene.play(bus, 1);
        Assert.False(bus.Gameover.activeSelf);
        bus.OnCollisionEnter(scene.touching("civilian"));
        // Game over is expected after 30 frames but not after 20, so the half-second delay falls
        // between them.
        scene.play(bus, 0.4);
        Assert.False(bus.Gameover.activeSelf);
        scene.play(bus, 0.2);
        Assert.True(bus.Gameover.activeSelf);
        Assert.False(bus.steer.activeSelf);
    }

    [Fact]
    public void holding_the_finish_line_drains_the_bar_and_completes_the_level() {
        var bus = open(3);
        // Over 100 frames on the line, the fill is expected to fall from 1 to about 0.6, and the
        // level is not yet complete.
        scene.stay(bus, "finishline1", 2);
        Assert.False(bus.progress.active);
        Assert.Equal(0.6f, bus.progress.fillAmount, 0.01f);
        Assert.False(bus.GameComplete.activeSelf);
        scene.stay(bus, "finishline1", 4);
        Assert.True(bus.GameComplete.activeSelf);
        Assert.False(bus.steer.activeSelf);
        Assert.Equal(1, gamecontroller.completions);
    }

    [Fact]
    public void leaving_the_line_in_the_snow_keeps_the_bar_shown() {
        var bus = open(4);
        // Scene 4 is expected to leave the bar shown after the exit, unlike scene 3.
        scene.stay(bus, "finishline1", 1);
        Assert.True(bus.progress.active);
    }

    [Fact]
    public void the_camera_buttons_swap_cameras_buttons_and_driver() {
        var bus = open(3);
        bool[] view() => new[] { bus.camera11.activeSelf, bus.camera12.activeSelf, bus.camera1btn.activeSelf, bus.camera2btn.activeSelf, bus.busdriver.activeSelf };
        bus.camera2();
        Assert.Equal(new[] { false, true, true, false, false }, view());
        bus.camera1();
        Assert.Equal(new[] { true, false, false, true, true }, view());
    }

    [Theory]
    [InlineData(1, null, 0, 2)]
    [InlineData(5, "level5", 0, 6)]
    [InlineData(4, "level3", 2, 2)]
    [InlineData(2, "level2", 7, 7)]
    public void completing_a_city_level_raises_the_saved_lock_only_with_its_clear_flag(int level, string clear, int before, int after) {
        // Level 4 with a level3 flag is expected to keep lock at 2, and a lock of 7 is expected to
        // stay 7 after level 2.
        PlayerPrefs.SetInt("lock", before);
        var bus = open(3, "level", level, clear);
        scene.stay(bus, "finishline1", 6);
        Assert.Equal(after, PlayerPrefs.GetInt("lock"));
    }

    [Theory]
    [InlineData(1, null, 2, 2)]
    [InlineData(3, "levelsnow3", 4, 4)]
    [InlineData(5, "levelsnow4", 5, 0)]
    public void completing_a_snow_level_moves_levelsnow_on_only_with_its_clear_flag(int level, string clear, int levelsnow, int locksnow) {
        // Level 5 with a levelsnow4 flag is expected to leave levelsnow at 5 and locksnow at 0,
        // while level 3 with its own flag moves both to 4.
        var bus = open(4, "levelsnow", level, clear);
        scene.stay(bus, "finishline1", 6);
        Assert.True(bus.GameComplete.activeSelf);
        Assert.Equal(levelsnow, PlayerPrefs.GetInt("levelsnow"));
        Assert.Equal(locksnow, PlayerPrefs.GetInt("locksnow"));
    }
}
