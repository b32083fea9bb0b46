SELECT IdCampo, Nome, Tipo, Grandezza, Criptato, Posizione FROM AnagCampiDinamici ORDER BY Posizione
