/*
 * Holds one record and computes its Risultato as inputs arrive. Each setter of a calculation input
 * stores the value, raises its own change and then calls CalcolaRisultatoISS, which writes
 * Risultato through its property; the Risultato setter then calls CambiaColoreRisultatoISS to set
 * Colore. Every input setter recalculates from the current state, so once all inputs are valid the
 * order they were set in does not matter. If the inputs end up incomplete or out of range, the
 * last computed Risultato and Colore stay in place.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
 public class RischioCardio : BaseModel
 {
  #region Private Fields

  private int m_IdAna;
  private DateTime m_Data;
  private short m_Metodo;
  private int? m_Eta;
  private string m_Sesso;
  private int? m_Fumo;
  private int? m_Diabete;
  private int? m_IVS;
  private double? m_ColTot;
  private double? m_ColHDL;
  private double? m_PASis;
  private double? m_Risultato;
  private double? m_Relativo;
  private string m_Colore;

  private int? m_IdEvento;
  private int? m_Numero;

  private int? m_attivita;
  private double? m_Glicemia;
  private double? m_CRP;

  #endregion //Private Fields

  #region Public Properties

  public int IdAna
  {
   get { return m_IdAna; }
   set
   {
    m_IdAna = value;

    OnPropertyChanged("IdAna");
   }
  }

  public DateTime Data
  {
   get { return m_Data; }
   set
   {
    m_Data = value;

    OnPropertyChanged("Data");
   }
  }

  public short Metodo
  {
   get { return m_Metodo; }
   set
   {
    m_Metodo = value;

    OnPropertyChanged("Metodo");

    CalcolaRisultatoISS();
   }
  }

  public int? Eta
  {
   get { return m_Eta; }
   set
   {
    m_Eta = value;

    OnPropertyChanged("Eta");

    CalcolaRisultatoISS();
   }
  }

  public string Sesso
  {
   get { return m_Sesso; }
   set
   {
    m_Sesso = value;

    OnPropertyChanged("Sesso");

    CalcolaRisultatoISS();
   }
  }

  public int? Fumo
  {
   get { return m_Fumo; }
   set
   {
    m_Fumo = value;

    OnPropertyChanged("Fumo");

    CalcolaRisultatoISS();
   }
  }

  public int? Diabete
  {
   get { return m_Diabete; }
   set
   {
    m_Diabete = value;

    OnPropertyChanged("Diabete");

    CalcolaRisultatoISS();
   }
  }

  public int? IVS
  {
   get { return m_IVS; }
   set
   {
    m_IVS = value;

    OnPropertyChanged("IVS");

    CalcolaRisultatoISS();
   }
  }

  public double? ColTot
  {
   get { return m_ColTot; }
   set
   {
    m_ColTot = value;

    OnPropertyChanged("ColTot");

    CalcolaRisultatoISS();
   }
  }

  public double? ColHDL
  {
   get { return m_ColHDL; }
   set
   {
    m_ColHDL = value;

    OnPropertyChanged("ColHDL");

    CalcolaRisultatoISS();
   }
  }

  public double? PASis
  {
   get { return m_PASis; }
   set
   {
    m_PASis = value;

    OnPropertyChanged("PASis");

    CalcolaRisultatoISS();
   }
  }

  public double? Risultato
  {
   get { return m_Risultato; }
   set
   {
    m_Risultato = value;

    OnPropertyChanged("Risultato");

    CambiaColoreRisultatoISS();
   }
  }

  public double? Relativo
  {
   get { return m_Relativo; }
   set
   {
    m_Relativo = value;

    OnPropertyChanged("Relativo");
   }
  }

  public string Colore
  {
   get { return m_Colore;}
   set
   {
    m_Colore = value;

    OnPropertyChanged("Colore");
   }
  }

  public int? IdEvento
  {
   get { return m_IdEvento; }
   set
   {
    m_IdEvento = value;

    OnPropertyChanged("IdEvento");
   }
  }

  public int? Numero
  {
   get { return m_Numero; }
   set
   {
    m_Numero = value;

    OnPropertyChanged("Numero");
   }
  }

  /// <summary>
  /// Attivita, Glicemia and CRP have bare setters with no OnPropertyChanged and no recalculation.
  /// Views bound to them are not refreshed when code sets them, and the score never reads them.
  /// </summary>
  public int? Attivita
  {
   get { return m_attivita; }
   set { m_attivita = value; }
  }

  public double? Glicemia
  {
   get { return m_Glicemia; }
   set { m_Glicemia = value; }
  }

  public double? CRP
  {
   get { return m_CRP; }
   set { m_CRP = value; }
  }

  #endregion //Public Properties

  public RischioCardio()
  {
   Data = DateTime.MinValue;
  }

  /// <summary>
  /// The calculation runs only when Eta is between 35 and 69 inclusive and Diabete, Fumo, PASis,
  /// ColTot and ColHDL all have values; a null Eta fails the comparison. When the test fails
  /// nothing is written, so an earlier Risultato is kept. IVS is the only optional input.
  /// </summary>
  private void CalcolaRisultatoISS()
  {
   if (Eta >= 35 &&
    Eta <= 69 &&
    Diabete.HasValue &&
    Fumo.HasValue &&
    PASis.HasValue &&
    ColTot.HasValue &&
    ColHDL.HasValue)
   {
    double[] CONSTANT = new double[9];

    // Any Sesso other than exactly "M", including null or "m", selects the second coefficient set.
    // The literals are float, so each stored double carries float precision.
    if (Sesso == "M")
    {
     CONSTANT[0] = 0.076F; //.076
     CONSTANT[1] = 0.013F; //.013
     CONSTANT[2] = 0.006F; //.006
     CONSTANT[3] = -0.013F; //-.013
     CONSTANT[4] = 0.508F; //.508
     CONSTANT[5] = 0.462F; //.462
     CONSTANT[6] = 0.49F; //.49
     CONSTANT[7] = 6.583F; //6.583
     CONSTANT[8] = 0.953F; //.953
    }
    else
    {
     CONSTANT[0] = 0.079F; //.079
     CONSTANT[1] = 0.016F; //.016
     CONSTANT[2] = 0.003F; //.003
     CONSTANT[3] = -0.015F; //-.015
     CONSTANT[4] = 0.773F; //.773
     CONSTANT[5] = 0.339F; //.339
     CONSTANT[6] = 0.59F; //.59
     CONSTANT[7] = 6.016F; //6.016
     CONSTANT[8] = 0.989F; //.989
    }

    // Worked example with the "M" set: Eta 50, PASis 140, ColTot 200 and ColHDL 50 give 3.8 + 1.82
    // + 1.2 - 0.65 = 6.17. With Fumo and Diabete at 0 and IVS null, nothing is added, and
    // subtracting CONSTANT[7] leaves about -0.413.
    double R = CONSTANT[0] * Eta.Value + CONSTANT[1] * PASis.Value + CONSTANT[2] * ColTot.Value + CONSTANT[3] * ColHDL.Value;

    // The int? is compared with 1.0 as a lifted comparison, so only a value of exactly 1 adds the
    // term; 0, 2 or null add nothing. The same holds for Diabete and IVS.
    if (Fumo == 1.0)
    {
     R = R + CONSTANT[4];
    }

    if (Diabete == 1.0)
    {
     R = R + CONSTANT[5];
    }

    if (IVS.HasValue)
    {
     if (IVS == 1.0)
     {
      R = R + CONSTANT[6];
     }
    }

    R = R - CONSTANT[7];
    double E = Math.Pow(2.718281828459, R); //EXP(r)
    double E1 = Math.Pow(CONSTANT[8], E);  //Pow(.953,E)
    double I = 1 - E1; //%   =1-POW(.953,R)
    double T = I * 1000.0 / 10.0;

    // Assigning through the property raises Risultato and also runs CambiaColoreRisultatoISS.
    Risultato = T;
   }
  }

  /// <summary>
  /// The bands include their upper bounds: (0,5], (5,10], (10,15], (15,20], (20,30], then above 30,
  /// and the example's 3.1 falls in the first. A Risultato of 0 or below, or null, matches no band
  /// and leaves Colore unchanged.
  /// </summary>
  private void CambiaColoreRisultatoISS()
  {
   if (Risultato > 0 && Risultato <= 5) Colore = "&HFF00&"; //verde
   if (Risultato > 5 && Risultato <= 10) Colore = "&H8000&"; //verde scuro
   if (Risultato > 10 && Risultato <= 15) Colore = "&HFFFF&"; //giallo
   if (Risultato > 15 && Risultato <= 20) Colore = "&H80FF&"; //arancio
   if (Risultato > 20 && Risultato <= 30) Colore = "&HFF&"; //rosso
   if (Risultato > 30) Colore = "&H00800080&";//fuxia
  }

 }
}
