/*
 * Lets an object fill a supplied ContextMenuStrip, returning a flag.
 */
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
  internal interface IContextMenuProvider
  {
    bool CreateMenu(ContextMenuStrip menuStrip);
  }
}
