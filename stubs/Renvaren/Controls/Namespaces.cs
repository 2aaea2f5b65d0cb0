// Stand-in for the Renvaren toolkit (outside code): the namespaces that the project's code only imports.
// A namespace of another assembly exists for the compiler only if it holds a public type.

namespace Renvaren.Controls.SmartGrid
{
    public sealed class SmartGridNamespace
    {
        private SmartGridNamespace() { }
    }
}

namespace Renvaren.Controls.AdvancedTree
{
    public sealed class AdvancedTreeNamespace
    {
        private AdvancedTreeNamespace() { }
    }
}

namespace Renvaren.Controls.DetailView
{
    public sealed class DetailViewNamespace
    {
        private DetailViewNamespace() { }
    }
}

namespace Renvaren.Controls.DetailView.DetailViewInternal
{
}

namespace Renvaren.DetailView
{
    public sealed class DetailViewNamespace
    {
        private DetailViewNamespace() { }
    }
}
