/*
 * Holds one histology record as bindable properties: keys, procedure flags, nullable coded
 * findings, counts and diameters, marker and TNM fields, free text, and thyroid lobe measurements.
 * Each setter stores its backing field and then calls OnPropertyChanged with the property's name.
 * The three diameters of each lobe feed a chain. A diameter setter recomputes that lobe's volume
 * through the volume property, and that setter recomputes VolumeTotale, so every diameter
 * assignment raises three notifications. A null anywhere in the chain clears the derived values
 * rather than leaving old ones.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
	/// <summary>
	/// OnPropertyChanged comes from BaseModel. No setter compares the old and new values, so
	/// assigning an unchanged value still notifies and, for a diameter, still reruns the volume
	/// calculation.
	/// </summary>
	public class ECIstologico : BaseModel
	{
		#region Properties

		/// <summary>
		/// These are plain int keys with no nullable form, so an unassigned record reports 0 for
		/// both.
		/// </summary>
		public int IdSPD
		{
			get { return m_IdSPD; }
			set { m_IdSPD = value; OnPropertyChanged("IdSPD"); }
		}

		public int IdAna
		{
			get { return m_IdAna; }
			set { m_IdAna = value; OnPropertyChanged("IdAna"); }
		}

		/// <summary>
		/// The procedure flags are independent booleans that default to false. Nothing here ties
		/// them to each other, so any combination, including none, can be stored.
		/// </summary>
		public bool Biopsia
		{
			get { return m_Biopsia; }
			set { m_Biopsia = value; OnPropertyChanged("Biopsia"); }
		}
		public bool TiroidVIdx
		{
			get { return m_TiroidVIdx; }
			set { m_TiroidVIdx = value; OnPropertyChanged("TiroidVIdx"); }
		}
		public bool LinfoadenecDx
		{
			get { return m_LinfoadenecDx; }
			set { m_LinfoadenecDx = value; OnPropertyChanged("LinfoadenecDx"); }
		}
		public bool TiroideLinfoadDx
		{
			get { return m_TiroideLinfoadDx; }
			set { m_TiroideLinfoadDx = value; OnPropertyChanged("TiroideLinfoadDx"); }
		}
		public bool TiroidectomiaTotale
		{
			get { return m_TiroidectomiaTotale; }
			set { m_TiroidectomiaTotale = value; OnPropertyChanged("TiroidectomiaTotale"); }
		}
		public bool TiroidVIsx
		{
			get { return m_TiroidVIsx; }
			set { m_TiroidVIsx = value; OnPropertyChanged("TiroidVIsx"); }
		}
		public bool LinfoadenecSx
		{
			get { return m_LinfoadenecSx; }
			set { m_LinfoadenecSx = value; OnPropertyChanged("LinfoadenecSx"); }
		}
		public bool TiroideLinfoadSx
		{
			get { return m_TiroideLinfoadSx; }
			set { m_TiroideLinfoadSx = value; OnPropertyChanged("TiroideLinfoadSx"); }
		}
		public bool LoboIstmectomiaDx
		{
			get { return m_LoboIstmectomiaDx; }
			set { m_LoboIstmectomiaDx = value; OnPropertyChanged("LoboIstmectomiaDx"); }
		}
		public bool TiroidVI
		{
			get { return m_TiroidVI; }
			set { m_TiroidVI = value; OnPropertyChanged("TiroidVI"); }
		}
		public bool LinfoadenecCentrale
		{
			get { return m_LinfoadenecCentrale; }
			set { m_LinfoadenecCentrale = value; OnPropertyChanged("LinfoadenecCentrale"); }
		}
		public bool TiroideVILinfoadDx
		{
			get { return m_TiroideVILinfoadDx; }
			set { m_TiroideVILinfoadDx = value; OnPropertyChanged("TiroideVILinfoadDx"); }
		}
		public bool LoboIstmectomiaSx
		{
			get { return m_LoboIstmectomiaSx; }
			set { m_LoboIstmectomiaSx = value; OnPropertyChanged("LoboIstmectomiaSx"); }
		}
		public bool TiroideVILinfoadSx
		{
			get { return m_TiroideVILinfoadSx; }
			set { m_TiroideVILinfoadSx = value; OnPropertyChanged("TiroideVILinfoadSx"); }
		}

		/// <summary>
		/// Coded findings use short? so an unanswered field stays null rather than 0. This class
		/// attaches no meaning or range to the codes and stores them as given.
		/// </summary>
		public short? Intervento
		{
			get { return m_Intervento; }
			set { m_Intervento = value; OnPropertyChanged("Intervento"); }
		}
		public short? CapsulaPresente
		{
			get { return m_CapsulaPresente; }
			set { m_CapsulaPresente = value; OnPropertyChanged("CapsulaPresente"); }
		}
		public short? Angioinvasione
		{
			get { return m_Angioinvasione; }
			set { m_Angioinvasione = value; OnPropertyChanged("Angioinvasione"); }
		}
		public short? Linfangite
		{
			get { return m_Linfangite; }
			set { m_Linfangite = value; OnPropertyChanged("Linfangite"); }
		}
		public short? MarginiResezione
		{
			get { return m_MarginiResezione; }
			set { m_MarginiResezione = value; OnPropertyChanged("MarginiResezione"); }
		}
		public short? Paratiroidi
		{
			get { return m_Paratiroidi; }
			set { m_Paratiroidi = value; OnPropertyChanged("Paratiroidi"); }
		}
		/// <summary>
		/// Counts are int? and diameters double?, both null until set. No range check is made, so
		/// negative values are accepted.
		/// </summary>
		public int? Linfonodi
		{
			get { return m_Linfonodi; }
			set { m_Linfonodi = value; OnPropertyChanged("Linfonodi"); }
		}
		public int? Metastasi
		{
			get { return m_Metastasi; }
			set { m_Metastasi = value; OnPropertyChanged("Metastasi"); }
		}
		public double? DiametroLinfonodi
		{
			get { return m_DiametroLinfonodi; }
			set { m_DiametroLinfonodi = value; OnPropertyChanged("DiametroLinfonodi"); }
		}
		public double? DiametroMestastasi
		{
			get { return m_DiametroMestastasi; }
			set { m_DiametroMestastasi = value; OnPropertyChanged("DiametroMestastasi"); }
		}

		public short? EstensioneExtracapsulare
		{
			get { return m_EstensioneExtracapsulare; }
			set { m_EstensioneExtracapsulare = value; OnPropertyChanged("EstensioneExtracapsulare"); }
		}

		/// <summary>
		/// Marker results are likewise short? codes, stored unchanged and null until set.
		/// </summary>
		public short? MarcatoriGAL3
		{
			get { return m_MarcatoriGAL3; }
			set { m_MarcatoriGAL3 = value; OnPropertyChanged("MarcatoriGAL3"); }
		}
		public short? MarcatoriCK19
		{
			get { return m_MarcatoriCK19; }
			set { m_MarcatoriCK19 = value; OnPropertyChanged("MarcatoriCK19"); }
		}
		public short? MarcatoriHBME1
		{
			get { return m_MarcatoriHBME1; }
			set { m_MarcatoriHBME1 = value; OnPropertyChanged("MarcatoriHBME1"); }
		}
		public short? MarcatoriBRAF
		{
			get { return m_MarcatoriBRAF; }
			set { m_MarcatoriBRAF = value; OnPropertyChanged("MarcatoriBRAF"); }
		}
		public short? MarcatoriNRAS
		{
			get { return m_MarcatoriNRAS; }
			set { m_MarcatoriNRAS = value; OnPropertyChanged("MarcatoriNRAS"); }
		}
		public short? MarcatoriCT
		{
			get { return m_MarcatoriCT; }
			set { m_MarcatoriCT = value; OnPropertyChanged("MarcatoriCT"); }
		}
		public short? MarcatoriCEA
		{
			get { return m_MarcatoriCEA; }
			set { m_MarcatoriCEA = value; OnPropertyChanged("MarcatoriCEA"); }
		}
		public short? MarcatoriTg
		{
			get { return m_MarcatoriTg; }
			set { m_MarcatoriTg = value; OnPropertyChanged("MarcatoriTg"); }
		}
		public short? MarcatoriPTH
		{
			get { return m_MarcatoriPTH; }
			set { m_MarcatoriPTH = value; OnPropertyChanged("MarcatoriPTH"); }
		}

		/// <summary>
		/// PT, PN, PM and PR are nullable, but StatoTNM below is a plain short. It reads 0 until
		/// assigned and cannot hold an empty value.
		/// </summary>
		public short? PT
		{
			get { return m_PT; }
			set { m_PT = value; OnPropertyChanged("PT"); }
		}
		public short? PN
		{
			get { return m_PN; }
			set { m_PN = value; OnPropertyChanged("PN"); }
		}
		public short? PM
		{
			get { return m_PM; }
			set { m_PM = value; OnPropertyChanged("PM"); }
		}
		public short? PR
		{
			get { return m_PR; }
			set { m_PR = value; OnPropertyChanged("PR"); }
		}
		public short StatoTNM
		{
			get { return m_StatoTNM; }
			set { m_StatoTNM = value; OnPropertyChanged("StatoTNM"); }
		}

		/// <summary>
		/// Both text fields start as null, not as empty strings.
		/// </summary>
		public string Altro
		{
			get { return m_Altro; }
			set { m_Altro = value; OnPropertyChanged("Altro"); }
		}
		public string Commenti
		{
			get { return m_Commenti; }
			set { m_Commenti = value; OnPropertyChanged("Commenti"); }
		}
		/// <summary>
		/// Setting any right-lobe diameter recomputes VolumeLoboDX as the product of the three
		/// diameters times 0.52, divided by 1000. For example, 20, 30 and 40 give 24000 * 0.52 /
		/// 1000 = 12.48.
		/// </summary>
		public double? DiamAnPosDX
		{
			get { return m_DiamAnPosDX; }
			set{
				// The field is written before the check, so the getters in the condition already
				// see the new value.
				m_DiamAnPosDX = value;
				// All three diameters must be non-null. Otherwise VolumeLoboDX is set to null, and
				// its setter then clears VolumeTotale too.
				if (DiamAnPosDX != null && DiamCraCaudDX != null && DiamLatMedDX != null)
					VolumeLoboDX = (DiamAnPosDX * DiamCraCaudDX * DiamLatMedDX * (0.52))/1000;
				else
					VolumeLoboDX = null;
				// This notification is raised last, after VolumeTotale and VolumeLoboDX have
				// already notified from inside the nested setters.
				OnPropertyChanged("DiamAnPosDX"); }
		}
		/// <summary>
		/// This mirrors the right-lobe logic for the left lobe, feeding VolumeLoboSX from
		/// DiamAnPosSX, DiamCraCaudSX and DiamLatMedSX.
		/// </summary>
		public double? DiamAnPosSX
		{
			get { return m_DiamAnPosSX; }
			set { 
				m_DiamAnPosSX = value;
				if (DiamAnPosSX != null && DiamCraCaudSX != null && DiamLatMedSX != null)
					VolumeLoboSX = (DiamAnPosSX * DiamCraCaudSX * DiamLatMedSX * (0.52))/1000;
				else
					VolumeLoboSX = null;
				OnPropertyChanged("DiamAnPosSX"); }
		}
		/// <summary>
		/// This runs the same recalculation as DiamAnPosDX. Whichever of the three right diameters
		/// is set last completes the volume, so assignment order does not matter.
		/// </summary>
		public double? DiamCraCaudDX
		{
			get { return m_DiamCraCaudDX; }
			set { m_DiamCraCaudDX = value;
			if (DiamAnPosDX != null && DiamCraCaudDX != null && DiamLatMedDX != null)
				VolumeLoboDX = (DiamAnPosDX * DiamCraCaudDX * DiamLatMedDX * (0.52))/1000;
			else
				VolumeLoboDX = null;
			OnPropertyChanged("DiamCraCaudDX"); }
		}
		/// <summary>
		/// Like every diameter setter, this one rebuilds the volume from all three current values,
		/// not only the one that changed.
		/// </summary>
		public double? DiamCraCaudSX
		{
			get { return m_DiamCraCaudSX; }
			set { m_DiamCraCaudSX = value; 
				if (DiamAnPosSX != null && DiamCraCaudSX != null && DiamLatMedSX != null)
					VolumeLoboSX = (DiamAnPosSX * DiamCraCaudSX * DiamLatMedSX * (0.52))/1000;
				else
					VolumeLoboSX = null;
				OnPropertyChanged("DiamCraCaudSX"); }
		}
		public double? DiamLatMedDX
		{
			get { return m_DiamLatMedDX; }
			set { m_DiamLatMedDX = value;
				if (DiamAnPosDX != null && DiamCraCaudDX != null && DiamLatMedDX != null)
					VolumeLoboDX = (DiamAnPosDX * DiamCraCaudDX * DiamLatMedDX * (0.52))/1000;
				else
					VolumeLoboDX = null;
				OnPropertyChanged("DiamLatMedDX"); }
		}
		public double? DiamLatMedSX
		{
			get { return m_DiamLatMedSX; }
			set { m_DiamLatMedSX = value;
				if (DiamAnPosSX != null && DiamCraCaudSX != null && DiamLatMedSX != null)
					VolumeLoboSX = (DiamAnPosSX * DiamCraCaudSX * DiamLatMedSX * (0.52))/1000;
				else
					VolumeLoboSX = null;
				OnPropertyChanged("DiamLatMedSX"); }
		}
		/// <summary>
		/// This value is only stored; unlike the lobe diameters, it takes part in no volume
		/// calculation.
		/// </summary>
		public double? DiamAnPosIstmo
		{
			get { return m_DiamAnPosIstmo; }
			set { m_DiamAnPosIstmo = value; OnPropertyChanged("DiamAnPosIstmo"); }
		}
		/// <summary>
		/// This is normally derived from the right diameters, but the setter is public. A direct
		/// assignment sticks until the next right-diameter change overwrites it.
		/// </summary>
		public double? VolumeLoboDX
		{
			get { return m_VolumeLoboDX; }
			set {
				m_VolumeLoboDX = value;
				// The total is the sum of both lobes only when both are known. For example, 12.48
				// and 10 give 22.48, while a null on either side gives null.
				if (VolumeLoboSX != null && VolumeLoboDX != null)
					VolumeTotale = VolumeLoboSX + VolumeLoboDX;
				else
					VolumeTotale = null;
				OnPropertyChanged("VolumeLoboDX"); }
		}
		/// <summary>
		/// This runs the same total recalculation as VolumeLoboDX, triggered from the left side.
		/// </summary>
		public double? VolumeLoboSX
		{
			get { return m_VolumeLoboSX; }
			set {
				m_VolumeLoboSX = value;
				if (VolumeLoboSX != null && VolumeLoboDX != null)
					VolumeTotale = VolumeLoboSX + VolumeLoboDX;
				else
					VolumeTotale = null;
				OnPropertyChanged("VolumeLoboSX"); }
		}

		/// <summary>
		/// This is the end of the chain, with no further cascade. A value assigned here directly
		/// lasts until either lobe volume changes.
		/// </summary>
		public double? VolumeTotale
		{
			get { return m_VolumeTotale; }
			set { m_VolumeTotale = value; OnPropertyChanged("VolumeTotale"); }
		}

		#endregion

		#region Private variables

		/// <summary>
		/// Only their own properties touch these backing fields. Writing one directly would skip
		/// the notification and, for the diameters, the volume recalculation.
		/// </summary>
		private double? m_DiamAnPosDX;
		private double? m_DiamAnPosIstmo;
		private double? m_DiamAnPosSX;
		private double? m_DiamCraCaudDX;
		private double? m_DiamCraCaudSX;
		private double? m_DiamLatMedDX;
		private double? m_DiamLatMedSX;
		private double? m_DiametroLinfonodi;
		private double? m_DiametroMestastasi;
		private short? m_EstensioneExtracapsulare;
		private short? m_Intervento;
		private int m_IdAna;
		private int m_IdSPD;
		private int? m_Linfonodi;
		private short? m_Linfangite;
		private int? m_Metastasi;
		private double? m_VolumeLoboDX;
		private double? m_VolumeLoboSX;
		private double? m_VolumeTotale;

		private bool m_Biopsia;
		private bool m_LinfoadenecDx;
		private bool m_LinfoadenecSx;
		private bool m_TiroidectomiaTotale;
		private bool m_TiroidVIdx;
		private bool m_TiroidVIsx;

		private bool m_LinfoadenecCentrale;
		private bool m_LoboIstmectomiaDx;
		private bool m_LoboIstmectomiaSx;
		private bool m_TiroideLinfoadDx;
		private bool m_TiroideLinfoadSx;
		private bool m_TiroidVI;
		private bool m_TiroideVILinfoadDx;
		private bool m_TiroideVILinfoadSx;

		private short? m_Angioinvasione;
		private short? m_CapsulaPresente;
		private short? m_MarcatoriCEA;
		private short? m_MarcatoriCK19;
		private short? m_MarcatoriCT;
		private short? m_MarcatoriBRAF;
		private short? m_MarcatoriGAL3;
		private short? m_MarcatoriHBME1;
		private short? m_MarcatoriNRAS;
		private short? m_MarcatoriPTH;
		private short? m_MarcatoriTg;
		private short? m_MarginiResezione;
		private short? m_Paratiroidi;

		private string m_Altro;
		private string m_Commenti;
		private short? m_PM;
		private short? m_PR;
		private short? m_PN;
		private short? m_PT;
		private short m_StatoTNM;

		#endregion
	}
}
