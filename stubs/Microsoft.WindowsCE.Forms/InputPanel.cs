// Stand-in for Microsoft.WindowsCE.Forms.InputPanel (Compact Framework only): the soft input panel.
// The desktop has no soft keyboard, so the panel keeps its state and offers two input methods.
using System.Collections.Generic;

namespace Microsoft.WindowsCE.Forms
{
    public class InputMethod
    {
        private string pName;

        internal InputMethod(string name)
        {
            pName = name;
        }

        public string Name
        {
            get { return pName; }
        }
    }

    public class InputMethodCollection
    {
        private List<InputMethod> pMethods = new List<InputMethod>();

        internal InputMethodCollection(params string[] names)
        {
            foreach (string name in names)
                pMethods.Add(new InputMethod(name));
        }

        public int Count
        {
            get { return pMethods.Count; }
        }

        public InputMethod this[int index]
        {
            get { return pMethods[index]; }
        }
    }

    public class InputPanel
    {
        private static readonly InputMethodCollection pInputMethods = new InputMethodCollection("Keyboard", "Large Keyboard");
        private static InputMethod pCurrent = pInputMethods[0];
        private static bool pEnabled;

        public InputMethodCollection InputMethods
        {
            get { return pInputMethods; }
        }

        public InputMethod CurrentInputMethod
        {
            get { return pCurrent; }
            set { pCurrent = value; }
        }

        /// <summary>
        /// Setting Enabled only stores a static flag shared by all instances; the Compact Framework
        /// InputPanel shows or hides the soft input panel instead.
        /// </summary>
        public bool Enabled
        {
            get { return pEnabled; }
            set { pEnabled = value; }
        }
    }
}
