-- Questionnaires filled in within the period, counted by kind.
SELECT IdEP, COUNT(*) AS NumQuestionari FROM QuestionariDati WHERE IdAna = :IdAna AND (:DataDa IS NULL OR Data >= :DataDa) AND (:DataA IS NULL OR Data <= :DataA) GROUP BY IdEP ORDER BY IdEP
