/*
 * Describes the data behind an explorer tree node: its hierarchy links, display text and icons,
 * visibility and enabled state, and an ordering index whose changes are announced through
 * SortOrderChanged.
 */
#region Using Directives

using System;
using System.Collections;

#endregion

namespace Vector.MOST.FCatExplorer
{
  #region SortOrderChangedHandler Delegate

  internal delegate void SortOrderChangedHandler();

  #endregion

  internal interface ITreeNodeTag
  {
    bool HasChildren { get; }

    IEnumerator Children { get; }

    ITreeNodeTag Parent { get; }

    bool IsExpanded { get; set; }

    string Name { get; }

    string Description { get; }

    bool IsVisible { get; }

    bool IsEnabled { get; }

    int ImageIndex { get; }

    int SelectedImageIndex { get; }

    int InsertionIndex { get; }

    event SortOrderChangedHandler SortOrderChanged;
  }
}
