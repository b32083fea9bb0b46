/*
 * Pairs a date with an integer diabetes type code. Both fields are non-nullable, so unset values
 * read as DateTime.MinValue and 0.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class AnamnesiDiabetologica
    {
        private DateTime m_Data;
        private int m_TipoDiabete;

        public DateTime Data { get => m_Data; set => m_Data = value; }
        public int TipoDiabete { get => m_TipoDiabete; set => m_TipoDiabete = value; }
    }
}
