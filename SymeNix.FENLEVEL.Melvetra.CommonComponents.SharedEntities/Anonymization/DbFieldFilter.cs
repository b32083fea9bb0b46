/*
 * Describes one filter on a field: the TipoCondizione to apply and the values to compare against.
 * WebAPIRequestAggiornaDati carries a list of these next to the field it updates.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class DbFieldFilter
    {
        #region Constructor
        /// <summary>
        /// Costruttore
        /// </summary>
        public DbFieldFilter() {
        }
        #endregion

        #region Properties

        public string FieldName { get; set; }

        public string Type { get; set; }

        public int? Size { get; set; }

        public TipoCondizione TipoCondizione { get; set; }

        /// <summary>
        /// Nothing here checks that the number of values suits TipoCondizione. No constructor sets
        /// this list, so it stays null until it is assigned.
        /// </summary>
        public List<Object> Values { get; set; }

        public bool Criptato { get; set; }
        #endregion
    }
}
