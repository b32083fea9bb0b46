/*
 * Holds one measured value with its date and time kept in two separate DateTime fields, plus an
 * IdDato stored as a double. Nothing here combines Data and Time.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class AutocontrolloDato
    {
        private DateTime m_Data;
        private DateTime m_Time;
        private double m_Valore;
        private double m_IdDato;

        public DateTime Data { get => m_Data; set => m_Data = value; }
        public DateTime Time { get => m_Time; set => m_Time = value; }
        public double Valore { get => m_Valore; set => m_Valore = value; }
        public double IdDato { get => m_IdDato; set => m_IdDato = value; }
    }
}
