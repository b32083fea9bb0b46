/*
 * Bundles the inputs of one print as plain auto-properties with no change notification: a
 * DensitometriaOssea record, SchedePrestazioniCodifica lists grouped under string keys, users,
 * cost centres and an age.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSGeneriche;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
	public class StampaDensOsseaDati
	{
		public DensitometriaOssea Densitometria { get; set; }

		public Dictionary<string, List<SchedePrestazioniCodifica>> Codifiche { get; set; }

		public List<UtenteLogin> Utenti { get; set; }

		public List<CentroCosto> CentriCosto { get; set; }

		/// <summary>
		/// Nullable, so a missing age stays null instead of 0.
		/// </summary>
		public int? EtaPaziente { get; set; }
	}
}
