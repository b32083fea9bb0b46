SELECT COUNT(*) FROM DaProva WHERE Sesso = :Sesso
