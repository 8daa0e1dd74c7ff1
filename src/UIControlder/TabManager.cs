using System;
using UnityEngine;
using UnityEngine.UI;

namespace UIControlder
{
    /// <summary>
    /// Tabs as the toggles of one group; a tab's callback runs when it turns on.
    /// </summary>
    public class TabManager : MonoBehaviour
    {
        [SerializeField] private Toggle[] _tabs;

        public void SetCallBack(int index, Action callBack)
        {
            _tabs[index].onValueChanged.AddListener(isOn =>
            {
                if (isOn) callBack();
            });
        }

        /// <summary>
        /// Turns the tab on as a click would, so its callback runs.
        /// </summary>
        public void SetTabActive(int index)
        {
            _tabs[index].isOn = true;
        }
    }
}
