/*
 * Plain data holder for one database field: its table and field name, a type string, an optional
 * size, a not-null flag, a value and the Criptato flag. The request classes below carry it.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class DbField
    {
        #region Constructor
        /// <summary>
        /// Costruttore
        /// </summary>
        public DbField() {
        }
        #endregion

        #region Properties

        public string TableName { get; set; }

        public string FieldName { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Nullable, so null means no size was given, which differs from zero.
        /// </summary>
        public int? Size { get; set; }

        public bool IsNotNull { get; set; }

        public Object Value { get; set; }

        public bool Criptato { get; set; }
        #endregion
    }
}
