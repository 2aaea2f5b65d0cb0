/*
 * Internal enum with two mapping modes: Default is zero, Content is one.
 */
namespace Renvaren.ImageManager
{
  internal enum ImageManagerMappingType
  {
    Default = 0,
    Content = 1,
  }
}
