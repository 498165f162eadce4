// Namespaces that MainForm names in using directives and that hold nothing this program uses.

namespace IPDiscovery.Binary { }
namespace IPDiscovery.Common_Classes { }
namespace Ipc_0150 { }
namespace DcePlc { }
namespace DcePg { }
namespace Rc { }
