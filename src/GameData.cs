using UnityEngine;

namespace Velrotra_blockout
{
    public class GameData
    {
        public static GameData instance;

        public int tipRemain;
        public Main main;

        public static GameData getInstance()
        {
            if (instance == null)
            {
                instance = new GameData();
                // Hints earned are saved under "tipRemain", so they survive a restart.
                instance.tipRemain = PlayerPrefs.GetInt("tipRemain");
            }
            return instance;
        }
    }
}
