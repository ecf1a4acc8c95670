// Namespaces the first commit's files import (using directives) but use no type from: the
// imported libraries are not part of the code, and nothing the code calls lives there. They are
// declared here, empty, so those using directives resolve.
namespace Wellazo.ORM { }
namespace Wellazo.Serializer { }
namespace Wellazo.Base.Eventing { }
namespace Wellazo.Windows.UI { }
namespace Wellazo.Windows.SDKs { }
namespace Wellazo.Windows.Natives { }
namespace Wellazo.Windows.Messages { }
