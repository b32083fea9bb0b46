SELECT g.* FROM AnamnesiGravidanza g WHERE g.IdAna = :IdAna AND (:DataDa IS NULL OR g.dgDataMestr >= :DataDa) AND (:DataA IS NULL OR g.dgDataMestr <= :DataA) ORDER BY g.dgDataMestr
