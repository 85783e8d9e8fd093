// Stand-in for the common forms library's search box (Vector.Common.Forms): the library cannot be
// had, so this is a small working control written from its callers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
  /// <summary>
  /// A text box with a drop-down history of the last searched words. Enter or a word picked from
  /// the history applies the text as the current filter; clearing the text applies the empty one.
  /// </summary>
  public class SearchControl : UserControl
  {
    private readonly ComboBox mComboBox = new ComboBox { Dock = DockStyle.Fill };
    private List<string> mSearchWords = new List<string>();

    public SearchControl()
    {
      CurrentFilter = new TextFilter(string.Empty);
      Height = mComboBox.Height;
      Controls.Add(mComboBox);
      mComboBox.KeyDown += ComboBox_KeyDown;
      mComboBox.SelectionChangeCommitted += (s, e) => BeginInvoke(new Action(ApplyFilter));
      mComboBox.TextChanged += (s, e) => { if (mComboBox.Text.Length == 0) ApplyFilter(); };
    }

    public event EventHandler OnFilterChanged;

    public IFilter CurrentFilter { get; private set; }

    /// <summary>The most words kept in the history.</summary>
    public int MaxNumberOfEntries { get; set; } = 10;

    /// <summary>The history, newest first; null means an empty one.</summary>
    public List<string> SearchWords
    {
      get { return mSearchWords; }
      set
      {
        mSearchWords = value ?? new List<string>();
        mComboBox.Items.Clear();
        mComboBox.Items.AddRange(mSearchWords.ToArray());
      }
    }

    public override string Text
    {
      get { return mComboBox.Text; }
      set { mComboBox.Text = value; }
    }

    private void ComboBox_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        ApplyFilter();
        e.Handled = true;
        e.SuppressKeyPress = true;
      }
    }

    private void ApplyFilter()
    {
      string text = mComboBox.Text;
      if (text.Length > 0)
      {
        mSearchWords.Remove(text);
        mSearchWords.Insert(0, text);
        if (mSearchWords.Count > MaxNumberOfEntries)
        {
          mSearchWords.RemoveRange(MaxNumberOfEntries, mSearchWords.Count - MaxNumberOfEntries);
        }
        SearchWords = mSearchWords;
        mComboBox.Text = text;
      }
      CurrentFilter = new TextFilter(text);
      if (OnFilterChanged != null)
      {
        OnFilterChanged(this, EventArgs.Empty);
      }
    }
  }
}
