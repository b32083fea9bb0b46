SELECT COUNT(*) FROM TelemedicinaDati WHERE IdAna = :IdAna AND IdCentro = :IdCentro AND (:DataDa IS NULL OR Data >= :DataDa) AND (:DataA IS NULL OR Data <= :DataA)
