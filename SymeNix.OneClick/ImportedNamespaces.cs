// Namespaces the OneClick files import but take no type from in this program: declared here so
// that the imports resolve.
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Dao { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utils { }
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Log_Parameters { }
namespace SymeNix.FENLEVEL.Melvetra.Plugins.CommonObjects { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.ConnectionObjects { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Login.BaseClasses { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Log { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.ClassiUtenti { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MainMenu { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.DataBase.ServerComponent { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.DocumentObj { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.DocChangedEditing { }
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Pagination { }
