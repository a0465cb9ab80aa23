// Stand-in for TextMesh Pro, which no registry serves: only the members that the scripts, the
// start and the tests call.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour { public string text = ""; }
    public class TMP_InputField : MonoBehaviour { public string text = ""; }

    public class TMP_Dropdown : MonoBehaviour
    {
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        int selected;

        // Picking an item, as the user does, fires onValueChanged with its index.
        public int value { get => selected; set { selected = value; onValueChanged.Invoke(value); } }

        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
    }
}
