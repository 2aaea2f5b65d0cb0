// Namespaces that Form1010.cs imports but whose types it never uses.
namespace name_spacewin32
{
}

namespace Herbots.ComponentModel
{
}
