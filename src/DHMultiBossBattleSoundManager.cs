/*
 * Sound manager for multi-boss battles that adds nothing to DHSoundBase.
 */
using UnityEngine;
using DungeonDLL;

public class DHMultiBossBattleSoundManager : DHSoundBase
{
}
