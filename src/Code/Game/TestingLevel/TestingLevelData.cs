/*
 * Serializable testing-level data holding the player spawn point transform.
 */
using System;
using UnityEngine;

namespace Code.Game.TestingLevel
{
    [Serializable]
    public struct TestingLevelData
    {
        public Transform playerSpawnPoint;
    }
}
