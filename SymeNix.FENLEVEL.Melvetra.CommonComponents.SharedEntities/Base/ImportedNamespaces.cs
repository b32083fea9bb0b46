// Namespaces the entity files import but take no type from in this assembly: declared here so
// that the imports resolve.
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.CustomExceptions { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Mapping { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Interfaces { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utils { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Extensions { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Common { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Base { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.UtentiV2 { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Logs { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prestazioni { }
