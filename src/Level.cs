/*
 * Plain data holder pairing an ID with an array of LevelZone entries.
 */
using UnityEngine;

public class Level
{
    public int ID;
    public LevelZone[] Enemies;
}
