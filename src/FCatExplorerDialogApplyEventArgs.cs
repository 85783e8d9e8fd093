using System;
using System.Collections.Generic;

namespace Vector.MOST.FCatExplorer
{
    #region Event classes
    /// <summary>
    /// Note: We need to use <see cref="EventArgs"/> insteadof <see cref="System.ComponentModel.CancelEventArgs"/>
    /// because the Extension also owns <see cref="System.ComponentModel.CancelEventArgs"/> and CANalyzer would call
    /// the wrong Event handler for "DialogWillClose" because of overwriting methods are "ambiguous"
    /// </summary>
    public class FCatExplorerDialogApplyEventArgs : EventArgs
    {
        /// <summary>
        /// Never null; a null list passed in becomes an empty one.
        /// </summary>
        public IList<IMostDropObject> Items { get; private set; }
        public bool Finished { get; private set; }

        /// <summary>
        /// Carries the dropped items and whether the dialog has finished.
        /// </summary>
        public FCatExplorerDialogApplyEventArgs(IList<IMostDropObject> items, bool finished)
        {
            Items = items ?? new List<IMostDropObject>();
            Finished = finished;
        }

    }
    #endregion
}
