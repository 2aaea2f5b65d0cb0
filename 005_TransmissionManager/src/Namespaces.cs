// Namespaces the code imports without using any of their types.
namespace AssemblyInfo
{
}

namespace TelviLio.Data
{
}
