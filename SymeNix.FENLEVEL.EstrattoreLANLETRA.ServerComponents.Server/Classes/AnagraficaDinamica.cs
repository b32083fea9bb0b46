/*
 * Adds to the shared patient base type a slot for AnagraficaCampiExtra and name-based access to
 * any public property of the concrete subclass. GetValue and SetValue both look the property up
 * case-insensitively in a reflection list built once per instance. HasValue builds on GetValue to
 * test for a non-empty value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public abstract class AnagraficaDinamica : AnagraficaBase
    {
        //Campi Extra anagratica paziente
        private AnagraficaCampiExtra m_CampiExtra;        

        /// <summary>
        /// Public properties of the runtime type. Whichever of GetValue or SetValue runs first
        /// fills this list, and later calls reuse it.
        /// </summary>
        private List<PropertyInfo> m_Properties;

        public AnagraficaCampiExtra CampiExtra { get => m_CampiExtra; set => m_CampiExtra = value; }

        public T GetValue<T>(string PropertyName)
        {
            if (m_Properties == null)
                m_Properties = this.GetType().GetProperties().ToList();

            // Names are compared after ToLower, so "campiextra" finds CampiExtra. A null
            // PropertyName throws here.
            var myCurrentProperty = m_Properties.FirstOrDefault(p => p.Name.ToLower() == PropertyName.ToLower());

            if (myCurrentProperty == null)
                throw new Exception("La proprietà non è stata trovata " + PropertyName);

            var myReturnValue = myCurrentProperty.GetValue(this, null);

            try
            {
                // This is an unboxing cast, so the type must match exactly. An int property read
                // with GetValue<long> fails and is rethrown with both type names.
                return (T)myReturnValue;
            }
            catch(InvalidCastException)
            {
                throw new Exception(string.Format("Errore di conversione per la proprietà {0}. Tipo proprietà: {1}, Tipo richiesto: {2}",
                    PropertyName, myCurrentProperty.PropertyType.Name, typeof (T).Name));
            }
        }

        public void SetValue<T>(string PropertyName, T PropertyValue)
        {
            if (m_Properties == null)
                m_Properties = this.GetType().GetProperties().ToList();

            var myCurrentProperty = m_Properties.FirstOrDefault(p => p.Name.ToLower() == PropertyName.ToLower());
            if (myCurrentProperty == null)
                throw new Exception("La proprietà non è stata trovata " + PropertyName);

            try
            {
                myCurrentProperty.SetValue(this, PropertyValue, null);
            }
            catch(InvalidCastException)
            {
                throw new Exception(string.Format("Errore di conversione per la proprietà {0}. Tipo proprietà: {1}, Tipo richiesto: {2}",
                    PropertyName, myCurrentProperty.PropertyType.Name, typeof(T).Name));
            }
        }

        public bool HasValue(string PropertyName)
        {
            object myPropertyValue = this.GetValue<object>(PropertyName);
            // Null and a blank string count as no value. Zero and false still count as values
            // because their text is not empty.
            if(myPropertyValue != null && !string.IsNullOrEmpty(myPropertyValue.ToString()))
            {
                return true;
            }

            return false;
        }

        public bool IsCodCartUpdateUpdate { get; set; }
    }
}
