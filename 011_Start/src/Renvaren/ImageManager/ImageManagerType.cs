/*
 * Public enum with three kinds, from ResX at zero to Content at two.
 */
namespace Renvaren.ImageManager
{
  public enum ImageManagerType
  {
    ResX = 0,
    Embedded = 1,
    Content = 2,
  }
}
