/*
 * Request payload with a Token fixed by the constructor, plus a ListaIdAna and a
 * FiltriDocumentiDaFirmare filter that stay null until assigned.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DocumentiIntegrBase;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestDocumentiIntegrBase
    {
        public string Token { get; private set; }
        public List<int> ListaIdAna { get; set; }
        public FiltriDocumentiDaFirmare FiltriDocumentiDaFirmare { get; set; }

        public WebAPIRequestDocumentiIntegrBase(string token) 
        { 
            Token = token;
        }
    }
}
