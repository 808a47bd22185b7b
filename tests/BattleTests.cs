/*
 * Drives battle components through simulated frames and seconds and checks the camera orbit, the
 * settings refresh, effect spawning, ship damage, mission results, rewards and ad timing. Each
 * test starts from the state Fresh resets and builds its objects with Make or as a whole scene
 * with Battle.Lay. It then sets input axes or PlayerPrefs values, advances time with Engine.Play,
 * and asserts on transforms, tags, labels and saved values.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class BattleTests : Fresh
{
    static MouseOrbit Orbit()
    {
        // Puts the ship at (10, 0, 5) and links it to the camera through cam_con. The orbit
        // component is added last, so the ship link and the stored control value exist when it is
        // created.
        ship_con ship = Make<ship_con>();
        ship.transform.position = new Vector3(10f, 0f, 5f);
        GameObject camera = new GameObject("camera");
        camera.AddComponent<cam_con>().ship_con = ship;
        PlayerPrefs.SetFloat("control", 1f);
        return camera.AddComponent<MouseOrbit>();
    }

    [Fact]
    public void CameraOrbitsThePlayersShipWithTheMouse()
    {
        MouseOrbit orbit = Orbit();
        Input.axes["Mouse X"] = 1f;
        Engine.Play(2 * Engine.frame);
        // Two frames of full Mouse X should give 5 degrees of yaw. The expected x is then the
        // ship's 10 minus 10·sin(π/36), since π/36 is 5 degrees: a camera 10 units behind the
        // ship, turned by that yaw.
        Assert.Equal(5f, orbit.transform.eulerAngles.y, 3);
        Assert.Equal(10f - 10f * System.Math.Sin(System.Math.PI / 36), orbit.transform.position.x, 3);
        Assert.Equal(3f, orbit.transform.position.y, 3);
    }

    [Fact]
    public void CameraPitchIsClamped()
    {
        MouseOrbit orbit = Orbit();
        Input.axes["Mouse Y"] = -100f;
        Engine.Play(3 * Engine.frame);
        // Strong downward input stops at 80 degrees. Strong upward input then stops at −20, which
        // eulerAngles reports as 340 because it wraps angles into 0 to 360.
        Assert.Equal(80f, orbit.transform.eulerAngles.x, 3);
        Input.axes["Mouse Y"] = 100f;
        Engine.Play(Engine.frame);
        Assert.Equal(340f, orbit.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void SettingsAreAppliedAndReadAgainEverySecond()
    {
        config_contrl config = Make<config_contrl>();
        config.audiosource = Make<AudioSource>();
        config.lights = Make<Light>();
        PlayerPrefs.SetInt("music", 1);
        Engine.Play(Engine.frame);
        // Music stored as 1 gives volume 0, and an unset shadow value gives no shadows. A full
        // second of play passes before the changed values are picked up.
        Assert.Equal(0f, config.audiosource.volume);
        Assert.Equal(LightShadows.None, config.lights.shadows);
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("shadow", 1);
        Engine.Play(1f);
        Assert.Equal(1f, config.audiosource.volume);
        Assert.Equal(LightShadows.Hard, config.lights.shadows);
    }

    [Fact]
    public void EffectsEmitCopyAndSound()
    {
        Battle.Lay();
        explosion_manager effects = UnityEngine.Object.FindObjectOfType<explosion_manager>();
        // The Rigidbody lets the spawned copy be found by type later. After one frame, only this
        // template should be inactive.
        effects.explosion_mid.AddComponent<Rigidbody>();
        Engine.Play(Engine.frame);
        Assert.False(effects.explosion_mid.activeSelf);
        Assert.True(effects.hit_small.activeSelf && effects.hit_sheild.activeSelf && effects.explosion_small.activeSelf);
        PlayerPrefs.SetInt("sound", 1);
        effects.do_hit_small(Vector3.up);
        Assert.Equal(1, effects.hit_small.GetComponent<ParticleEmitter>().particleCount);
        // Here a sound flag of 1 goes with volume 0, and 0 goes with volume 1.
        Assert.Equal(0f, AudioSource.clipVolume);
        PlayerPrefs.SetInt("sound", 0);
        effects.do_explosion_small(Vector3.up);
        Assert.Equal(1, effects.explosion_small.GetComponent<ParticleEmitter>().particleCount);
        Assert.Equal(1f, AudioSource.clipVolume);
        effects.do_explosion_mid(Vector3.up);
        Rigidbody copy = UnityEngine.Object.FindObjectOfType<Rigidbody>();
        // The mid explosion is a separate copy placed at the given point.
        Assert.NotSame(effects.explosion_mid, copy.gameObject);
        Assert.Equal(1f, copy.transform.position.y);
    }

    static Collider Shell(int layer)
    {
        GameObject shell = new GameObject("paodan") { layer = layer };
        shell.AddComponent<paodan_con>().damage = 50f;
        return shell.AddComponent<Collider>();
    }

    [Fact]
    public void PlayerShellsSinkAnEnemyAndTheKillReachesIngame()
    {
        Mission(0, 1);
        ingame game = Battle.Lay();
        Engine.Play(3f);
        GameObject enemy = GameObject.FindWithTag("enemy");
        Battle.Fire();
        // One volley leaves the enemy at 50. A second marks it dead, disables its collider and
        // makes the mission label read 1 / 2.
        Assert.Equal(50, enemy.GetComponent<hp_con>().cur_hp);
        Battle.Fire();
        Assert.Equal("dead", enemy.tag);
        Assert.False(enemy.GetComponent<Collider>().enabled);
        Assert.Equal("1 / 2", game.mission_uilabel.text);
    }

    [Fact]
    public void ShipDamageFollowsLayersShieldAndSmokeBands()
    {
        Battle.Lay();
        Engine.Play(Engine.frame);
        hp_con player = GameObject.FindWithTag("Player").GetComponent<hp_con>();
        // Neither a shell on the player's own layer nor a layer-9 shell hitting the raised shield
        // lowers hp. The shielded hit emits one shield particle.
        player.OnTriggerEnter(Shell(player.gameObject.layer));
        player.ship_con.in_sheild = true;
        player.OnTriggerEnter(Shell(9));
        Assert.Equal(100, player.cur_hp);
        Assert.Equal(1, player.explosion_manager.hit_sheild.GetComponent<ParticleEmitter>().particleCount);
        // Damage adds up from 100 hp. 10 leaves 90 with no smoke, 30 more leaves 60 with small
        // smoke, and 40 more leaves 20 with big smoke only. The final 20 reaches 0 and kills the
        // ship.
        int[] damage = { 10, 30, 40 };
        bool[] small = { false, true, false }, big = { false, false, true };
        for (int i = 0; i < 3; i++)
        {
            player.GetDamage(damage[i]);
            Assert.Equal(small[i], player.smork_small.GetComponent<ParticleEmitter>().emit);
            Assert.Equal(big[i], player.smork_big.GetComponent<ParticleEmitter>().emit);
        }
        player.GetDamage(20);
        Assert.Equal("dead", player.gameObject.tag);
        Assert.False(player.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void WonMissionSavesRewardAndProgress()
    {
        Mission(1, 6);
        ingame game = Battle.Lay();
        Battle.Fight(game);
        Assert.Equal(6, game.killed);
        Assert.Equal("6 / 6", game.mission_uilabel.text);
        Assert.True(game.win_mark.activeSelf);
        // Six kills win stage 1 mission 6 for 5250 and save progress 18. Doubling writes 10500 to
        // both money and the label.
        Assert.Equal("5250", game.rewards_uilabel.text);
        Assert.Equal(18, PlayerPrefs.GetInt("mission"));
        game.ClickBtnDouble();
        Assert.Equal(10500, PlayerPrefs.GetInt("money"));
        Assert.Equal("10500", game.rewards_uilabel.text);
        game.ClickBtnNext();
        Assert.Equal("loading", Application.loadedLevelName);
        Assert.Equal("mainbar", loading.levelname);
    }

    [Fact]
    public void LostMissionPaysLittleAndReturnsToTheMenu()
    {
        Mission(1, 6);
        ingame game = Battle.Lay();
        Engine.Play(3f);
        // After the player dies and 12 seconds pass, the loss shows without a double button, pays
        // 150, leaves progress at 0 and loads the loading scene.
        GameObject.FindWithTag("Player").GetComponent<hp_con>().GetDamage(100);
        Engine.Play(12f);
        Assert.True(game.lose_mark.activeSelf);
        Assert.False(game.BtnDoubleObj.activeSelf);
        Assert.Equal(150, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("mission"));
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void RewardsFollowMissionReplayAndLoss()
    {
        ingame game = Make<ingame>();
        // Each row holds stage, mission and the flag passed to rewards_count. Expected progress
        // matches stage times 12 plus mission. Replaying 2-3 pays only 250, and the loss row pays
        // 350 without moving progress.
        int[,] played = { { 2, 3, 0 }, { 2, 3, 0 }, { 2, 6, 0 }, { 2, 12, 0 }, { 3, 1, 1 } };
        int[] rewards = { 4850, 250, 7950, 12400, 350 }, progress = { 27, 27, 30, 36, 36 };
        for (int i = 0; i < 5; i++)
        {
            ingame.cur_stage = played[i, 0];
            ingame.cur_mission = played[i, 1];
            Assert.Equal(rewards[i], game.rewards_count(played[i, 2]));
            Assert.Equal(progress[i], PlayerPrefs.GetInt("mission"));
        }
        // Money sums every reward: 4850 + 250 + 7950 + 12400 + 350 = 25800.
        Assert.Equal(25800, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void BattleAdsRefreshTheBannerAndShowTheInterstitialAtTheEnd()
    {
        CultureInfo.CurrentCulture = new CultureInfo("ar-SA");
        Mission(0, 1);
        ingame game = Battle.Lay();
        Engine.Play(80.5f);
        // After 80.5 seconds the banner has been refreshed twice. Winning then shows one
        // interstitial and removes the banner.
        Assert.Equal(2, Prime31.AdMobAndroid.bannerRefreshes);
        Battle.Fight(game);
        Assert.Equal(1, Prime31.AdMobAndroid.interstitialsShown);
        Assert.True(Prime31.AdMobAndroid.bannerDestroyed);
        game.ui_quit();
        Engine.Play(2.1f);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void NoBattleAdsAfterAPurchase()
    {
        // didiap is the flag a completed purchase stores, as the shop test shows.
        PlayerPrefs.SetInt("didiap", 1);
        Mission(0, 1);
        ingame game = Battle.Lay();
        Engine.Play(40.5f);
        Assert.False(loading.showad);
        Assert.Equal(0, Prime31.AdMobAndroid.bannerRefreshes);
        Battle.Fight(game);
        Assert.Equal(0, Prime31.AdMobAndroid.interstitialsShown);
    }
}
