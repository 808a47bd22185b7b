// The host's part for a battle, as Unity's scene and physics would do it: lays out the battle scene,
// plays frames and delivers the player's shells. Usage: dotnet run --project example -- [stage] [mission]
using System;
using System.Reflection;
using UnityEngine;

public static class Battle
{
    public static void Main(string[] args)
    {
        ingame.is_mission = true;
        ingame.cur_stage = args.Length > 0 ? int.Parse(args[0]) : 0;
        ingame.cur_mission = args.Length > 1 ? int.Parse(args[1]) : 1;
        ingame game = Lay();
        Fight(game);
        Console.WriteLine("kills: " + game.killed + " of " + game.ai_count + ", reward: " + game.rewards_uilabel.text
            + ", money: " + PlayerPrefs.GetInt("money") + ", mission: " + PlayerPrefs.GetInt("mission"));
    }

    // The battle scene: the kept ad and pay object, ingame with its UI, ship_born with an enemy template
    // and spawn points, the player's ship, the effects and the camera.
    public static ingame Lay()
    {
        GameObject kept = new GameObject("AdMangager");
        kept.AddComponent<AdMangager>();
        kept.AddComponent<AdVedioCallBack>();
        kept.AddComponent<AdPayCallback>();

        ingame game = new GameObject("ingame").AddComponent<ingame>();
        game.music = new GameObject("music");
        game.music.AddComponent<AudioSource>();
        game.ship_born = new GameObject("ship_born").AddComponent<ship_born>();
        Wire(game, typeof(UILabel), typeof(UITweener), typeof(AudioSource));

        GameObject enemy = Ship("enemy", 9);
        enemy.tag = "enemy";
        enemy.AddComponent<ai_con>();
        enemy.SetActive(false);
        game.ship_born.ai_ship = new GameObject[] { enemy };
        game.ship_born.born_point = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            game.ship_born.born_point[i] = new GameObject("born_point").transform;
            game.ship_born.born_point[i].position = new Vector3(40f * i - 40f, 0f, 120f);
        }

        GameObject player = Ship("player", 8);
        player.tag = "Player";
        player.GetComponent<hp_con>().is_player = true;
        player.GetComponent<hp_con>().ingame = game;

        GameObject explo = new GameObject("explosion_manager") { tag = "explo" };
        Wire(explo.AddComponent<explosion_manager>());
        foreach (Transform effect in explo.transform) effect.gameObject.AddComponent<ParticleEmitter>();

        GameObject camera = new GameObject("camera");
        camera.AddComponent<cam_con>().ship_con = player.GetComponent<ship_con>();
        camera.AddComponent<MouseOrbit>();
        config_contrl config = camera.AddComponent<config_contrl>();
        config.audiosource = game.music.GetComponent<AudioSource>();
        config.lights = new GameObject("light").AddComponent<Light>();
        return game;
    }

    // Plays the battle a second at a time, one player shell each second, until the report is over.
    public static void Fight(ingame game)
    {
        for (int second = 0; second < 600; second++)
        {
            Engine.Play(1f);
            if (game.BtnNextObj.activeSelf || Application.loadedLevelName != null) return;
            Fire();
        }
    }

    // As the physics would: a player shell reaches a living enemy.
    public static void Fire()
    {
        GameObject target = GameObject.FindWithTag("enemy");
        if (!target) return;
        GameObject shell = new GameObject("paodan") { layer = GameObject.FindWithTag("Player").layer };
        shell.AddComponent<paodan_con>().damage = 50f;
        target.GetComponent<hp_con>().OnTriggerEnter(shell.AddComponent<Collider>());
    }

    static GameObject Ship(string name, int layer)
    {
        GameObject ship = new GameObject(name) { layer = layer };
        ship.AddComponent<ship_con>();
        ship.AddComponent<Collider>();
        hp_con hp = ship.AddComponent<hp_con>();
        hp.max_hp = 100;
        Wire(hp);
        foreach (Transform smoke in ship.transform) smoke.gameObject.AddComponent<ParticleEmitter>();
        return ship;
    }

    // As the scene's inspector would: each unset field of these kinds gets a child object named after it.
    static void Wire(Component owner, params Type[] kinds)
    {
        foreach (FieldInfo field in owner.GetType().GetFields())
            if (field.GetValue(owner) == null && (field.FieldType == typeof(GameObject) || Array.IndexOf(kinds, field.FieldType) >= 0))
            {
                GameObject child = new GameObject(field.Name);
                child.transform.parent = owner.transform;
                field.SetValue(owner, field.FieldType == typeof(GameObject) ? child : child.AddComponent(field.FieldType));
            }
    }
}
