/*
 * Immutable descriptor: an enum id plus a name and description, set once in the constructor and
 * read-only afterwards.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class DataQuality
    {
        public DataQualityEnum Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        public DataQuality(DataQualityEnum id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }
    }
}
