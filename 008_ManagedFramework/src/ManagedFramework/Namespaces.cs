// Namespaces the framework's files import; their content is not part of this build.
namespace ManagedFramework.Communication { }
namespace ManagedFramework.Sys { }
namespace ManagedFramework.ErrorSystem { }
namespace ManagedFramework.Store { }
namespace ManagedFramework.Messages.Events { }
namespace ManagedFramework.Td { }
