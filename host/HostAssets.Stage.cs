// The host's asset table for this part of the game (see HostAssets.cs).
public static partial class HostAssets
{
    static partial void RegisterStage()
    {
        // The story stages DHChapterN_M: the HUD, the way points, the enemy lines and the dungeon root,
        // which builds the chapter's pool (the hero), the player controller and the sound manager
        // from the scene name. Stage 9 of each chapter is its boss map: BWStageBossManager puts the
        // game in STAGE_BOSS mode (the boss talk, the chapter clear check).
        for (int chapter = 1; chapter <= 10; chapter++)
            for (int stage = 1; stage <= 9; stage++)
            {
                if (stage == 9)
                    Scene("DHChapter" + chapter + "_" + stage, "BWStageBossManager", "DHUIManager", "WayPointManager", "DHEnemyPosManager", "DHDungueonManager");
                else
                    Scene("DHChapter" + chapter + "_" + stage, "DHUIManager", "WayPointManager", "DHEnemyPosManager", "DHDungueonManager");
            }

        // The battle HUD: each skill button carries its message (icon, highlight, cover, grey icon).
        Companion("DHUIManager", "DHInGameLoadText", "BWMissionLoadText", "Share");
        foreach (string button in new[] { "m_Attack_Basic", "m_Attack_LandTremor", "m_Attack_Whilwing", "m_Attack_shield", "m_PowerMoveUp_BTN", "m_CountAttack", "m_FuriousAttack" })
            PlaceholderComponent("BWUIManagerBase." + button, "DHUIButtonMessage", "UnityEngine.BoxCollider");
        PlaceholderComponent("BWUIManagerBase.m_Joystic", "BWJoystics");
        // the rage gauge (a touch on it when full) and the auto-attack button, shown where auto attack is offered
        HudButton("DHUIManager.m_BackGroundTrans", eID.UNLIMITED_MODE_START);
        HudButton("BWUIManagerBase.m_AutoAttackBtn", eID.AUTO_ATTACK);
        // the revive offer
        for (int chapter = 1; chapter <= 10; chapter++)
            for (int stage = 1; stage <= 9; stage++)
                HudButtons("DHChapter" + chapter + "_" + stage, eID.REVIVAL_PLAYER_INGAME);
        PlaceholderComponent("BWUIManagerBase.m_PauseMenu", "DHPausePopUp");
        PlaceholderComponent("DHUIManager.m_PointEffect", "PNGNumEffect");
        // The boss maps' talk screen.
        PlaceholderComponent("DHUIManager.m_objTalkManager", "DHInGameTalkCH1_6_Manager");
        ArrayLength("DHButtoneBase.m_objMessage", 4);
        PlaceholderComponent("DHButtoneBase.m_objMessage", "UISprite");
    }
}
