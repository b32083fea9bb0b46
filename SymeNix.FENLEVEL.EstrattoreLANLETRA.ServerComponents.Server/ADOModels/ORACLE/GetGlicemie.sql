SELECT IdDato, Data, Valore FROM AutocontrolloDati WHERE IdAna = :IdAna AND (:DataDa IS NULL OR Data >= :DataDa) AND (:DataA IS NULL OR Data <= :DataA) ORDER BY Data
