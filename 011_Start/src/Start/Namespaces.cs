// Namespaces the files import with "using" but whose types are no longer part of Start.
namespace Release_Manager
{
}

namespace Start.GUI.Utilities
{
}
