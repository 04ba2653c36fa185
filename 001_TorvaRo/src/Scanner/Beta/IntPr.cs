/*
 * Declares IntPr, an internal class with no members or behavior.
 */
namespace TorvaRo.Scanner.Beta
{
  class IntPr
  {
  }
}
