SELECT NVL(MAX(AssDom), 0) FROM AnagDati WHERE IdAna = :IdAna
