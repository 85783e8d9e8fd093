/*
 * A small modal dialog lets the user change the array index inside an element's parameter string.
 * The constructor splits the parameter at its first '[' and first ']' into a name label and an
 * editable index. Each edit re-checks the text to enable or disable OK, and OK rewrites the
 * element in place. Static helpers do the same bracket work for callers that have no dialog, such
 * as removing or reading an index from a name.
 */
using System;
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
    internal partial class ArrayIndexDialog : Form
    {
        public ArrayIndexDialog(IMostDropObject item)
        {
            // Any drop object that is not this element type leaves mItem null, so both the label
            // and the text box come out empty.
            mItem = item as MostDropObjectFCatElem;
            // The controls exist only after this call, so the label and text box can be filled
            // only from here on.
            InitializeComponent();
            mLabelArrayName.Text = ArrayName;
            mTextBoxIndex.Text = ArrayIndex;
        }

        private string ArrayName
        {
            get
            {
                if (mItem == null || string.IsNullOrEmpty(mItem.Param))
                {
                    return string.Empty;
                }
                // Only the first '[' and the first ']' count, so any later bracket pairs stay part
                // of the text.
                int openingBracketIndex = mItem.Param.IndexOf('[');
                int closingBracketIndex = mItem.Param.IndexOf(']');
                if (openingBracketIndex < 0 || closingBracketIndex < 0 || openingBracketIndex >= closingBracketIndex)
                {
                    return string.Empty;
                }
                // For the parameter "Foo[3].Bar" the label reads "Foo [ ]:".
                return mItem.Param.Substring(0, openingBracketIndex) + " [ ]:";
            }
        }

        private string ArrayIndex
        {
            get
            {
                if (mItem == null || string.IsNullOrEmpty(mItem.Param))
                {
                    return string.Empty;
                }
                int openingBracketIndex = mItem.Param.IndexOf('[');
                int closingBracketIndex = mItem.Param.IndexOf(']');
                if (openingBracketIndex < 0 || closingBracketIndex < 0 || openingBracketIndex >= closingBracketIndex)
                {
                    return string.Empty;
                }
                // This takes the text strictly between the brackets, so "Foo[3].Bar" gives "3".
                return mItem.Param.Substring(openingBracketIndex + 1, closingBracketIndex - openingBracketIndex - 1);
            }
        }

        private bool CheckArrayIndex()
        {
            uint arrayIndex;
            return Utils.TryParseArrayIndex(mTextBoxIndex.Text, out arrayIndex);
        }

        private void SetArrayIndex()
        {
            if (!CheckArrayIndex())
            {
                return;
            }
            // Parsing happens only after CheckArrayIndex has accepted the same text.
            uint arrayIndex = uint.Parse(mTextBoxIndex.Text);
            SetArrayIndex(mItem, arrayIndex);
        }

        private void TextBoxIndex_TextChanged(object sender, EventArgs e)
        {
            // Runs on each edit, so OK is enabled only while the current text is accepted as an
            // index.
            mButtonOK.Enabled = CheckArrayIndex();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            SetArrayIndex();
            DialogResult = DialogResult.OK;
            Close();
        }

        public static void SetArrayIndex(MostDropObjectFCatElem item, uint arrayIndex)
        {
            // An index of 0 leaves the element unchanged.
            if (arrayIndex == 0U || item == null || string.IsNullOrEmpty(item.Param))
            {
                return;
            }
            int openingBracketIndex = item.Param.IndexOf('[');
            int closingBracketIndex = item.Param.IndexOf(']');
            if (openingBracketIndex < 0 || closingBracketIndex < 0 || openingBracketIndex >= closingBracketIndex)
            {
                return;
            }
            // For "Foo[3].Bar" and index 7, this joins "Foo[" + "7" + "].Bar" into "Foo[7].Bar".
            string param = item.Param.Substring(0, openingBracketIndex + 1) + arrayIndex + item.Param.Substring(closingBracketIndex);
            item.Param = param;
            item.Name = param;
            // The same new string goes into the parameter, the name and the symbol's signal name,
            // so the three stay equal.
            item.SymbolSelectionItem.SignalName = param;
        }

        public static string GetNameWithoutArrayIndex(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            // For "A[3].B[12]", splitting on '[' gives "A", "3].B" and "12]"; each part after the
            // first has the text before its ']' cut off, and joining gives "A[].B[]".
            string[] parts = name.Split(new char[]
            {
                    '['
            });
            for (int i = 1; i < parts.Length; i++)
            {
                int closingBracketIndex = parts[i].IndexOf(']');
                if (closingBracketIndex < 0)
                {
                    // If any '[' has no ']' after it, the name is returned unchanged instead of
                    // being partly stripped.
                    return name;
                }
                parts[i] = parts[i].Substring(closingBracketIndex);
            }
            return string.Join("[", parts);
        }

        public static uint GetArrayIndexFromName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                // 1 is the fallback index for an empty name, an unclosed bracket, or a name in
                // which no bracket text is accepted.
                return 1U;
            }
            string[] parts = name.Split(new char[]
            {
                    '['
            });
            for (int i = 1; i < parts.Length; i++)
            {
                int closingBracketIndex = parts[i].IndexOf(']');
                if (closingBracketIndex < 0)
                {
                    return 1U;
                }
                uint result = 1U;
                // If the text in this bracket pair is not accepted, the loop moves on to the next
                // pair, so the first pair that parses wins.
                if (Utils.TryParseArrayIndex(parts[i].Substring(0, closingBracketIndex), out result))
                {
                    return result;
                }
            }
            return 1U;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MostDropObjectFCatElem mItem;
    }
}
