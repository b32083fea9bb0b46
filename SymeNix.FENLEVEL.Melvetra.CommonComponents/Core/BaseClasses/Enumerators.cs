namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses
{
    public static class Enumerators
    {
        /// <summary>
        /// Procedures (IdPo of ProcedureOperative) that the permission rules name. Their ids are not
        /// in the project: these are placeholders to be replaced with the catalogue's.
        /// </summary>
        public enum ProceduraOperativa
        {
            GESTIONEUTENTI = 9901,
            MODELLOGENERALEPAZIENTE = 9902,
            VACCINDIVERSO = 9903
        }
    }
}
