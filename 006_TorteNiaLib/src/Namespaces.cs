// Namespaces that the files import but that hold none of the types they use.
namespace Galbevex.Services.Components.ModulesHandlers { }
namespace Galbevex.CSEngine { }
namespace Galbevex.Visual.ItemsList { }
namespace Galbevex.Diagnostics.Logger { }
namespace Galbevex.Diagnostics.Exceptions { }
namespace Galbevex.DBInteraction { }
namespace ExceptionLog { }
namespace RmtComp { }
namespace SYMENIARmtComp { }
