/*
 * Registers the component with the GameData singleton on Start, then writes the stored hint count
 * into tipText.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Velrotra_blockout
{
    public class Main : MonoBehaviour
    {
        public Text tipText;

        void Start()
        {
            GameData.getInstance().main = this;
            refreshView();
        }

        public void refreshView()
        {
            tipText.text = GameData.getInstance().tipRemain.ToString();
        }
    }
}
