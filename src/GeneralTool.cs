/*
 * Static helpers shared across scenes: switching scenes by numeric id, setting a Rigidbody2D
 * velocity from an angle in degrees, measuring the angle between two points, and persisting
 * progress through PlayerPrefs. SetMove and GetAim use one convention, degrees counterclockwise
 * from +x, so a GetAim result can go straight into SetMove. SaveData copies settings, coins,
 * difficulty maxima, the first four PlayerData entries and every per-character score and clear
 * list into PlayerPrefs, then flushes. LoadData reads the same keys back into the same objects,
 * using defaults for keys never written.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GeneralTool
{
    /// <summary>
    /// Maps ids 0 to 10 to scene names; any other id matches no case, and nothing loads. Each name
    /// must be a scene included in the build for LoadScene to find it.
    /// </summary>
    public static void MoveScene(int scene)
    {
        switch (scene)
        {
            case 0:
                SceneManager.LoadScene("TitleScene");
                break;
            case 1:
                SceneManager.LoadScene("CharaSelectScene");
                break;
            case 2:
                SceneManager.LoadScene("ShopScene");
                break;
            case 3:
                SceneManager.LoadScene("ScoreScene");
                break;
            case 4:
                SceneManager.LoadScene("ConfigScene");
                break;
            case 5:
                SceneManager.LoadScene("StageSelectScene");
                break;
            case 6:
                SceneManager.LoadScene("StageScene");
                break;
            case 7:
                SceneManager.LoadScene("Stage02Scene");
                break;
            case 8:
                SceneManager.LoadScene("ResultScene");
                break;
            case 9:
                SceneManager.LoadScene("HowTo01Scene");
                break;
            case 10:
                SceneManager.LoadScene("HowTo02Scene");
                break;
        }
    }

    /// <summary>
    /// The bullet and bomb scripts call this every FixedUpdate, so the body keeps a constant
    /// velocity along the given angle.
    /// </summary>
    public static void SetMove(Rigidbody2D rb, float angle, float speed)
    {
        // Degrees are converted to radians, and the velocity becomes (cos, sin) times speed,
        // replacing whatever velocity the body had. Example: angle 90 with speed 3 gives about (0,
        // 3); angle 180 gives about (-3, 0).
        rb.velocity = new Vector2(Mathf.Cos((Mathf.PI / 180) * angle) * speed,
                Mathf.Sin((Mathf.PI / 180) * angle) * speed);
    }

    /// <summary>
    /// Returns the direction from p1 to p2 in degrees, between -180 and 180, measured
    /// counterclockwise from +x.
    /// </summary>
    public static float GetAim(Vector2 p1, Vector2 p2)
    {
        float dx = p2.x - p1.x;
        // Atan2 takes y first and handles dx = 0, so vertical aims need no special case, and equal
        // points give 0. Example: p1 (0,0) and p2 (1,1) give atan2(1,1) = pi/4, which converts to
        // 45 degrees.
        float rad = Mathf.Atan2(p2.y - p1.y, dx);
        return rad * (180 / Mathf.PI);
    }

    /// <summary>
    /// Writes progress to PlayerPrefs under short keys, then flushes it. Gd must hold these lists
    /// and Pdb must hold entries for indices 0 to 3. Otherwise a lookup throws partway through, and
    /// Save is never reached.
    /// </summary>
    public static void SaveData(GeneralData Gd, PlayerDataBase Pdb)
    {
        // Settings and totals use fixed keys. The per-character keys below start with a two-letter
        // prefix for each list index: RE for 0, RA for 1, MO for 2, IC for 3.
        PlayerPrefs.SetInt("H2F", Gd.gd_how_to_flag);
        
        PlayerPrefs.SetInt("BGMF", Gd.gd_bgm_flag);
        PlayerPrefs.SetInt("SEF", Gd.gd_se_flag);

        // Coins and both per-stage difficulty maxima are stored as plain ints.
        PlayerPrefs.SetInt("NC", Gd.gd_now_coin);
        PlayerPrefs.SetInt("S1DM", Gd.gd_stage01_difficulty_max);
        PlayerPrefs.SetInt("S2DM", Gd.gd_stage02_difficulty_max);

        PlayerData tPd;

        // Character 0's stats: the prefix is followed by AC for pd_active, and by HP, PO, IN, SP
        // and CO for the five level fields.
        tPd = Pdb.GetPlayerDataLists()[0];
        PlayerPrefs.SetInt("REAC", tPd.pd_active);
        PlayerPrefs.SetInt("REHP", tPd.pd_hp_lv);
        PlayerPrefs.SetInt("REPO", tPd.pd_power_lv);
        PlayerPrefs.SetInt("REIN", tPd.pd_interval_lv);
        PlayerPrefs.SetInt("RESP", tPd.pd_speed_lv);
        PlayerPrefs.SetInt("RECO", tPd.pd_coin_lv);

        // Score keys are built as prefix + S1 or S2 for the stage + SC for score or CL for clear +
        // list index. For example, "RES1SC2" holds gd_stage01_rex_score[2]. Each stage writes its
        // four indices as score and clear pairs.
        PlayerPrefs.SetInt("RES1SC0", Gd.gd_stage01_rex_score[0]);
        PlayerPrefs.SetInt("RES1CL0", Gd.gd_stage01_rex_clear[0]);
        PlayerPrefs.SetInt("RES1SC1", Gd.gd_stage01_rex_score[1]);
        PlayerPrefs.SetInt("RES1CL1", Gd.gd_stage01_rex_clear[1]);
        PlayerPrefs.SetInt("RES1SC2", Gd.gd_stage01_rex_score[2]);
        PlayerPrefs.SetInt("RES1CL2", Gd.gd_stage01_rex_clear[2]);
        PlayerPrefs.SetInt("RES1SC3", Gd.gd_stage01_rex_score[3]);
        PlayerPrefs.SetInt("RES1CL3", Gd.gd_stage01_rex_clear[3]);

        PlayerPrefs.SetInt("RES2SC0", Gd.gd_stage02_rex_score[0]);
        PlayerPrefs.SetInt("RES2CL0", Gd.gd_stage02_rex_clear[0]);
        PlayerPrefs.SetInt("RES2SC1", Gd.gd_stage02_rex_score[1]);
        PlayerPrefs.SetInt("RES2CL1", Gd.gd_stage02_rex_clear[1]);
        PlayerPrefs.SetInt("RES2SC2", Gd.gd_stage02_rex_score[2]);
        PlayerPrefs.SetInt("RES2CL2", Gd.gd_stage02_rex_clear[2]);
        PlayerPrefs.SetInt("RES2SC3", Gd.gd_stage02_rex_score[3]);
        PlayerPrefs.SetInt("RES2CL3", Gd.gd_stage02_rex_clear[3]);

        //　レイここから
        tPd = Pdb.GetPlayerDataLists()[1];
        // Same layout for list index 1, using prefix RA and the ray lists.
        PlayerPrefs.SetInt("RAAC", tPd.pd_active);
        PlayerPrefs.SetInt("RAHP", tPd.pd_hp_lv);
        PlayerPrefs.SetInt("RAPO", tPd.pd_power_lv);
        PlayerPrefs.SetInt("RAIN", tPd.pd_interval_lv);
        PlayerPrefs.SetInt("RASP", tPd.pd_speed_lv);
        PlayerPrefs.SetInt("RACO", tPd.pd_coin_lv);
        PlayerPrefs.SetInt("RAS1SC0", Gd.gd_stage01_ray_score[0]);
        PlayerPrefs.SetInt("RAS1CL0", Gd.gd_stage01_ray_clear[0]);
        PlayerPrefs.SetInt("RAS1SC1", Gd.gd_stage01_ray_score[1]);
        PlayerPrefs.SetInt("RAS1CL1", Gd.gd_stage01_ray_clear[1]);
        PlayerPrefs.SetInt("RAS1SC2", Gd.gd_stage01_ray_score[2]);
        PlayerPrefs.SetInt("RAS1CL2", Gd.gd_stage01_ray_clear[2]);
        PlayerPrefs.SetInt("RAS1SC3", Gd.gd_stage01_ray_score[3]);
        PlayerPrefs.SetInt("RAS1CL3", Gd.gd_stage01_ray_clear[3]);

        PlayerPrefs.SetInt("RAS2SC0", Gd.gd_stage02_ray_score[0]);
        PlayerPrefs.SetInt("RAS2CL0", Gd.gd_stage02_ray_clear[0]);
        PlayerPrefs.SetInt("RAS2SC1", Gd.gd_stage02_ray_score[1]);
        PlayerPrefs.SetInt("RAS2CL1", Gd.gd_stage02_ray_clear[1]);
        PlayerPrefs.SetInt("RAS2SC2", Gd.gd_stage02_ray_score[2]);
        PlayerPrefs.SetInt("RAS2CL2", Gd.gd_stage02_ray_clear[2]);
        PlayerPrefs.SetInt("RAS2SC3", Gd.gd_stage02_ray_score[3]);
        PlayerPrefs.SetInt("RAS2CL3", Gd.gd_stage02_ray_clear[3]);

        //　モナここから
        tPd = Pdb.GetPlayerDataLists()[2];
        // Same layout for list index 2, using prefix MO.
        PlayerPrefs.SetInt("MOAC", tPd.pd_active);
        PlayerPrefs.SetInt("MOHP", tPd.pd_hp_lv);
        PlayerPrefs.SetInt("MOPO", tPd.pd_power_lv);
        PlayerPrefs.SetInt("MOIN", tPd.pd_interval_lv);
        PlayerPrefs.SetInt("MOSP", tPd.pd_speed_lv);
        PlayerPrefs.SetInt("MOCO", tPd.pd_coin_lv);
        PlayerPrefs.SetInt("MOS1SC0", Gd.gd_stage01_mona_score[0]);
        PlayerPrefs.SetInt("MOS1CL0", Gd.gd_stage01_mona_clear[0]);
        PlayerPrefs.SetInt("MOS1SC1", Gd.gd_stage01_mona_score[1]);
        PlayerPrefs.SetInt("MOS1CL1", Gd.gd_stage01_mona_clear[1]);
        PlayerPrefs.SetInt("MOS1SC2", Gd.gd_stage01_mona_score[2]);
        PlayerPrefs.SetInt("MOS1CL2", Gd.gd_stage01_mona_clear[2]);
        PlayerPrefs.SetInt("MOS1SC3", Gd.gd_stage01_mona_score[3]);
        PlayerPrefs.SetInt("MOS1CL3", Gd.gd_stage01_mona_clear[3]);

        PlayerPrefs.SetInt("MOS2SC0", Gd.gd_stage02_mona_score[0]);
        PlayerPrefs.SetInt("MOS2CL0", Gd.gd_stage02_mona_clear[0]);
        PlayerPrefs.SetInt("MOS2SC1", Gd.gd_stage02_mona_score[1]);
        PlayerPrefs.SetInt("MOS2CL1", Gd.gd_stage02_mona_clear[1]);
        PlayerPrefs.SetInt("MOS2SC2", Gd.gd_stage02_mona_score[2]);
        PlayerPrefs.SetInt("MOS2CL2", Gd.gd_stage02_mona_clear[2]);
        PlayerPrefs.SetInt("MOS2SC3", Gd.gd_stage02_mona_score[3]);
        PlayerPrefs.SetInt("MOS2CL3", Gd.gd_stage02_mona_clear[3]);

        //　彩ちゃんここから
        tPd = Pdb.GetPlayerDataLists()[3];
        // Same layout for list index 3, using prefix IC.
        PlayerPrefs.SetInt("ICAC", tPd.pd_active);
        PlayerPrefs.SetInt("ICHP", tPd.pd_hp_lv);
        PlayerPrefs.SetInt("ICPO", tPd.pd_power_lv);
        PlayerPrefs.SetInt("ICIN", tPd.pd_interval_lv);
        PlayerPrefs.SetInt("ICSP", tPd.pd_speed_lv);
        PlayerPrefs.SetInt("ICCO", tPd.pd_coin_lv);
        PlayerPrefs.SetInt("ICS1SC0", Gd.gd_stage01_ichien_score[0]);
        PlayerPrefs.SetInt("ICS1CL0", Gd.gd_stage01_ichien_clear[0]);
        PlayerPrefs.SetInt("ICS1SC1", Gd.gd_stage01_ichien_score[1]);
        PlayerPrefs.SetInt("ICS1CL1", Gd.gd_stage01_ichien_clear[1]);
        PlayerPrefs.SetInt("ICS1SC2", Gd.gd_stage01_ichien_score[2]);
        PlayerPrefs.SetInt("ICS1CL2", Gd.gd_stage01_ichien_clear[2]);
        PlayerPrefs.SetInt("ICS1SC3", Gd.gd_stage01_ichien_score[3]);
        PlayerPrefs.SetInt("ICS1CL3", Gd.gd_stage01_ichien_clear[3]);

        PlayerPrefs.SetInt("ICS2SC0", Gd.gd_stage02_ichien_score[0]);
        PlayerPrefs.SetInt("ICS2CL0", Gd.gd_stage02_ichien_clear[0]);
        PlayerPrefs.SetInt("ICS2SC1", Gd.gd_stage02_ichien_score[1]);
        PlayerPrefs.SetInt("ICS2CL1", Gd.gd_stage02_ichien_clear[1]);
        PlayerPrefs.SetInt("ICS2SC2", Gd.gd_stage02_ichien_score[2]);
        PlayerPrefs.SetInt("ICS2CL2", Gd.gd_stage02_ichien_clear[2]);
        PlayerPrefs.SetInt("ICS2SC3", Gd.gd_stage02_ichien_score[3]);
        PlayerPrefs.SetInt("ICS2CL3", Gd.gd_stage02_ichien_clear[3]);

        // Flushes all the writes above to storage at once. Without this call they depend on
        // PlayerPrefs writing them at a normal application exit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reverses SaveData over the same keys, writing into Gd and the first four PlayerData entries
    /// in place. It leaves selections, run results and the difficulty correction list untouched,
    /// and flushes nothing. The second GetInt argument is returned for keys never saved, which sets
    /// the first-launch state.
    /// </summary>
    public static void LoadData(GeneralData Gd, PlayerDataBase Pdb)
    {
        // On a fresh install this flag reads 0, while BGM and sound effects default to 1, which
        // BombExplosion and BombMove treat as on.
        Gd.gd_how_to_flag = PlayerPrefs.GetInt("H2F", 0);

        Gd.gd_bgm_flag = PlayerPrefs.GetInt("BGMF", 1);
        Gd.gd_se_flag = PlayerPrefs.GetInt("SEF", 1);

        // Coins and both difficulty maxima start at 0.
        Gd.gd_now_coin = PlayerPrefs.GetInt("NC", 0);
        Gd.gd_stage01_difficulty_max = PlayerPrefs.GetInt("S1DM", 0);
        Gd.gd_stage02_difficulty_max = PlayerPrefs.GetInt("S2DM", 0);

        PlayerData tPd;

        tPd = Pdb.GetPlayerDataLists()[0];
        // Each level defaults to 1, not 0. Weapons use pd_power_lv to index pd_power_up, so a
        // fresh character deals pd_power + pd_power_up[1], and that list needs at least two
        // entries.
        tPd.pd_active = PlayerPrefs.GetInt("REAC", 1);
        tPd.pd_hp_lv = PlayerPrefs.GetInt("REHP", 1);
        tPd.pd_power_lv = PlayerPrefs.GetInt("REPO", 1);
        tPd.pd_interval_lv = PlayerPrefs.GetInt("REIN", 1);
        tPd.pd_speed_lv = PlayerPrefs.GetInt("RESP", 1);
        tPd.pd_coin_lv = PlayerPrefs.GetInt("RECO", 1);

        // Scores and clear values for every character and stage default to 0. As in SaveData, each
        // list needs four entries.
        Gd.gd_stage01_rex_score[0] = PlayerPrefs.GetInt("RES1SC0", 0);
        Gd.gd_stage01_rex_clear[0] = PlayerPrefs.GetInt("RES1CL0", 0);
        Gd.gd_stage01_rex_score[1] = PlayerPrefs.GetInt("RES1SC1", 0);
        Gd.gd_stage01_rex_clear[1] = PlayerPrefs.GetInt("RES1CL1", 0);
        Gd.gd_stage01_rex_score[2] = PlayerPrefs.GetInt("RES1SC2", 0);
        Gd.gd_stage01_rex_clear[2] = PlayerPrefs.GetInt("RES1CL2", 0);
        Gd.gd_stage01_rex_score[3] = PlayerPrefs.GetInt("RES1SC3", 0);
        Gd.gd_stage01_rex_clear[3] = PlayerPrefs.GetInt("RES1CL3", 0);

        Gd.gd_stage02_rex_score[0] = PlayerPrefs.GetInt("RES2SC0", 0);
        Gd.gd_stage02_rex_clear[0] = PlayerPrefs.GetInt("RES2CL0", 0);
        Gd.gd_stage02_rex_score[1] = PlayerPrefs.GetInt("RES2SC1", 0);
        Gd.gd_stage02_rex_clear[1] = PlayerPrefs.GetInt("RES2CL1", 0);
        Gd.gd_stage02_rex_score[2] = PlayerPrefs.GetInt("RES2SC2", 0);
        Gd.gd_stage02_rex_clear[2] = PlayerPrefs.GetInt("RES2CL2", 0);
        Gd.gd_stage02_rex_score[3] = PlayerPrefs.GetInt("RES2SC3", 0);
        Gd.gd_stage02_rex_clear[3] = PlayerPrefs.GetInt("RES2CL3", 0);

        //　レイここから
        tPd = Pdb.GetPlayerDataLists()[1];
        // Character 1 also defaults to active 1, like character 0.
        tPd.pd_active = PlayerPrefs.GetInt("RAAC", 1);
        tPd.pd_hp_lv = PlayerPrefs.GetInt("RAHP", 1);
        tPd.pd_power_lv = PlayerPrefs.GetInt("RAPO", 1);
        tPd.pd_interval_lv = PlayerPrefs.GetInt("RAIN", 1);
        tPd.pd_speed_lv = PlayerPrefs.GetInt("RASP", 1);
        tPd.pd_coin_lv = PlayerPrefs.GetInt("RACO", 1);
        Gd.gd_stage01_ray_score[0] = PlayerPrefs.GetInt("RAS1SC0", 0);
        Gd.gd_stage01_ray_clear[0] = PlayerPrefs.GetInt("RAS1CL0", 0);
        Gd.gd_stage01_ray_score[1] = PlayerPrefs.GetInt("RAS1SC1", 0);
        Gd.gd_stage01_ray_clear[1] = PlayerPrefs.GetInt("RAS1CL1", 0);
        Gd.gd_stage01_ray_score[2] = PlayerPrefs.GetInt("RAS1SC2", 0);
        Gd.gd_stage01_ray_clear[2] = PlayerPrefs.GetInt("RAS1CL2", 0);
        Gd.gd_stage01_ray_score[3] = PlayerPrefs.GetInt("RAS1SC3", 0);
        Gd.gd_stage01_ray_clear[3] = PlayerPrefs.GetInt("RAS1CL3", 0);

        Gd.gd_stage02_ray_score[0] = PlayerPrefs.GetInt("RAS2SC0", 0);
        Gd.gd_stage02_ray_clear[0] = PlayerPrefs.GetInt("RAS2CL0", 0);
        Gd.gd_stage02_ray_score[1] = PlayerPrefs.GetInt("RAS2SC1", 0);
        Gd.gd_stage02_ray_clear[1] = PlayerPrefs.GetInt("RAS2CL1", 0);
        Gd.gd_stage02_ray_score[2] = PlayerPrefs.GetInt("RAS2SC2", 0);
        Gd.gd_stage02_ray_clear[2] = PlayerPrefs.GetInt("RAS2CL2", 0);
        Gd.gd_stage02_ray_score[3] = PlayerPrefs.GetInt("RAS2SC3", 0);
        Gd.gd_stage02_ray_clear[3] = PlayerPrefs.GetInt("RAS2CL3", 0);

        //　モナここから
        tPd = Pdb.GetPlayerDataLists()[2];
        // Unlike characters 0 and 1, character 2 defaults to active 0 on a first launch.
        tPd.pd_active = PlayerPrefs.GetInt("MOAC", 0);
        tPd.pd_hp_lv = PlayerPrefs.GetInt("MOHP", 1);
        tPd.pd_power_lv = PlayerPrefs.GetInt("MOPO", 1);
        tPd.pd_interval_lv = PlayerPrefs.GetInt("MOIN", 1);
        tPd.pd_speed_lv = PlayerPrefs.GetInt("MOSP", 1);
        tPd.pd_coin_lv = PlayerPrefs.GetInt("MOCO", 1);
        Gd.gd_stage01_mona_score[0] = PlayerPrefs.GetInt("MOS1SC0", 0);
        Gd.gd_stage01_mona_clear[0] = PlayerPrefs.GetInt("MOS1CL0", 0);
        Gd.gd_stage01_mona_score[1] = PlayerPrefs.GetInt("MOS1SC1", 0);
        Gd.gd_stage01_mona_clear[1] = PlayerPrefs.GetInt("MOS1CL1", 0);
        Gd.gd_stage01_mona_score[2] = PlayerPrefs.GetInt("MOS1SC2", 0);
        Gd.gd_stage01_mona_clear[2] = PlayerPrefs.GetInt("MOS1CL2", 0);
        Gd.gd_stage01_mona_score[3] = PlayerPrefs.GetInt("MOS1SC3", 0);
        Gd.gd_stage01_mona_clear[3] = PlayerPrefs.GetInt("MOS1CL3", 0);

        Gd.gd_stage02_mona_score[0] = PlayerPrefs.GetInt("MOS2SC0", 0);
        Gd.gd_stage02_mona_clear[0] = PlayerPrefs.GetInt("MOS2CL0", 0);
        Gd.gd_stage02_mona_score[1] = PlayerPrefs.GetInt("MOS2SC1", 0);
        Gd.gd_stage02_mona_clear[1] = PlayerPrefs.GetInt("MOS2CL1", 0);
        Gd.gd_stage02_mona_score[2] = PlayerPrefs.GetInt("MOS2SC2", 0);
        Gd.gd_stage02_mona_clear[2] = PlayerPrefs.GetInt("MOS2CL2", 0);
        Gd.gd_stage02_mona_score[3] = PlayerPrefs.GetInt("MOS2SC3", 0);
        Gd.gd_stage02_mona_clear[3] = PlayerPrefs.GetInt("MOS2CL3", 0);

        //　彩ちゃんここから
        tPd = Pdb.GetPlayerDataLists()[3];
        // Character 3 uses prefix IC and, like character 2, defaults to active 0.
        tPd.pd_active = PlayerPrefs.GetInt("ICAC", 0);
        tPd.pd_hp_lv = PlayerPrefs.GetInt("ICHP", 1);
        tPd.pd_power_lv = PlayerPrefs.GetInt("ICPO", 1);
        tPd.pd_interval_lv = PlayerPrefs.GetInt("ICIN", 1);
        tPd.pd_speed_lv = PlayerPrefs.GetInt("ICSP", 1);
        tPd.pd_coin_lv = PlayerPrefs.GetInt("ICCO", 1);
        Gd.gd_stage01_ichien_score[0] = PlayerPrefs.GetInt("ICS1SC0", 0);
        Gd.gd_stage01_ichien_clear[0] = PlayerPrefs.GetInt("ICS1CL0", 0);
        Gd.gd_stage01_ichien_score[1] = PlayerPrefs.GetInt("ICS1SC1", 0);
        Gd.gd_stage01_ichien_clear[1] = PlayerPrefs.GetInt("ICS1CL1", 0);
        Gd.gd_stage01_ichien_score[2] = PlayerPrefs.GetInt("ICS1SC2", 0);
        Gd.gd_stage01_ichien_clear[2] = PlayerPrefs.GetInt("ICS1CL2", 0);
        Gd.gd_stage01_ichien_score[3] = PlayerPrefs.GetInt("ICS1SC3", 0);
        Gd.gd_stage01_ichien_clear[3] = PlayerPrefs.GetInt("ICS1CL3", 0);

        Gd.gd_stage02_ichien_score[0] = PlayerPrefs.GetInt("ICS2SC0", 0);
        Gd.gd_stage02_ichien_clear[0] = PlayerPrefs.GetInt("ICS2CL0", 0);
        Gd.gd_stage02_ichien_score[1] = PlayerPrefs.GetInt("ICS2SC1", 0);
        Gd.gd_stage02_ichien_clear[1] = PlayerPrefs.GetInt("ICS2CL1", 0);
        Gd.gd_stage02_ichien_score[2] = PlayerPrefs.GetInt("ICS2SC2", 0);
        Gd.gd_stage02_ichien_clear[2] = PlayerPrefs.GetInt("ICS2CL2", 0);
        Gd.gd_stage02_ichien_score[3] = PlayerPrefs.GetInt("ICS2SC3", 0);
        Gd.gd_stage02_ichien_clear[3] = PlayerPrefs.GetInt("ICS2CL3", 0);
    }

}
