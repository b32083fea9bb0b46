/*
 * Holds one day's set of twelve nullable short slots, Pasto0 to Pasto11, for the patient in IdAna
 * on Data. Null marks an empty slot and is distinct from a stored 0.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class AutoControlloOrarioPasti
    {
        private int m_IdAna;
        private DateTime m_Data;
        private short? m_Pasto0;
        private short? m_Pasto1;
        private short? m_Pasto2;
        private short? m_Pasto3;
        private short? m_Pasto4;
        private short? m_Pasto5;
        private short? m_Pasto6;
        private short? m_Pasto7;
        private short? m_Pasto8;
        private short? m_Pasto9;
        /// <summary>
        /// Pasto11 is declared before Pasto10 in both fields and properties, so code that walks
        /// properties by reflection should match them by name, not position.
        /// </summary>
        private short? m_Pasto11;
        private short? m_Pasto10;

        /// <summary>
        /// Sets nothing, so after construction every slot is null, IdAna is 0 and Data is
        /// DateTime.MinValue until assigned.
        /// </summary>
        public AutoControlloOrarioPasti()
        {
            
        }

        public int IdAna { get => m_IdAna; set => m_IdAna = value; }
        public DateTime Data { get => m_Data; set => m_Data = value; }
        public short? Pasto0 { get => m_Pasto0; set => m_Pasto0 = value; }
        public short? Pasto1 { get => m_Pasto1; set => m_Pasto1 = value; }
        public short? Pasto2 { get => m_Pasto2; set => m_Pasto2 = value; }
        public short? Pasto3 { get => m_Pasto3; set => m_Pasto3 = value; }
        public short? Pasto4 { get => m_Pasto4; set => m_Pasto4 = value; }
        public short? Pasto5 { get => m_Pasto5; set => m_Pasto5 = value; }
        public short? Pasto6 { get => m_Pasto6; set => m_Pasto6 = value; }
        public short? Pasto7 { get => m_Pasto7; set => m_Pasto7 = value; }
        public short? Pasto8 { get => m_Pasto8; set => m_Pasto8 = value; }
        public short? Pasto9 { get => m_Pasto9; set => m_Pasto9 = value; }
        public short? Pasto11 { get => m_Pasto11; set => m_Pasto11 = value; }
        public short? Pasto10 { get => m_Pasto10; set => m_Pasto10 = value; }
    }
}
