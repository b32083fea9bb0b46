SELECT s.IdCentro, s.ScoreQAttuale, s.DataCalcoloScoreQ, s.ScoreQAnnoPrec, s.AnnoPrec, s.IdLoginInput
FROM ScoreQCentri s
WHERE s.IdCentro = @IdCentro
