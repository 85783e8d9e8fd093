/*
 * Lets a component pass a numeric help identifier to a help display.
 */
namespace Vector.MOST.FCatExplorer
{
  public interface IHelpHandler
  {
    void ShowHelp(uint helpId);
  }
}
